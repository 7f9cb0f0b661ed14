/*
 * Starts one iTween move by x and y relative to the current position, with loop and ease types
 * from the inspector, after an optional one-off turn about z.
 */
using UnityEngine;

public class moveIndication : MonoBehaviour {
public float x,y,rotate;
public float time ;
public iTween.EaseType easeType;
public iTween.LoopType loopType;
// Use this for initialization
void Start () {

if(rotate > 0)
{
gameObject.transform.Rotate(new Vector3(0,0,rotate));
}

// Only positive offsets count; if both x and y are zero or less, no tween starts.
if(x > 0 && y <= 0)
 {
 
   iTween.MoveTo(gameObject,iTween.Hash("x",gameObject.transform.position.x + x , "time",time,"loopType",loopType,"easeType",easeType));
 
 }
 else if(y > 0 && x <= 0)
 {
 
    iTween.MoveTo(gameObject,iTween.Hash("y",gameObject.transform.position.y + y , "time",time,"loopType",loopType,"easeType",easeType));
 
 }
 
 else if(x > 0 && y > 0)
 {
 
    iTween.MoveTo(gameObject,iTween.Hash("x",gameObject.transform.position.x + x ,"y" ,gameObject.transform.position.y + y, "time",time,"loopType",loopType,"easeType",easeType));
 
 
 }

}

	void Update () {

	}
}
