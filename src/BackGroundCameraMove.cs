/*
 * Lets the player drag this object sideways with the mouse, keeping its y fixed. OnMouseDown
 * stores the pointer-to-object offset and raises ActionDownEvent, then OnMouseDrag reapplies that
 * offset each frame.
 */
using UnityEngine;

public class BackGroundCameraMove : MonoBehaviour {

	private Vector3 initialPos;
	private Vector3 screenPoint;
	private Vector3 offset;

	public float R_X_limitPosition;
	public float L_X_limitPosition;

	//defining the event
	public event System.Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;

	bool isCollided;

	public void OnMouseDown(){
		print ("OnMouseDown");
		isCollided = true;
		initialPos.x = transform.position.x;
		initialPos.y = transform.position.y;

		// The offset keeps the grabbed point under the cursor instead of snapping the object's
		// centre to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

		if (ActionDownEvent != null) {
			ActionDownEvent();
		}
	}

	public void OnMouseUp(){
		isCollided = false;
	}
	
	public void OnMouseDrag(){
		
		print ("OnMouseDrag");
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x,Input.mousePosition.y, 0); 
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset; 


		// A move past either limit is skipped rather than clamped, so the object stays at its last
		// accepted x.
		if(curPosition.x < R_X_limitPosition && curPosition.x > L_X_limitPosition){
			transform.position = new Vector2 (curPosition.x, transform.position.y);
		}
	} 
}
