using UnityEngine;

public class footballEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {

// Small tilt first; the RotateTo then spins at 750 degrees a second, about 20 seconds to reach
// -15000.
gameObject.transform.Rotate(new Vector3(0,0,5));
	
	iTween.RotateTo(gameObject,iTween.Hash("z", -15000, "speed", 750, "easeType", iTween.EaseType.linear));
	
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
