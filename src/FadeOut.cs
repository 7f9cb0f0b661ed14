/*
 * Raises this object's sprite alpha every 0.1 s by alphaVal/time*0.1 until about time seconds are
 * counted; the same steps as FadeIn with the sign reversed.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {

public float time;
public float alphaVal;
private float counter = 0;
	// Use this for initialization
	void Start () {
		StartCoroutine(fadeInFunction());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator fadeInFunction()
	{
		yield return new WaitForSeconds(0.1f);
		if(counter < time){
			Debug.Log("auya");
			counter +=0.1f;
			gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,gameObject.GetComponent<tk2dSprite>().color.a + ((alphaVal/time)*0.1f)); 
			StartCoroutine(fadeInFunction());
		}
	}
}
