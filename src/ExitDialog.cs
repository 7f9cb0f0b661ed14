/*
 * Keeps the listed tk2d buttons disabled every frame while this dialog is active; No and RateUs
 * hide the dialog and re-enable them, RateUs also opening RateUsURL, while Yes quits the
 * application.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {
	
	public GameObject[] disableBtns;
	public string RateUsURL = "Paste Rate_Us_URL";

	void Start () {

	}
	
	void Update () {
		if(gameObject.activeSelf){
		foreach(GameObject go in disableBtns)
		{
			go.GetComponent<tk2dButton>().enabled = false;
		}
		}
	}



	void No(){
		
		gameObject.SetActive(false);
		EnableButtons();

	}

	void Yes(){

		Application.Quit();
	}

	
	void RateUs(){
		gameObject.SetActive(false);
		Application.OpenURL(RateUsURL);
		EnableButtons();
	}

	void EnableButtons(){
		foreach(GameObject go in disableBtns)
		{
			go.GetComponent<tk2dButton>().enabled = true;
		}
	}
	
}
