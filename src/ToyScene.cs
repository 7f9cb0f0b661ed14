/*
 * Lets the player buy a toy from the store and have the parrot play with it. onToyClick checks
 * level and balance, shows the matching toy and charges for it. parrotAnimationOnToy then drives
 * the Animator, and on its first call per shown toy it starts a timer and a movement effect. When
 * the timer ends, stopToysAnimations stops the effect, pays the toy's coin reward and returns
 * home.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class ToyScene : MonoBehaviour
{
	public GameObject Toys;
	public GameObject storeScene;
	public int waitForToyAnimation;
	bool isCoinsEarned;
	int consEarned;
	IEnumerator co;

	iTween itweenOnObj;

	bool onstart;
	bool onstop;

	void Start ()
	{

		

	}
	public void onToyClick (GameObject toy)
	{
		ProjectManager.storeItemPurchaseDetail = toy.GetComponent<StoreItemPricePurchaseType>();
			// Level and price are stored as strings and parsed here. A toy is shown only when its
			// level is at or below the current one and the balance for its purchase type covers
			// the price.
			if (int.Parse(ProjectManager.storeItemPurchaseDetail.pruchaseLevel) <= ProjectManager.levelProgressController.getLevelNo()) {

			 if (ProjectManager.coinsController.GetCurrentCoins(toy.GetComponent<StoreItemPricePurchaseType>().purhcaseType) >= int.Parse(ProjectManager.storeItemPurchaseDetail.storeItemPrice)) {

			HideAllToys ();
			// The toy number is the first run of digits in the sprite name, so a sprite named
			// toy_6 selects the child Toy6.
			int toyNo = int.Parse (Regex.Match (toy.GetComponent<SpriteRenderer> ().sprite.name, @"\d+").Value);
			print (("the toy number" + Regex.Match (toy.GetComponent<SpriteRenderer> ().sprite.name, @"\d+").Value));
			Toys.transform.FindChild ("Toy" + toyNo).gameObject.SetActive (true);
				ProjectManager.coinsController.RemoveCoins (int.Parse (ProjectManager.storeItemPurchaseDetail.storeItemPrice), toy.GetComponent<StoreItemPricePurchaseType> ().purhcaseType);
				storeScene.SetActive (false);
			}
		}
		

	}

	public void  HideAllToys ()
	{
		foreach (Transform child in Toys.transform)
		{
			child.gameObject.SetActive(false);
		}

		isCoinsEarned = false;

	}

	public void parrotAnimationOnToy (GameObject obj)

	{


		int toyNo = int.Parse (Regex.Match (obj.GetComponent<SpriteRenderer> ().sprite.name, @"\d+").Value);
		ProjectManager.isPlaying = true;
		GetComponent<Animator>().SetBool("toyAnim",true);
		GetComponent<Animator>().SetInteger ("toy", toyNo);
		// isCoinsEarned stays true until HideAllToys runs, so repeated calls only refresh the
		// Animator and never restart the timer, the effect or the reward.
		if (!isCoinsEarned) {
			isCoinsEarned = true;
			StartCoroutine (stopToysAnimations ());
			callToyEffect (toyNo, obj);
		}

	}



	public IEnumerator stopToysAnimations ()
	{
		yield return new WaitForSeconds (waitForToyAnimation);
	
		GetComponent<Animator>().SetBool("toyAnim",false);
		GetComponent<Animator>().SetInteger ("toy", 0);

		
		
		if(co != null)
		{
			StopCoroutine(co);
		}



		// Destroying the last recorded iTween component halts any tween still moving the toy. The
		// flags are reset so the next effect starts from its first branch.
		Destroy (itweenOnObj);
		onstart = false;
		onstop = false;
		ProjectManager.isPlaying = false;
		// The reward comes from the purchase detail stored by the most recent onToyClick.
		ProjectManager.coinsController.AddCoins (int.Parse (ProjectManager.storeItemPurchaseDetail.coinsEarned), ProjectManager.storeItemPurchaseDetail.purhcaseType);
		HideAllToys ();
		ProjectManager.parrotScript.onHomeButtonPressed ();



	}

	private void callToyEffect (int toyNo, GameObject toy)
	{
	
	
		// Only toys 6, 7 and 9 move; other numbers get the animation and reward with no effect.
		// The planes are made kinematic so physics does not act against the tween.
		switch (toyNo) {
		

		case 6:
			//car		
			co = CarMove (toy);
			StartCoroutine (co);
			break;
		
		
		case 7:
			toy.GetComponent<Rigidbody2D>().isKinematic = true;
			co = AeroPlane (toy);
			StartCoroutine (co);
			break;
		
		
		case 9:


			toy.GetComponent<Rigidbody2D>().isKinematic = true;
			co = AeroPlane (toy);
			StartCoroutine (co);

			
			break;
		
		}
	}
	
	public IEnumerator CarMove (GameObject Obj)
	{

		// From both flags false, the car goes out to the right and comes back, ending with onstart
		// true, so the next call takes the mirrored branch. While a run is in progress onstop is
		// true, and a call does nothing. A car at x = 0 reaches 10 after one second, then returns
		// to 0.
		if (!onstart && !onstop) {
			onstart = true;
			onstop = true;

			iTween.MoveTo (Obj, iTween.Hash ("x",(Obj.transform.position.x + 10f), "time", 1.0f, "easeType", iTween.EaseType.easeOutBack));
			itweenOnObj = Obj.GetComponent<iTween> ();
			yield return new WaitForSeconds (1.0f);
			Obj.GetComponent<SpriteRenderer> ().flipX = true;
			iTween.MoveTo (Obj, iTween.Hash ("x",(Obj.transform.position.x - 10f), "time", 1.0f, "easeType", iTween.EaseType.easeOutBack));
			itweenOnObj = Obj.GetComponent<iTween> ();
			yield return new WaitForSeconds (1.0f);
			onstop = false;
		} else if (onstart && !onstop) {
			onstart = false;
			onstop = true;
			
		
			iTween.MoveTo (Obj, iTween.Hash ("x",(Obj.transform.position.x - 10f), "time", 1.0f, "easeType", iTween.EaseType.easeOutBack));
			itweenOnObj = Obj.GetComponent<iTween> ();
			yield return new WaitForSeconds (1.0f);
			Obj.GetComponent<SpriteRenderer> ().flipX = false;
			iTween.MoveTo (Obj, iTween.Hash ("x",(Obj.transform.position.x + 10f), "time", 1.0f, "easeType", iTween.EaseType.easeOutBack));
			itweenOnObj = Obj.GetComponent<iTween> ();
			yield return new WaitForSeconds (1.0f);
			onstop = false;	
			
			
		}
	}

	public IEnumerator AeroPlane (GameObject Obj)
	{

	
		// Follows the same flag pattern as CarMove, with 2.5 second legs. The plane climbs 10 up
		// and 10 left, flips, then descends back; the mirrored branch climbs to the right with
		// linear easing.
		if (!onstart && !onstop) {
			onstart = true;
			onstop = true;
			iTween.MoveTo (Obj, iTween.Hash ("x",(Obj.transform.position.x - 10f), "y",Obj.transform.position.y+10f, "time", 2.5f, "easeType", iTween.EaseType.easeInBack));
			itweenOnObj = Obj.GetComponent<iTween> ();
			yield return new WaitForSeconds (2.5f);
			Obj.GetComponent<SpriteRenderer> ().flipX = true;
			iTween.MoveTo (Obj, iTween.Hash ("x",(Obj.transform.position.x + 10f), "y",Obj.transform.position.y-10f,"time", 2.5f, "easeType", iTween.EaseType.easeOutBack));
			itweenOnObj = Obj.GetComponent<iTween> ();
			yield return new WaitForSeconds (2.5f);
			onstop = false;
		} else if (onstart && !onstop) {
			onstart = false;
			onstop = true;
			iTween.MoveTo (Obj, iTween.Hash ("x",(Obj.transform.position.x + 10f), "y",Obj.transform.position.y+10f, "time", 2.5f, "easeType", iTween.EaseType.linear));
			itweenOnObj = Obj.GetComponent<iTween> ();
			yield return new WaitForSeconds (2.5f);
			Obj.GetComponent<SpriteRenderer> ().flipX = false;
			iTween.MoveTo (Obj, iTween.Hash ("x",(Obj.transform.position.x - 10f),"y",Obj.transform.position.y-10f, "time", 2.5f, "easeType", iTween.EaseType.linear));
			itweenOnObj = Obj.GetComponent<iTween> ();
			yield return new WaitForSeconds (2.5f);
			onstop = false;			
		}
	}

	void Update()
	{
		// The flag is a one-shot request and is cleared before acting, so the toys are hidden once
		// per request.
		if(ProjectManager.HideAllToys)
		{
			ProjectManager.HideAllToys=false;
			HideAllToys();
		}
	}
	void Awake()
	{
		// Registers this instance so other scripts can reach it through ProjectManager.toyScene.
		ProjectManager.toyScene=this;
	}

	private void OnApplicationPause(bool isGamePause)
	{
		if (isGamePause) {

			
		} else {
			
			
			
	
		}
	}
	
	
	
	private void OnApplicationQuit() {
		
		
		
	}

}
