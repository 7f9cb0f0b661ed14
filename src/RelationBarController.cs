using UnityEngine;

public class RelationBarController : MonoBehaviour {
	
	public float relationBarValue;
	float  firstLevel;
	float  lastLevel = 1;
	// Use this for initialization
	void Awake(){
		// The value is saved under the GameObject's name, so renaming the object loses the saved
		// value.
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
		// Growth stops only when the value is exactly 1. Since values above 1 are kept while the
		// scale is capped at 1, the bar can keep growing past full.
		if(lastLevel!=relationBarValue){
			float previousVal = gameObject.GetComponent<Transform> ().localScale.x;
			valToInc = valToInc+previousVal;
			relationBarValue =valToInc;
			// The scale is capped at 1, but the value that gets saved is not capped.
			if(valToInc<=1){
				gameObject.GetComponent<Transform> ().localScale = new Vector3 (relationBarValue, 1, 1);
			}
			else{
				gameObject.GetComponent<Transform> ().localScale = new Vector3 (1, 1, 1);
			}
			PlayerPrefs.SetFloat(gameObject.name,relationBarValue);
		}
	}
	public void DereaseRelationBar(float valToDec)
	{
		Debug.Log (" Inside DereaseRelationBar : firstLevel "+firstLevel+"  RelationBarValue : "+relationBarValue);
		// firstLevel is never set, so it stays 0 and the bar can shrink only while it is above
		// zero.
		if (relationBarValue > firstLevel) {
			float previousVal = gameObject.GetComponent<Transform> ().localScale.x;
			previousVal = previousVal - valToDec;
			relationBarValue = previousVal;
			// A negative value is still saved even though the scale is not updated for it.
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
