/*
 * Switches this object's tk2d sprite between invisible and opaque, each state lasting time
 * seconds, and repeats by starting a new coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EYEBLINK1 : MonoBehaviour {

	public float time;
	// Use this for initialization
	void Start () {
		StartCoroutine(blinkEffect());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator blinkEffect(){
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		yield return new WaitForSeconds(time);
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		yield return new WaitForSeconds(time);
		StartCoroutine(blinkEffect());
	}
}
