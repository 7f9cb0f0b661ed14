/*
 * Maps store buttons 1 to 6 onto the first six Soomla goods and buys the chosen one through
 * StoreInventory, and other numbers do nothing. closeCoinsUI keeps this object shown only when
 * passed 2 and hides it for any other value.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;

public class PurchaseController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void purhcaseConsAndGems(int i){
		switch(i){
		case 1: StoreInventory.BuyItem (SoomlaCore.goods[0].ItemId);
			break;
		case 2:StoreInventory.BuyItem (SoomlaCore.goods[1].ItemId);
			break;
		case 3:StoreInventory.BuyItem (SoomlaCore.goods[2].ItemId);
			break;
		case 4:StoreInventory.BuyItem (SoomlaCore.goods[3].ItemId);
			break;
		case 5:StoreInventory.BuyItem (SoomlaCore.goods[4].ItemId);
			break;
		case 6:StoreInventory.BuyItem (SoomlaCore.goods[5].ItemId);
			break;
       }
	}
	public void closeCoinsUI(int i){
		gameObject.SetActive(i == 2);
	}

}
