/*
 * Wanders the object between random points inside static bounds shared by every instance, taking 5
 * seconds per leg.
 */
using UnityEngine;

public class insectsMovement : MonoBehaviour {


	
	public static  float maxHeight = 3.858404f;
	public static float maxWidth = 2.386831f;
	public static float minHeight = -3.858404f;
	public static float minWidth = -2.386831f;
	// Use this for initialization
	void Start () {

	// onComplete calls changePositon by name on this object, which turns it 90 degrees about z and
	// starts the next leg with the same callback, so the chain never ends.
	iTween.MoveTo(gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),"time",5.0f,"onComplete", "changePositon" , "onCompleteTarget", gameObject , "easeType",iTween.EaseType.linear));
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void changePositon()
	{
	gameObject.transform.Rotate(new Vector3(0,0,90));

	 iTween.MoveTo(gameObject,iTween.Hash("x",GetRandomNumber(minWidth,maxWidth),"y",GetRandomNumber(minHeight,maxHeight),"time",5f,"onComplete", "changePositon" , "onCompleteTarget", gameObject, "easeType",iTween.EaseType.linear));
	}
	public float GetRandomNumber ( float minimum , float maximum )
	{
	return Random.Range(minimum,maximum);
	
	}
}
