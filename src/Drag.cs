using UnityEngine;
using System;

/// <summary>
/// OnMouse callbacks need a collider, so one is always kept on the object.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	private Vector3 initialPos;
	private Vector3 screenPoint;
	private Vector3 offset;

	//defining the event
	public event System.Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;

	// Use this for initialization
	void Start () {
		// Captured once. Every release returns the object here.
		initialPos = gameObject.GetComponent<Transform> ().position;
	}
	
	// Update is called once per frame
	void Update () {
	

	}

	public void OnMouseDrag(){

		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x,Input.mousePosition.y, 0); 
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset; 

	}
	public void OnMouseDown(){

		if (!ProjectManager.isPlaying) {
						// The upper bound is exclusive for ints, so the value is 1 or 2.
						int randomPunch = UnityEngine.Random.Range (1, 3);
						gameObject.GetComponent<Animator> ().SetBool ("Punch", true);	
						gameObject.GetComponent<Animator> ().SetInteger ("punch", randomPunch);
						gameObject.GetComponent<Animator> ().SetBool ("Punch", true);

						if (!gameObject.GetComponent<Animator> ().GetBool ("punchAgain")) {
								gameObject.GetComponent<Animator> ().SetBool ("punchAgain", true);
						}
				}
	
		// The offset is recorded on every press, even when the punch is skipped.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

		if (ActionDownEvent != null) {
			ActionDownEvent();
		}
	}

	/// <summary>
	/// Only SetTag marks the object as isEatable. Every release clears it.
	/// </summary>
	public void SetTag(){
		gameObject.tag = "isEatable";
	}

	public void UnTag(){
		gameObject.tag = "Untagged";
	}

	public void OnMouseUp(){

		UnTag(); // untag the ball in each consequent droping process
		transform.position = initialPos;  // set drag ball on place at any results, succeed or fail
	}
}
