/*
 * Drives the parrot's home screen. It loops random ambience tracks, sets a random idle animation
 * every five seconds, and sends numbered UI actions through eventHandler to open the food, pee or
 * toy scenes, the menus, links or the coin store. onHomeButtonPressed undoes those scene switches
 * and puts the parrot back where it stood at Start. The ProjectManager pee, eating, playing and
 * pee-demand flags decide which actions are allowed, and rewarded videos pay a random amount of
 * coins or diamonds.
 */
using UnityEngine;
using System.Collections;

public class ParrotScript : MonoBehaviour {
	public GameObject parrot,home,food,pee,fun,health,peeBgBtn,coinsPurchase,watchVideoDialog,morefun
	,levelLbl,foodTray,coconut,eatingScene,peeScene,storeScene,UICamera,parrotCamera,lowerPanel,upperPanel,sliderBtn,SliderMenu;
	public ComingFromScene FromScene;
	public GameObject coinsLbl,diamonLbl;
	public AudioClip amb1,amb2;
	private Vector3 parrotTransform;
	public GameObject coinsUI;
	int randomAmbienceSound;
	int adsCounter;
	// Use this for initialization
	void Start () {
	// The starting position is kept so onHomeButtonPressed can restore it.
	parrotTransform = parrot.transform.position;
		StartCoroutine(randomIdleAnimations());
		// Integer Random.Range leaves out the top value, so this picks ambience1 or ambience2.
		randomAmbienceSound = Random.Range(1,3);
		GameObject.Find("ambience"+randomAmbienceSound).GetComponent<AudioSource>().Play();
		StartCoroutine(changeAmbience());
	}
	void Awake () {
		ProjectManager.parrotObject = this.gameObject;
		ProjectManager.parrotScript =this;
	}
	IEnumerator changeAmbience () {
		float waitTime =0;
		// The wait uses amb1 or amb2 by index, so those clips must match the ambience1 and
		// ambience2 sources. Each pass starts a new coroutine instead of looping, and the next
		// pick may repeat the same track.
		if(randomAmbienceSound==1){
			waitTime = amb1.length;
		}
		else{
			waitTime = amb2.length;
		}
		yield return new WaitForSeconds(waitTime);
		randomAmbienceSound = Random.Range(1,3);
		GameObject.Find("ambience"+randomAmbienceSound).GetComponent<AudioSource>().Play();
		StartCoroutine(changeAmbience());
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.Quit();
		}
	}
	IEnumerator randomIdleAnimations () {
		yield return new WaitForSeconds(5);
		// This sets idle to 1, 2 or 3.
		int randomIdleNo = Random.Range(1,4);
		gameObject.GetComponent<Animator>().SetInteger("idle",randomIdleNo);
		StartCoroutine(randomIdleAnimations());
	}
	void eventHandler(int i){
		switch (i){
		case 1:
			Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
			break;
		case 2:
			// The home action is refused while the parrot is peeing, eating or playing.
			if(!ProjectManager.isPee && !ProjectManager.isEating && !ProjectManager.isPlaying)
			{
			onHomeButtonPressed();
			}
			break;
		case 3:
			coinsUI.SetActive(true);
			break;
		case 4:
			// The food scene cannot open while the parrot is demanding to pee.
			if(!ProjectManager.isPeeDemanding)
			 {
				FromScene =ComingFromScene.Food;
				peeBgBtn.SetActive(false);
				parrotCamera.transform.position = GameObject.Find("cameraPos").transform.position;
				parrotCamera.GetComponent<BackGroundCameraMove>().enabled = false;
				eatingScene.SetActive(true);
				foodTray.SetActive(false);
				home.SetActive(true);
				food.SetActive(false);
				pee.SetActive(false);
				health.SetActive(false);
				fun.SetActive(false);
			}
			  break;
			
		case 5: 
			FromScene =ComingFromScene.Pee;
			peeBgBtn.SetActive(false);
			parrotCamera.transform.position = GameObject.Find("cameraPos").transform.position;
			parrotCamera.GetComponent<BackGroundCameraMove>().enabled = false;
			peeScene.SetActive(true);
			home.SetActive(true);
			food.SetActive(false);
			pee.SetActive(false);
			health.SetActive(false);
			fun.SetActive(false);
			break;	
		case 6:
			FromScene =ComingFromScene.Toy;
			storeScene.SetActive(true);
			storeScene.GetComponent<StoreScene>().onToyScene();
			peeBgBtn.SetActive(false);
			// Only the toy case clears isPee; the food and pee cases leave it as it is.
			ProjectManager.isPee = false;
			parrotCamera.transform.position = GameObject.Find("cameraPos").transform.position;
			parrotCamera.GetComponent<BackGroundCameraMove>().enabled = false;
		
			peeScene.SetActive(false);
			
			home.SetActive(true);
			food.SetActive(false);
			pee.SetActive(false);
			health.SetActive(false);
			fun.SetActive(false);
			break;	
		case 7 :
			sliderBtn.SetActive(false);
			SliderMenu.SetActive(true);
			break;
		case 8:
			Application.OpenURL(ConsoliAds.Instance.RateUsURL());
			break;
		case 9:
			print ("Mute");
			break;
		case 10:
			sliderBtn.SetActive(true);
			SliderMenu.SetActive(false);
			break;

		
		
		}
		// Every call counts, including refused actions and unknown numbers, so the fifth call of
		// any kind shows an interstitial and starts the count again.
		adsCounter++;
		if(adsCounter==5){
			adsCounter = 0;
			ConsoliAds.Instance.ShowInterstitial(0);
		}
	}
	public void onHomeButtonPressed () {
		ProjectManager.HideAllToys = true;
		peeBgBtn.SetActive(true);
		parrot.GetComponent<BoxCollider>().enabled = true;
		parrot.transform.position = parrotTransform;
		parrotCamera.GetComponent<BackGroundCameraMove>().enabled = true;
		upperPanel.SetActive(true);
		eatingScene.SetActive(false);
		peeScene.SetActive(false);
		
		foodTray.SetActive(true);
		home.SetActive(false);
		levelLbl.SetActive(true);
		food.SetActive(true);
		pee.SetActive(true);
		health.SetActive(true);
		fun.SetActive(true);
	}
	void onWatchVideo () {
		// Removing the handler before adding it keeps exactly one subscription however often this
		// runs, so one video pays once.
		ConsoliAds.onRewardedVideoAdShownEvent -= onRewardedVideoAdShown;
		ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShown;
		ConsoliAds.Instance.ShowRewardedVideo(0);
	}
	void onRewardedVideoAdShown () {
		coconut.transform.localPosition = new Vector3(131.9f,238.54f,10f);
		coconut.GetComponent<SpriteRenderer>().enabled = true;
		coconut.SetActive(false);
		// The value falls from 1 to 19. The nine even values pay 10 to 49 coins, and the ten odd
		// values pay 1 to 9 diamonds.
		int random = Random.Range(1,20);
        if (random % 2 == 0) {
            ProjectManager.coinsController.AddCoins(Random.Range(10, 50), "coin");
        } else {
            ProjectManager.coinsController.AddCoins(Random.Range(1, 10), "diamond");
        }

	}
	void showWatchVideoDialog () {
		watchVideoDialog.SetActive(true);
	}
}
