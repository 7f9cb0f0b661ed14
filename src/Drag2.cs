/*
 * Lets the player drag this object with the mouse and snaps it back when released. Pressing saves
 * the grab offset, the start position and the sorting order, lifts the sorting order to 20, stops
 * a running iTween and raises ActionDownEvent. Dragging follows the cursor and raises
 * ActionMoveEvent. Releasing restores the order and position and raises ActionUpEvent. The
 * GameManager touch flags are set on press and release.
 */
using UnityEngine;
using System;

[RequireComponent ( typeof(BoxCollider) )]
public class Drag2 : MonoBehaviour {
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	/// <summary>
	/// Static, so it is shared by every Drag2 and each press overwrites it.
	/// </summary>
	public static Vector2 setPosOnUP2;
	public static int z;

	private int counter;
	private bool once;

	private Vector3 screenPoint;
	private Vector3 offset;

	void OnMouseDown ()
	{
		// Keeps the grab point under the cursor: with the object at x=5 and the cursor at world
		// x=4, the offset is 1, so the object stays 1 unit right of the cursor.
		offset 		= gameObject.transform.position -
					 	Camera.main.ScreenToWorldPoint(new Vector3(
						 Input.mousePosition.x,
						 Input.mousePosition.y,
						 screenPoint.z));
		Cursor.visible = false;

		// aktuelle position wird für animation benötigt
		setPosOnUP2 = gameObject.transform.position;

		// sortingOrder -save
		z = gameObject.transform.GetComponent<Renderer>().sortingOrder;
		gameObject.transform.GetComponent<Renderer>().sortingOrder = 20;

		// wenn iTween-animation läuft stoppen --> bsp. chest_mini und lens_drag beim 2. mal
		if(gameObject.GetComponent<iTween>() != null && gameObject.GetComponent<iTween>().isRunning)
		{
			iTween.Stop (gameObject);
		}

		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}

		GameManager.Instance.touchDown = true;
		GameManager.Instance.istouchUp = false;
	}

	void OnMouseDrag ()
	{
				Vector3 position = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
				Vector3 curPosition = Camera.main.ScreenToWorldPoint (position) + offset;
				transform.position = curPosition;

				if (ActionMoveEvent != null) {
						ActionMoveEvent ();
				}
	}

	void OnMouseUp ()
	{
		GameManager.Instance.touchDown = false;
		GameManager.Instance.istouchUp = true;

		gameObject.transform.GetComponent<Renderer>().sortingOrder = z;
		// Snaps back to the position saved on press.
		gameObject.transform.position = setPosOnUP2;
		Cursor.visible = true;
			
			if (ActionUpEvent != null) {
					ActionUpEvent ();
			}
	}
}
