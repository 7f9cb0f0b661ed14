using UnityEngine;

public class StoreItemPricePurchaseType : MonoBehaviour 
{
	/// <summary>
	/// All values are held as strings; callers must parse them into numbers themselves.
	/// </summary>
	public string storeItemPrice;
	public string purhcaseType;
	public string pruchaseLevel;
	public string coinsEarned;
	public string foodMeter;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
