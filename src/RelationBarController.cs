/*
 * Keeps a bar's value between 0 and 1 as this object's x scale and saves it as a PlayerPrefs float
 * under the object's name, so each bar keeps its own value. Awake loads the saved value, which is
 * 0 when none exists. Start registers the instance in ProjectManager.relationBarController, so the
 * last bar to start is the one reachable there.
 */
using UnityEngine;

public class RelationBarController : MonoBehaviour {
	
	public float relationBarValue;
	float  firstLevel;
	float  lastLevel = 1;
	// Use this for initialization
	void Awake(){
		Set_RelationBarValue(PlayerPrefs.GetFloat(gameObject.name));
	}
	void Start () {
		
		ProjectManager.relationBarController=this;
		gameObject.GetComponent<Transform>().localScale = new Vector3(relationBarValue,1,1);
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void IncreaseRelationBar(float valToInc)
	{
		Debug.Log (" Inside IncreaseRelationBar : Last Level "+lastLevel+"  RelationBarValue : "+relationBarValue);
		// Growth stops once the value reaches 1, where it is capped.
		if(lastLevel!=relationBarValue){
			// Both methods start from the current x scale rather than relationBarValue, so the
			// scale must stay in step with the value. For example, 0.8 plus 0.3 gives 1.1, which
			// is stored and drawn as 1.
			float previousVal = gameObject.GetComponent<Transform> ().localScale.x;
			valToInc = valToInc+previousVal;
			relationBarValue =Mathf.Clamp01(valToInc);
			// The scale and the saved value are both capped at 1.
			if(valToInc<=1){
				gameObject.GetComponent<Transform> ().localScale = new Vector3 (relationBarValue, 1, 1);
			}
			else{
				gameObject.GetComponent<Transform> ().localScale = new Vector3 (1, 1, 1);
			}
			PlayerPrefs.SetFloat(gameObject.name,relationBarValue);
		}
	}
	public void DecreaseRelationBar(float valToDec)
	{
		Debug.Log (" Inside DecreaseRelationBar : firstLevel "+firstLevel+"  RelationBarValue : "+relationBarValue);
		// A decrease happens only while the value is above firstLevel, which is 0. For example,
		// 0.2 minus 0.5 clamps to 0, and later decreases are skipped.
		if (relationBarValue > firstLevel) {
			float previousVal = gameObject.GetComponent<Transform> ().localScale.x;
			previousVal = Mathf.Clamp01(previousVal - valToDec);
			relationBarValue = previousVal;
			if(previousVal>=0){
			gameObject.GetComponent<Transform> ().localScale = new Vector3 (relationBarValue,1,1);
			}
			PlayerPrefs.SetFloat(gameObject.name,relationBarValue);
		}
	}
	public float GetCurrentRelationBarValue(){
		return relationBarValue;
	}
	public void Set_RelationBarValue(float relBarValue){
		relationBarValue =relBarValue;
		gameObject.GetComponent<Transform>().localScale = new Vector3(relationBarValue ,1,1);
	}
}
