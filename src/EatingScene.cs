/*
 * Runs the feeding flow: the plus button opens the store, onFoodClick buys the chosen food when
 * the level and balance allow it, and itemSetUp shows that food on the tray. onItemPressed then
 * plays the eating animation and particles, adds the food's meter value to level progress after
 * one second, and brings the plus button back. The purchase details, sprite name and color pass
 * between these steps through ProjectManager statics.
 */
using UnityEngine;
using System.Collections;

public class EatingScene : MonoBehaviour {

	public GameObject Storescene,plusBtn,foodItem,eatingScene,parrot;
	public ColorManager[] colorManager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void onPlusBtn(){
		Storescene.SetActive(true);

	}
	public void itemSetUp (){
		plusBtn.SetActive(false);
		foodItem.SetActive(true);
		foodItem.GetComponent <SpriteRenderer>().enabled = true;
		foodItem.GetComponent<tk2dButton>().enabled = true;
		foodItem.GetComponent<BoxCollider>().enabled = true;
		// The sprite is loaded by the name saved in onFoodClick, so a sprite of that name must
		// exist under Resources/things.
		foodItem.GetComponent <SpriteRenderer>().sprite = Resources.Load<Sprite>("things/"+ProjectManager.nameOfItemToEat);
	}
	public void onFoodClick (GameObject food) {
		StoreItemPricePurchaseType detail = food.GetComponent<StoreItemPricePurchaseType>();
		// The level and price arrive as strings and are parsed here. A purchase needs the level to
		// be at least pruchaseLevel and the balance to be at least the price, and any other click
		// does nothing; for example, a price of "30" with 25 coins is ignored.
		if (int.Parse(detail.pruchaseLevel) <= ProjectManager.levelProgressController.getLevelNo() && ProjectManager.coinsController.GetCurrentCoins(detail.purhcaseType) >= int.Parse(detail.storeItemPrice)) {
			ProjectManager.coinsController.RemoveCoins(int.Parse(detail.storeItemPrice), detail.purhcaseType);
			ProjectManager.storeItemPurchaseDetail = detail;
			ProjectManager.nameOfItemToEat = food.GetComponent<SpriteRenderer>().sprite.name;
			// If no entry matches the sprite name, fruitColor keeps its previous value, and if
			// several match, the last one wins.
			foreach (ColorManager entry in colorManager)
				if (entry.fruitName.ToString() == ProjectManager.nameOfItemToEat)
					ProjectManager.fruitColor = entry.fruitColor;
			itemSetUp();
			Storescene.SetActive(false);
		}
	}
	IEnumerator onItemPressed () {
		ProjectManager.isEating = true;
		GameObject.Find("idle1").GetComponent<AudioSource>().Stop();
		GameObject.Find("idle2").GetComponent<AudioSource>().Stop();
		GameObject.Find("idle3").GetComponent<AudioSource>().Stop();
		parrot.GetComponent<Animator>().SetBool("eating",true);
		parrot.GetComponent<Animator>().SetBool("happy",true);
		parrot.GetComponent<Animator>().SetInteger("mediation",0);
		parrot.GetComponent<Animator>().SetBool("Mediation",false);
		parrot.GetComponent <BoxCollider>().enabled = false;
		// Alpha is forced to 1 so the particles stay visible whatever alpha the configured color
		// has.
		foodItem.GetComponentInChildren<ParticleSystem>().startColor = new Color(ProjectManager.fruitColor.r,ProjectManager.fruitColor.g,ProjectManager.fruitColor.b,1);
		foodItem.GetComponentInChildren<ParticleSystem>().Play();
		yield return new WaitForSeconds(1f);
		// This reads the detail stored by onFoodClick, so it must run after a purchase.
		ProjectManager.levelProgressController.UpdateLevelProgress(int.Parse(ProjectManager.storeItemPurchaseDetail.foodMeter));
		foodItem.SetActive(false);
		parrot.GetComponent <BoxCollider>().enabled = true;
		yield return new WaitForSeconds(0.5f);
		plusBtn.SetActive(true);
		ProjectManager.isEating = false;
	}

}
