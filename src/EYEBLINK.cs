/*
 * Hides and shows this object's tk2d sprite at random intervals by switching its alpha between 0
 * and 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EYEBLINK : MonoBehaviour {

	public float timeMax;
	public float timeMin;
	// Use this for initialization
	void Start () {
		StartCoroutine(blinkEffect());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Hidden for a random timeMin..timeMax seconds, then shown for a quarter of that range, e.g.
	/// 2..4 gives 0.5..1 s; a new coroutine starts the next cycle.
	/// </summary>
	IEnumerator blinkEffect(){
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		yield return new WaitForSeconds(Random.Range(timeMin,timeMax));
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		yield return new WaitForSeconds(Random.Range(timeMin/4,timeMax/4));
		
		StartCoroutine(blinkEffect());
	}
}
