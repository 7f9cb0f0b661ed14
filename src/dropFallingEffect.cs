/*
 * Repeatedly tweens the object to (finalx, finaly) over time seconds, then places it at (initialx,
 * initialy) with z 0 and starts again; the first pass starts from wherever the object sits.
 */
using UnityEngine;
using System.Collections;
 
public class dropFallingEffect : MonoBehaviour {

public float finalx,finaly,initialx,initialy,time;
bool twist;
float newPOsx,newPOsy;
	// Use this for initialization
	void Start () {
	
		moveLeft();
	
	}
	void moveLeft()
	{
	
		iTween.MoveTo(gameObject,iTween.Hash("x",finalx,"y",finaly,"time",time,"easeType",iTween.EaseType.linear));
		
	
	
			StartCoroutine(reposition());
	
	
	
	
	}
	
	IEnumerator reposition()
	{
	
		yield return new WaitForSeconds(time);
		
                gameObject.transform.position = new Vector2(initialx,initialy);
		moveLeft();
		
		
	
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
