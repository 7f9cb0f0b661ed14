using UnityEngine;

/// <summary>
/// A button of the dress-up dialog: on touch it raises its events, the second with the item's index.
/// </summary>
public class Dialogbtn : MonoBehaviour {
	public delegate void TouchDownClick ();
	public delegate void TouchDownClickWithInt (int index);
	public event TouchDownClick TouchDown_Click_Event;
	public event TouchDownClickWithInt TouchDown_Click_Event_with_int_params;
	public int nameOfParent;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null)
			TouchDown_Click_Event ();
		if (TouchDown_Click_Event_with_int_params != null)
			TouchDown_Click_Event_with_int_params (nameOfParent);
	}
}
