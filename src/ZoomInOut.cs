/*
 * Loops a squash-and-stretch forever: stretchX and stretchY each tween the scale for time seconds,
 * then start the other.
 */
using UnityEngine;
using System.Collections;

public class ZoomInOut : MonoBehaviour {

public float x,y,time;
	// Use this for initialization
	void Start () {

		StartCoroutine(stretchX());
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator stretchX()
	{
		// Example: x 0.1 and y 0.2 alternate between scale (1.1, 0.8) and (0.9, 1.2).
		iTween.ScaleTo(gameObject,iTween.Hash("x",1 + x,"y",1 - y,"time",time,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(time);
		StartCoroutine(stretchY());
	
	}
	IEnumerator stretchY()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("x", 1 -x,"y",1  + y,"time",time,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(time);
		StartCoroutine(stretchX());
		
	}
}
