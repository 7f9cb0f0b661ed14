/*
 * Keeps the coin and diamond balances in PlayerPrefs under the keys "coins" and "diamonds" and
 * mirrors them onto text labels. AddCoins and RemoveCoins pick a balance by testing whether the
 * type string contains "coin", write the new total, then refresh this object's label and the main
 * counters. AddCoins also flies a particle upward, and coinsDone resets it afterwards. Awake and
 * Start both register the instance in ProjectManager.coinsController, which is how other scripts
 * reach it.
 */
using UnityEngine;

public class CoinsController : MonoBehaviour {

	public GameObject mainCoinsCounter;
    public GameObject mainDiamondCounter;
    public GameObject coinsParticle;

	void Awake() {
		ProjectManager.coinsController = this;
		SetCurrentCoins();
	}

	// Use this for initialization
	void Start () {
		ProjectManager.coinsController = this;
		GetComponent<MeshRenderer>().sortingOrder = 3;
		SetCurrentCoins();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void AddCoins(int coinsToAdd,string coinsType){

        // Any type containing "coin" changes coins, and every other string, such as "diamond",
        // changes diamonds. For example, AddCoins(50, "coin") with 200 stored saves 250 and shows
        // 250.
        if (coinsType.Contains("coin"))
        {
			GameObject.Find("coinsAdd").GetComponent<AudioSource>().Play();
            PlayerPrefs.SetInt("coins", GetCurrentCoins(coinsType) + coinsToAdd);
            gameObject.GetComponent<TextMesh>().text = GetCurrentCoins(coinsType).ToString();
        }
        else{
		GameObject.Find ("gemsAdd").GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("diamonds", GetCurrentCoins(coinsType) + coinsToAdd);
        mainDiamondCounter.GetComponent<TextMesh>().text = GetCurrentCoins(coinsType).ToString();
        }
        UpdateMainCoinsLabel();
        coinsParticle.SetActive(true);
        // iTween calls coinsDone by name on this object when the one-second move ends, so that
        // method's name must match this string.
        iTween.MoveTo(coinsParticle, iTween.Hash("y", 3.910f, "time", 1f, "isLocal", true, "easeType", iTween.EaseType.linear, "onComplete", "coinsDone", "onCompleteTarget", gameObject));
        iTween.ScaleTo(coinsParticle, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 1f, "easeType", iTween.EaseType.linear));
	}
	
	void coinsDone(){
		print ("hereer");
        coinsParticle.SetActive(false);
        // Putting the particle back at its start point and scale lets the next AddCoins replay the
        // same flight.
        coinsParticle.transform.localPosition = new Vector3(-0.930f,-3.050f,10f);
        iTween.ScaleTo(coinsParticle, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.1f,"easeType",iTween.EaseType.linear));
	}
	/// <summary>
	/// The caller checks the balance, as EatingScene.onFoodClick compares GetCurrentCoins with the
	/// price before calling this.
	/// </summary>
	public void RemoveCoins(int coinsToRemove,string coinsType){
        if (coinsType.Contains("coin"))
        {
            PlayerPrefs.SetInt("coins", GetCurrentCoins(coinsType) - coinsToRemove);
            gameObject.GetComponent<TextMesh>().text = GetCurrentCoins(coinsType).ToString();
        } else {
            PlayerPrefs.SetInt("diamonds", GetCurrentCoins(coinsType) - coinsToRemove);
            mainDiamondCounter.GetComponent<TextMesh>().text = GetCurrentCoins(coinsType).ToString();
        }
		
		UpdateMainCoinsLabel();
	}
	
	public int GetCurrentCoins(string coinsType)
    {
        if (coinsType.Contains("coin"))
            return PlayerPrefs.GetInt("coins");

        return PlayerPrefs.GetInt("diamonds");
    }

	public void SetCurrentCoins()
    {
        gameObject.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("coins").ToString();
        mainDiamondCounter.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("diamonds").ToString();
	}

	public void UpdateMainCoinsLabel(){
        mainCoinsCounter.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("coins").ToString();
        mainDiamondCounter.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("diamonds").ToString();
	}
}
