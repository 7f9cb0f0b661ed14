/*
 * Runs a timed break for the parrot. Update watches the parrot's Animator, and when the Mediation
 * flag is set with a mediation value of 2, it starts a coroutine. The coroutine silences the idle
 * sounds, moves the parrot to a marker, opens and closes a door, then puts everything back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PeeScene:MonoBehaviour
{
	public GameObject parrot;
	public GameObject door;
	Vector3 parrotTransform;
	void Start ()
	{	
			
	}
	
	
	void Update ()
	{
		// Both parameters are cleared before the coroutine starts, so the check fails on the next
		// frame and only one run begins.
		if(parrot.GetComponent<Animator>().GetBool("Mediation")&& parrot.GetComponent<Animator>().GetInteger("mediation")==2)
		{
			parrot.GetComponent<Animator>().SetInteger("mediation",0);
			parrot.GetComponent<Animator>().SetBool("Mediation",false);
			StartCoroutine(startPee());
		}
	}
	IEnumerator startPee()
	{
		ProjectManager.isPee=true;
		GameObject.Find("idle1").GetComponent<AudioSource>().Stop();
		GameObject.Find("idle2").GetComponent<AudioSource>().Stop();
		GameObject.Find("idle3").GetComponent<AudioSource>().Stop();
		GameObject.Find("pee").GetComponent<AudioSource>().Play();
		GameObject.Find("afterpee").GetComponent<AudioSource>().Play();
		parrot.GetComponent<BoxCollider>().enabled=false;
		// The position is saved here so it can be restored once the door has closed.
		parrotTransform=parrot.transform.position;
		parrot.transform.position=GameObject.Find("parrot_pee").transform.position;
		door.SetActive(true);

       door.GetComponent<tk2dSpriteAnimator>().Play("doorAnim");
		GameObject.Find("doorOpen").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(5.0f);
		parrot.GetComponent<Animator>().SetBool("relaxing",true);
		door.GetComponent<tk2dSpriteAnimator>().Play("doorAnimR");
		GameObject.Find("doorClose").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		door.SetActive(false);
		ProjectManager.isPee=false;
		parrot.GetComponent<BoxCollider>().enabled=true;
		parrot.transform.position=parrotTransform;
		
	}
}
