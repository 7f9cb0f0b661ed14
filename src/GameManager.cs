/*
 * Holds state shared between scenes and scripts in one lazily created instance: dialog requests,
 * selections, character and scene numbers, plus helpers for stepwise sprite fades and stored
 * flags. It is a plain class rather than a component, so its state lives in the static field and
 * survives scene loads.
 */
using UnityEngine;

public class GameManager  {


	static GameManager instance;
	/// <summary>
	/// Creates the instance on first access; the private constructor leaves this as the only way to
	/// get one.
	/// </summary>
	public static GameManager Instance {
		get {
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}

	private GameManager()
	{
	}

	private GameObject gameSound;

	public bool restoreButtonClicked;
	public bool FirstTimeInitialization;

	public bool firtsTimeClick;

	//CUSTOMIZE
	public GameObject characterObject;
	
	/// <summary>
	/// Dressup dialog category; DressupDialogScene compares it against fixed names such as
	/// "clothes" and "stick" to choose layout and sprite names.
	/// </summary>
	public string s_DialogObjectName;
	
	public bool b_isStickerSelected;
	public GameObject buttonsStickers;
	public int i_SelectedSticker;
	
	public GameObject buttonsDressup;
	
	public bool b_isBandageSelected;
	/// <summary>
	/// Button group hidden while a dressup dialog is open; not looked up in scene 4.
	/// </summary>
	public GameObject buttonsBandage;
	public int i_SelectedBandage;
	
	public bool b_isDressSelected;
	public bool eat;
	
	public int i_SelectedMask = 1;
	public int i_Selectedbandage=1;
	public int i_SelectedCloth = 1;
	public int selectedtiara=1;
	public int selecteddress =1;
	public int selectednacles =1;
	
	/// <summary>
	/// Scene number; 4 makes the dressup dialog leave buttonsBandage alone.
	/// </summary>
	public int i_SceneNo =1;
	public int characterNo = 1;

	/// <summary>
	/// Prefix of dress, socks and shoes sprite names, e.g. "girl_dress (2)"; "boy" widens those
	/// dialogs' gaps.
	/// </summary>
	public string characterName = "girl";

	public string SelectColor=string.Empty;
	public int falvorSelected=1;
	public int moldSelected=1;
	public int stickSelected=1;
	public int selectedTopping=1;
	
	public int i_selectedItem;
	public int selectedStick = 0;
	public int selectedwing =0;

	public bool b_itemSelected = false;
	public bool isAdsOnScreen1 = false;
	public bool isAdsOnScreen2 = false;
	public bool adsChk = false;
	public bool adsChk2 = false;
	public bool isStickerDialogClicked = false;
	public bool onceLaterPressed = false;
	public bool isDialogVisible;
	public bool bonePlaceDone = false;

	public int selectedFun=0;
	public int selectedCandies =0;
	public int selectedAddon =0;
	public int selectedWallpapper = 0;
	/// <summary>
	/// Resets five selections to 0, while the initializers start selectedtiara, selecteddress and
	/// selectednacles at 1.
	/// </summary>
	public void loaddefaults()
	{
		selectedStick = 0;
		selectedwing =0;
		selectedtiara=0;
		selecteddress =0;
		selectednacles =0;
	}
	public int blush;	
	public int liner;
	public int mascara;
	public int lipstick;
	public int hairs;
	public int eyeShade;
	public int lens;
	
	public bool dusterDone;
	public bool brushDone;
	public bool spoungeDone;
	
	public bool touchDown = false;
	public bool handBrushDone= false;
	public bool isIceToApply = false;
	
	public bool isPatch3=false;
	public bool isPatch2=false;
	public bool isPatch1=false;
	public bool istouchUp=false;
	public int selectedFlavour=0;
	
	public int juiceSelected=2;	
	
	public bool tableSceneCleared=false;
	
	
	/// <summary>
	/// Stores false under the level-lock key through PlayerPrefsX.
	/// </summary>
	public static void unlock2ndLevel()
	{
		PlayerPrefsX.SetBool("seconed_level_lock",false);
	}
	
	public static void removeads(){
		
		
		PlayerPrefsX.SetBool("removeads",false);
	}
	
	/// <summary>
	/// One cross-fade step, called repeatedly until it returns true: once currentObj's alpha is 0
	/// or less it returns true, otherwise it lowers that alpha by opacity and raises nextObject's
	/// by the same amount. Opacity 0.1 from alpha 1 needs about ten calls. Both colors are reset to
	/// white, keeping only alpha.
	/// </summary>
	public bool FadeInOut(GameObject currentObj,GameObject nextObject, float opacity)
	{
		if(currentObj.GetComponent<tk2dSprite>().color.a <= 0)
			return true;
		currentObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,currentObj.GetComponent<tk2dSprite>().color.a - opacity);
		nextObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,nextObject.GetComponent<tk2dSprite>().color.a + opacity);
		return false;
	}
	/// <summary>
	/// The same step for a single object fading out.
	/// </summary>
	public bool FadeIn(GameObject currentObj, float opacity){
		if(currentObj.GetComponent<tk2dSprite>().color.a <= 0)
			return true;
		currentObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,currentObj.GetComponent<tk2dSprite>().color.a - opacity);
		return false;
	}
	
	
	/// <summary>
	/// Raised elsewhere to request a dressup dialog; DressupDialogScene.Update clears it and opens
	/// one.
	/// </summary>
	public bool b_IsDialogClicked;
	
	public AndroidJavaClass adTest;
	public AndroidJavaObject _adTestObj;
	public AndroidJavaObject obj;
	/// <summary>
	/// Loads a Java class, calls its static instance method and reads its static _instance field;
	/// AndroidJavaClass works only in an Android player.
	/// </summary>
	public void loadAndroidNative()
	{
		Debug.Log("LOAD ECLIPSE JAR FILE");
		
		adTest = new AndroidJavaClass("com.plum.androidlib.AdsClass");
		
		_adTestObj = adTest.CallStatic<AndroidJavaObject>("instance");		
		
		obj = adTest.GetStatic<AndroidJavaObject>("_instance");
		
	}
}
