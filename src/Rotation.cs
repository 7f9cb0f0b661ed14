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

		// Speed is in degrees per second since it is scaled by frame time; reverse turns the other
		// way about the same axis. Any other direction value does nothing.
		if(!reverse)
		{
			if(direction == Direction.Front)
				transform.Rotate(transform.forward * Time.deltaTime *speed);
			else if(direction == Direction.Up)
				transform.Rotate( transform.up * Time.deltaTime *speed);
			else if(direction == Direction.Right)
				transform.Rotate( transform.right * Time.deltaTime *speed);
		}
		else if(reverse)
		{
			if(direction == Direction.Front)
				transform.Rotate(-transform.forward * Time.deltaTime *speed);
			else if(direction == Direction.Up)
				transform.Rotate( -transform.up * Time.deltaTime *speed);
			else if(direction == Direction.Right)
				transform.Rotate( -transform.right * Time.deltaTime *speed);
		}
	}
}
