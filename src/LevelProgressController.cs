/*
 * Tracks the level number and the percent progress toward the next level, shown as the fill of a
 * UI Image. Both values are saved as "levelno" and "progressval" on pause and quit, then reloaded
 * in Awake and on resume. UpdateLevelProgress adds a gain to the stored progress and animates the
 * bar toward the total. When the bar fills, the level goes up, coins and diamonds are paid, and
 * the bar restarts from zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelProgressController : MonoBehaviour {
	public GameObject progressBar;
	public GameObject LevelNo_txt;
	public GameObject coconut;
	int levelNo = 1;
	int lastValue = 0;
    LevelProgression_Earning levelEarning;
	// Use this for initialization
	void Start () {
		
	}
	void Awake () {
		ProjectManager.levelProgressController = this;
		getValueFromPreferences();
	}
	// Update is called once per frame
	void Update () {
		
	}
	public int getLevelNo(){
		return levelNo;
	}
	public void UpdateLevelProgress(int value){
		value = value + lastValue;
		StartCoroutine(startProgressAnimation(value,0.01f));
	}
	IEnumerator startProgressAnimation(int value,float animationWait){
		// animationWait is both the fill step and the delay, so the bar grows by 0.01 every 0.01
		// seconds until it passes value/100. For example, 40 stored plus a gain of 30 stops just
		// past 0.70. lastValue changes only inside the loop, so it stays as it was when the bar
		// already exceeds the target.
		while(progressBar.GetComponent<Image>().fillAmount <= value/100.0f){
			lastValue = value;
		progressBar.GetComponent<Image>().fillAmount +=animationWait;	
		if(progressBar.GetComponent<Image>().fillAmount >= 1.0f){
			// Progress past 100 is dropped, because the new level starts from zero.
			lastValue = 0;
			UpdateLevelNo();
			// addCoins 
			ProjectManager.coinsController.AddCoins(getCoinsEarned(),"coin");
			ProjectManager.coinsController.AddCoins(getEarnDiamonds(),"diamond");

			progressBar.GetComponent<Image>().fillAmount =0;
			break;
		}
		yield return new WaitForSeconds(animationWait);	
		}
	}
	public void UpdateLevelNo(){
		levelNo =levelNo +1;
		// Integer Random.Range leaves out the upper bound and gives 1 to 9, so the coconut shows
		// for 2, 4, 6 or 8, which is four chances in nine.
		int random = Random.Range(1,10);
		if( random %2==0)
		coconut.SetActive(true);
		else
		coconut.SetActive(false);
		LevelNo_txt.GetComponent<TextMesh>().text = ""+levelNo;
		ConsoliAds.Instance.ShowInterstitial(2);
	}
	public int getCoinsEarned () {
		int earningAmount = 0;
        // Levels 1 to 20 pay the tier's enum value times the level number, and levels past 20 pay
        // the flat Expert value. The chosen tier is also kept in levelEarning.
        if (levelNo <= 5) {
			levelEarning = LevelProgression_Earning.EntryLevel;
			earningAmount = ((int)levelEarning )* levelNo;
		}
		else if (levelNo >5 && levelNo <= 10) {
			levelEarning = LevelProgression_Earning.InterMediate;
			earningAmount = ((int) levelEarning) * levelNo;
		}
		else if (levelNo > 10 && levelNo <= 20) {
			levelEarning = LevelProgression_Earning.Senior;
			earningAmount = ((int)levelEarning) * levelNo;
		}
		else {
			levelEarning = LevelProgression_Earning.Expert;
			earningAmount = ((int)levelEarning) ;
		}
		return earningAmount;
	}
	public int getEarnDiamonds() {
		int earningAmount = 0;
		if (levelNo <= 5) {
			earningAmount = 1;
		}
		else if (levelNo > 5 && levelNo <= 10) {
			earningAmount = 2;
		}
		else if (levelNo > 10 && levelNo <= 20) {
			earningAmount = 3;
		}
		else {
			earningAmount = 4;
		}
		return earningAmount;
	}
	public int getStaminaValue() {
		if (levelNo <= 3)
			return 100;
		else if (levelNo > 3 && levelNo <= 10)
			return 60;
		else
			return 40;
	}
	void OnApplicationPause(bool isGamePause){
		if(isGamePause)
		{
			PlayerPrefs.SetInt("levelno",levelNo);
			PlayerPrefs.SetInt("progressval",lastValue);
		}
		else
		{
			getValueFromPreferences();
		}
	}
	void getValueFromPreferences(){
		// GetInt returns 0 for a missing key, and LockInApps seeds level 1 and zero progress on
		// the first run.
		levelNo = PlayerPrefs.GetInt("levelno");
		lastValue = PlayerPrefs.GetInt("progressval");
		progressBar.GetComponent<Image>().fillAmount = PlayerPrefs.GetInt("progressval")/100.0f;
		LevelNo_txt.GetComponent<TextMesh>().text = ""+PlayerPrefs.GetInt("levelno");
	}
	void OnApplicationQuit(){
		PlayerPrefs.SetInt("levelno",levelNo);
		PlayerPrefs.SetInt("progressval",lastValue);
	}
}
