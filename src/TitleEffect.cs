/*
 * Tweens a title toward MOveTo while turning it about x, then after time seconds stops its tweens,
 * turns x back to 0, resets the sprite scale and punches it.
 */
using UnityEngine;
using System.Collections;

public class TitleEffect : MonoBehaviour {

	public Vector2 MOveTo;
	public float time;
	public float rotation,rotation_speed;
	// Use this for initialization
	void Start () {
	
		StartCoroutine(RotateAndMove());
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator RotateAndMove()
	{
	
	
	
		// A zero component of MOveTo leaves that axis untweened; if both are zero the object does
		// not move.
		if(MOveTo.x != 0 && MOveTo.y == 0)
		{
			Debug.Log("hahah");
		iTween.MoveTo(gameObject,iTween.Hash("x",MOveTo.x,"time",time,"easeType",iTween.EaseType.linear));
		}
		else if(MOveTo.y != 0 && MOveTo.x == 0)
		{
			Debug.Log("hahah");
			iTween.MoveTo(gameObject,iTween.Hash("y",MOveTo.y,"time",time,"easeType",iTween.EaseType.linear));
		}
		else if(MOveTo.x != 0 && MOveTo.y != 0)
		{
			Debug.Log("hahah");
			iTween.MoveTo(gameObject,iTween.Hash("x",MOveTo.x,"y",MOveTo.y,"time",time,"easeType",iTween.EaseType.linear));
		}
		
		iTween.RotateTo(gameObject,iTween.Hash("x",rotation,"speed",rotation_speed,"time",time,"easeType",iTween.EaseType.linear));
		
		yield return new WaitForSeconds(time);

		// Stop also ends the rotation, so the title holds its reached angle until turned back over
		// 0.1 seconds.
		iTween.Stop(gameObject);
		
		iTween.RotateTo(gameObject,iTween.Hash("x",0,"speed",rotation_speed,"time",0.1f,"easeType", iTween.EaseType.linear));
		
		gameObject.GetComponent<tk2dSprite>().scale = new Vector2(1,1);
		iTween.PunchScale(gameObject,iTween.Hash("x",1.2f,"y",1.2f,"time",0.5f));
		
	}
}
