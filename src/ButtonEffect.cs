using UnityEngine;

/*
 *  *Button makes a swinging effect when it is created 
 */
public class ButtonEffect : MonoBehaviour {

	public float delay;
	public float speed = 45f;
	public float Zaxis = -5f;
	public float time = 1.0f;
	// Use this for initialization
	void Start () {

		// From a zero start this tilts to -Zaxis first, so the swing covers both sides. The
		// default -5 gives 5 to -5 degrees.
		gameObject.transform.Rotate(new Vector3(0, 0, -Zaxis));
		iTween.RotateTo(gameObject, iTween.Hash("z", Zaxis, "loopType", iTween.LoopType.pingPong, "speed", speed, "easeType",
		                                        iTween.EaseType.linear, "time", time, "delay", delay));
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
