using UnityEngine;
using System.Collections;

public class Rotation : MonoBehaviour {

	[SerializeField] Direction direction;
	[SerializeField] bool reverse;
	[SerializeField] float speed = 1,delay;

	bool isReady;

	/// <summary>
	/// Update does nothing until delay seconds have passed.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForSeconds(delay);

		isReady  = true;
	}
	// Update is called once per frame
	void Update () {

		if(!isReady)
			return;

		// Speed is in degrees per second since it is scaled by frame time; the axis is the object's
		// own, and reverse turns the other way about it. Any other direction value does nothing.
		if(!reverse)
		{
			if(direction == Direction.Front)
				transform.Rotate(Vector3.forward * Time.deltaTime *speed);
			else if(direction == Direction.Up)
				transform.Rotate( Vector3.up * Time.deltaTime *speed);
			else if(direction == Direction.Right)
				transform.Rotate( Vector3.right * Time.deltaTime *speed);
		}
		else if(reverse)
		{
			if(direction == Direction.Front)
				transform.Rotate(-Vector3.forward * Time.deltaTime *speed);
			else if(direction == Direction.Up)
				transform.Rotate( -Vector3.up * Time.deltaTime *speed);
			else if(direction == Direction.Right)
				transform.Rotate( -Vector3.right * Time.deltaTime *speed);
		}
	}
}
