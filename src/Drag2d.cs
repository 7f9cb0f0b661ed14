/*
 * Lets the player drag an object with the mouse and fling it. OnMouseDown records the grab offset
 * and start position. OnMouseDrag moves only objects whose sprite name contains "ball". OnMouseUp
 * launches such an object along the drag direction, after which Update slows it down. Each handler
 * also raises its matching event.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider2D))]
public class Drag2d : MonoBehaviour {

	public float speed;
	public float deceleration;
	/// <summary>
	/// Static fields are shared by every Drag2d instance, so the latest press on any of them
	/// overwrites these values.
	/// </summary>
	public static Vector3 setPosOnUP;
	public static int z;
	public Vector2 dummLensPos;
	private Vector3 offset;
	public GameObject ball;


	public static float lastAngle;
	private bool startMove;
	void Awake(){
	}


	private void OnEnable()
	{
		// Each time the object is enabled, it returns to dummLensPos, gets a dynamic body, and
		// stops slowing until the next throw.
		transform.localPosition = dummLensPos;
		GetComponent<Rigidbody2D> ().isKinematic = false;
		startMove = false;
	}

	void OnMouseDown()
	{
		// Keeps the grab point under the cursor so the object doesn't jump to centre on it.
		offset = gameObject.transform.position -
			Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		
		Cursor.visible = false;
		setPosOnUP = gameObject.transform.position;
		z = GetComponent<Renderer>().sortingOrder;

		if(gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("ball")) {
			// Needs a Ball component with soundClips on the same object.
			gameObject.GetComponent<AudioSource> ().clip = gameObject.GetComponent<Ball>().soundClips[0];
			gameObject.GetComponent<AudioSource> ().Play ();
			
			
		}
		
		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}
		
	}
	
	void OnMouseDrag()
	{
		Vector3 coords = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(coords) + offset;

		if(gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("ball")) {
		transform.position = curPosition;		
		}
		
		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
		
	}
	
	void OnMouseUp()
	{
		if(gameObject.GetComponent<SpriteRenderer>().sprite.name.Contains("ball")) {		
			// Only the drag direction matters; the drag distance is printed but speed alone sets
			// the launch magnitude.
			Vector2 dir = (Vector2)gameObject.transform.position - (Vector2)setPosOnUP;
						float i = Vector3.Distance (transform.position, setPosOnUP);
						print ("the distance" + i);
           dir = dir.normalized;
			GetComponent<Rigidbody2D>().velocity = dir * speed;
			startMove = true;

				}
		else {
			gameObject.GetComponent<AudioSource> ().clip = gameObject.GetComponent<Ball> ().soundClips[1];
			gameObject.GetComponent<AudioSource> ().Play ();
		}
		
		// Runs on every release, for ball and non-ball objects alike.
		ProjectManager.toyScene.parrotAnimationOnToy(gameObject);
		Cursor.visible = true;
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		
	}

	void Update(){
		if (speed > 0 && startMove) {
			// Each frame removes the fraction deltaTime * deceleration / speed of velocity, e.g.
			// 0.02 * 5 / 10 = 1%. A speed of 0 leaves the velocity as it is.
			GetComponent<Rigidbody2D>().velocity -= GetComponent<Rigidbody2D>().velocity * ((Time.deltaTime * deceleration) / speed);	
		}
	}
	public event Action ActionDownEvent;
	
	public event Action ActionMoveEvent;
	
	public event Action ActionUpEvent;
}
