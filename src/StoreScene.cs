/*
 * Runs a store screen whose items carry the "storeItems" tag. On first wake, each item gets a coin
 * or diamond price tag and a level lock label as children, and a lock is hidden once the player's
 * level reaches the item's level. Enabling the screen places the camera at the anchor named "p"
 * plus counter, refreshes the coin label, rechecks the locks and requests an interstitial ad.
 * navigateCamera then steps counter by the pressed button's tag and eases the camera to the new
 * anchor: pages 1 to 3 when coming from food, 4 to 5 from toys.
 */
using UnityEngine;

public class StoreScene : MonoBehaviour {
	
	public GameObject storeSceneObject;
	public GameObject cameraObj;
	public GameObject pricetagPrefabCoins;
	public GameObject pricetagPrefabDiamonds;
	
	public GameObject collider;
	public GameObject coinsLbl;
	
	public GameObject lockLable;
	
	private GameObject[] allStoreItems;
	
	public GameObject fwd;
	public GameObject bkwd;
	
	/// <summary>
	/// Current page number, used to find the GameObject named "p" + counter, so every value reached
	/// must match an anchor object in the scene.
	/// </summary>
	private int counter = 1;
	
	void Awake(){
		
		InitializeStoreItems();
	}
	
	void OnEnable(){
		if (ProjectManager.parrotScript.FromScene == ComingFromScene.Food) {
			counter = 1;
			if(counter>3 || counter<1)
				return;
			
			if(counter>2){
				fwd.SetActive(false);
			}
			else
			{
				fwd.SetActive(true);
			}
			if(counter<=1)
			{
				bkwd.SetActive(false);
			}
			else
			{
				bkwd.SetActive(true);
			}
		}
		cameraObj.transform.position = new Vector3(GameObject.Find("p"+counter).transform.position.x, cameraObj.transform.position.y, -9.0f);
		collider.SetActive(true);
		coinsLbl.GetComponent<TextMesh>().text = "" + ProjectManager.coinsController.GetCurrentCoins("coin");
		
		if(allStoreItems.Length>0)
		{
			foreach(GameObject item in allStoreItems)
			{
				// Child 1 is expected to be the lock label added second in InitializeStoreItems,
				// and int.Parse throws unless its text is a whole number.
				GameObject pricelock = item.transform.GetChild(1).gameObject;
				if(ProjectManager.levelProgressController.getLevelNo()>= int.Parse(pricelock.GetComponentInChildren<TextMesh>().text))
				{
					pricelock.SetActive(false);
				}
			}
		}
		
		ConsoliAds.Instance.ShowInterstitial(1);
	}
	void OnDisable()
	{
		collider.SetActive(false);
	}
	
	void InitializeStoreItems()
	{
		allStoreItems = GameObject.FindGameObjectsWithTag("storeItems");
		
		foreach(GameObject item in allStoreItems)
		{
			var pricetag = null as GameObject;
			
			if(item.GetComponent<StoreItemPricePurchaseType>().purhcaseType.Contains("coins")){
				pricetag= GameObject.Instantiate(pricetagPrefabCoins) as GameObject;
			}else{
				pricetag= GameObject.Instantiate(pricetagPrefabDiamonds) as GameObject;
			}
			// Parenting first makes the later localPosition offsets relative to the item, and the
			// GetChild(1) lookups expect the price tag and lock to be the item's first two
			// children in that order.
			pricetag.transform.parent = item.transform;
			pricetag.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = item.GetComponent<StoreItemPricePurchaseType>().storeItemPrice;
			
			// Every pass overwrites this shared field, so after the loop it holds the details of
			// the last item FindGameObjectsWithTag returned.
			ProjectManager.storeItemPurchaseDetail = item.GetComponent<StoreItemPricePurchaseType>();
			
			pricetag.transform.localPosition = new Vector3(-0.1f, -0.78f,-1.0f);
			
			// Items whose sprite name contains "toy" get lower offsets, for example y -1.68
			// instead of -0.78 for the price tag.
			if(item.GetComponent<SpriteRenderer>().sprite.name.Contains("toy"))
			{
				pricetag.transform.localPosition = new Vector3(-0.1f, -1.68f,-1.0f);
			}
			
			pricetag = GameObject.Instantiate(lockLable) as GameObject;
			
			pricetag.transform.parent = item.transform;
			pricetag.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = item.GetComponent<StoreItemPricePurchaseType>().pruchaseLevel;
			pricetag.transform.localPosition = new Vector3(1.23f, -0.96f,-1.0f);
			if(item.GetComponent<SpriteRenderer>().sprite.name.Contains("toy"))
			{
				pricetag.transform.localPosition = new Vector3(1.6f, -1.86f,-1.0f);
			}
		}
		
		foreach(GameObject item in allStoreItems)
		{
			GameObject pricelock = item.transform.GetChild(1).gameObject;
			if(ProjectManager.levelProgressController.getLevelNo()>= int.Parse(pricelock.GetComponentInChildren<TextMesh>().text))
			{
				pricelock.SetActive(false);
			}
		}
	}
	
	void Update () {
		
	}
	
	void navigateCamera(GameObject obj)
	{
		if (ProjectManager.parrotScript.FromScene == ComingFromScene.Food) {
			// The button's tag is parsed as a signed step added to counter, and an out-of-range
			// result returns before the camera moves.
			counter += int.Parse(obj.tag);
			if (counter > 3 || counter < 1)
					return;
			
			if(counter>2){
					fwd.SetActive(false);
			}else{
					fwd.SetActive(true);
			}
			if(counter<=1){
					bkwd.SetActive(false);
			}else{
					bkwd.SetActive(true);
			} 
		}
		else if (ProjectManager.parrotScript.FromScene == ComingFromScene.Toy) {
			counter += int.Parse(obj.tag);
			print ("fun se aya" + counter);
			// Toy pages are 4 and 5: on page 5 only the back button shows, and on page 4 only the
			// forward button.
			if (counter > 5 || counter < 4)
					return;
			if (counter > 4) {
					fwd.SetActive (false);
					bkwd.SetActive (true);
			} else {
					fwd.SetActive (true);
					bkwd.SetActive (false);
			}
		}
		// Only the x coordinate is tweened, so camera height and depth stay as OnEnable or
		// onToyScene set them.
		iTween.MoveTo(cameraObj, iTween.Hash("x", GameObject.Find("p"+counter).transform.position.x, "easeType", iTween.EaseType.easeOutBack));
	}
	
	void onHomeButtonPressed()
	{
		print ("deactivate");
		if (ProjectManager.parrotScript.FromScene == ComingFromScene.Toy) {
			ProjectManager.parrotScript.onHomeButtonPressed();
			storeSceneObject.SetActive(false);
		}
		else
			storeSceneObject.SetActive(false);
		
	}
	public void onToyScene()
	{
		print ("deactivate11");
				// Jumps to page 4, the first toy page; since 4 passes both the counter > 4 test
				// (false) and counter <= 5 (true), forward shows and back hides, and the camera
				// snaps in local coordinates.
				counter = 4;
				if (counter > 5 || counter < 1)
						return;
				if (counter > 4) {
						fwd.SetActive (false);
				} else {
						fwd.SetActive (true);
				}
				if (counter <= 5) {
						bkwd.SetActive (false);
				} else {
						bkwd.SetActive (true);
				} 
				cameraObj.transform.localPosition = new Vector3 (GameObject.Find ("p" + counter).transform.localPosition.x, cameraObj.transform.localPosition.y, -9.0f);
		
		
	}
}
