/*
 * Treats health as the average height of the pee and food bars and draws it on the health bar and
 * its percentage label. On a return from the background it pays a coin reward by bracket, and
 * because coinsEarned is cleared on each pause, it pays at most once per resume.
 */
using UnityEngine;

public class HealthController : MonoBehaviour {
	public GameObject peeBar,foodBar,HealthBar;
	public GameObject healthPercentageText;
	bool coinsEarned;
	// Use this for initialization
	void Start () {
	
	}
	void Awake () {
		getValueFromPreferences();
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void updateHealthBarStatus(bool cameFromBackground){
		float HealthBarValue = (peeBar.GetComponent<tk2dSlicedSprite>().dimensions.y+foodBar.GetComponent<tk2dSlicedSprite>().dimensions.y)/2;
		HealthBar.GetComponent<tk2dSlicedSprite>().dimensions = new Vector2(100,HealthBarValue);
		healthPercentageText.GetComponent<TextMesh>().text = ""+HealthBarValue+"%";
		if(cameFromBackground && !coinsEarned){
		coinsEarned = true;
		print ("here"+HealthBarValue);
		// A health value above 40 up to 60 pays 50, above 60 up to 80 pays 80, and above 80 pays
		// 100. For example, bars at 70 and 90 average 80 and pay 80 coins.
		if(HealthBarValue > 40.0f && HealthBarValue  <=  60.0f)
			ProjectManager.coinsController.AddCoins(50,"coin");
		else if(HealthBarValue > 60.0f && HealthBarValue <=80.0f)
			ProjectManager.coinsController.AddCoins(80,"coin");
		else if(HealthBarValue >80.0f)
			ProjectManager.coinsController.AddCoins(100,"coin");
		}
	}
	void OnApplicationPause(bool isGamePause)
	{
		if(isGamePause)
		{
			coinsEarned = false;
		}
		else
		{
				
		}
	}
	void getValueFromPreferences()
	{
	}
	void OnApplicationQuit(){
	}

}
