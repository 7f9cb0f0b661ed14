/*
 * Shows a pop-up grid of choices for one dress-up category and applies the picked one to a target
 * object on screen. Other code first passes the target to itemPosition, which stores it in the
 * static itemObj, then sets GameManager.Instance.s_DialogObjectName and raises b_IsDialogClicked.
 * Update sees the flag, hides the shared buttons and calls loadDialog, which builds the
 * background, close button and item sprites as children of this object. Tapping an item runs
 * clickOnItem, which stores the choice in GameManager, swaps the target's sprite through
 * addSelectedItem and then removes the grid with destroyChilds. The close button removes the grid
 * without a choice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DressupDialogScene : MonoBehaviour {

	/// <summary>
	/// Sprite collection for the dialog background, close button, item and lock sprites;
	/// addSelectedItem instead looks names up in the target's own collection.
	/// </summary>
	public tk2dSpriteCollectionData collection;
	tk2dSprite bgSprite,crossSprite;
	string gameObjName;
	GameObject dialogBgGO,dialogCrossGO,sparkles,sparklesSound;
	/// <summary>
	/// Sorting order of the item sprites; the background draws at sortOrder-2 and the close button
	/// at sortOrder-1, so items sit on top. Lock overlays use a fixed 51 whatever this is.
	/// </summary>
	public int sortOrder;
	/// <summary>
	/// Grid layout for the current category, set by loadDialog: position of the top-left item and
	/// the gaps added to sprite width and height between cells. startY is lowered row by row during
	/// layout.
	/// </summary>
	float startX, startY, horPad, verPad;
	/// <summary>
	/// Grid size; loadDialog creates rows*cols items numbered 1 to rows*cols.
	/// </summary>
	int  rows, cols;
	/// <summary>
	/// Item sprites in creation order, so index i*cols+j is the cell at row i, column j; emptied by
	/// destroyChilds.
	/// </summary>
	ArrayList ItemList;
	/// <summary>
	/// Counts items created across every loadDialog call on this component, and bounds the grid
	/// index during layout.
	/// </summary>
	int numberofElements;
	bool itemsFinished;
	float xIncrement;
	GameObject mParentGm;
	public static Vector2 itemPos;
	/// <summary>
	/// Target whose sprite a choice replaces; set by itemPosition and read by addSelectedItem,
	/// crossButtonClicked, EnableButtons and startStars, so itemPosition must run before a dialog
	/// is used.
	/// </summary>
	public static GameObject itemObj;
	GameObject buttonClickSoundObject;
	GameObject BtnNext;
	tk2dSprite _SBanadage;
	/// <summary>
	/// Caches the shared button group; in scene 4 it is never looked up, and disAbleBtns and
	/// EnableButtons skip it under the same test.
	/// </summary>
	void Start () {
		if(GameManager.Instance.i_SceneNo != 4)
		GameManager.Instance.buttonsBandage =  GameObject.Find("buttons");
	}
	/// <summary>
	/// Handler for each item's int event; num is the 1-based item number given in loadDialog. Each
	/// of the ten known categories runs the same pair: apply the choice first, while itemObj and
	/// GameManager state are still current, then remove the grid. Any other category name leaves
	/// the dialog open.
	/// </summary>
	void clickOnItem(int num){
		if(GameManager.Instance.s_DialogObjectName.Equals("clothes"))
		{
			addSelectedItem(num);
			destroyChilds();
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("stick"))
		{
			addSelectedItem(num);
			destroyChilds();		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("naclaces"))
		{
			addSelectedItem(num);
			destroyChilds();		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("tiara"))
		{
			addSelectedItem(num);
			destroyChilds();		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("wings"))
		{
			addSelectedItem(num);
			destroyChilds();		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("dress"))
		{
			addSelectedItem(num);
			destroyChilds();		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("socks"))
		{
			addSelectedItem(num);
			destroyChilds();		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("shoes"))
		{
			addSelectedItem(num);
			destroyChilds();		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("chosni"))
		{
			addSelectedItem(num);
			destroyChilds();		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("cap"))
		{
			addSelectedItem(num);
			destroyChilds();		
		}
	}
	/// <summary>
	/// Hides the shared button group while the dialog is open, except in scene 4.
	/// </summary>
	void disAbleBtns()
	{
		if(GameManager.Instance.i_SceneNo != 4)
		GameManager.Instance.buttonsBandage.SetActive(false);
	}
	/// <summary>
	/// Returns the target from the 1.3 scale of itemPosition to the scale its selection uses: 1.5
	/// for clothes, 1 for the other categories.
	/// </summary>
	void crossButtonClicked(){
		// Closes the dialog without a choice by removing every child, which also shows the buttons
		// again.
		destroyChilds();
		EnableButtons();
		float scale = GameManager.Instance.s_DialogObjectName.Equals("clothes") ? 1.5f : 1f;
		iTween.ScaleTo(itemObj, iTween.Hash("x", scale, "y", scale, "time", 0.5f));

	}
	/// <summary>
	/// Polls the shared flag each frame; clearing it before loadDialog means one raise opens
	/// exactly one dialog.
	/// </summary>
	void Update () {
		if(GameManager.Instance.b_IsDialogClicked == true)
		{
			GameManager.Instance.b_IsDialogClicked = false;
			disAbleBtns();
			loadDialog();
		}
	}

	/// <summary>
	/// Applies item pItemNumber of the current category to itemObj by looking up a sprite name
	/// built the same way as the grid's, e.g. clothes item 3 becomes "(3)" and stick item 3
	/// "bandage3". Branches differ in animation and in which GameManager field keeps the number:
	/// stick sets selectedStick, wings selectedwing, dress selecteddress, cap selectedtiara, chosni
	/// selectednacles; the rest keep it only in i_selectedItem.
	/// </summary>
	public void addSelectedItem(int pItemNumber){
		GameManager.Instance.i_selectedItem = pItemNumber;
		Debug.Log("item NUmber"+pItemNumber);
		GameManager.Instance.b_itemSelected = true;
		if(GameManager.Instance.s_DialogObjectName.Equals("clothes"))
		{
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("("+GameManager.Instance.i_selectedItem+")"));
			itemObj.tag = "1";
			iTween.ScaleTo(itemObj, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.5f));
			StartCoroutine(startStars());
			// Tags the objects named clamp1 and clamp2 with "1"; both must exist in the scene or
			// Find returns null.
			GameObject.Find("clamp1").tag = "1";
			GameObject.Find("clamp2").tag = "1";
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("stick"))
		{
			
			itemObj.tag= "1";
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bandage"+GameManager.Instance.i_selectedItem));
			GameManager.Instance.selectedStick = pItemNumber;
			iTween.PunchScale(itemObj, iTween.Hash("x", 1.05f, "y",1.05f, "time", 1f));
			StartCoroutine(startStars());

		}
		if(GameManager.Instance.s_DialogObjectName.Equals("naclaces"))
		{
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("envelop ("+GameManager.Instance.i_selectedItem+")"));
			iTween.ScaleTo(itemObj, iTween.Hash("x", 1f, "y", 1f, "time", 1f));
			// Moves the target to the object named pos while sending cardObj to envelopObj and
			// shrinking it to zero over 0.5 s.
			iTween.MoveTo(itemObj,iTween.Hash("position",GameObject.Find("pos").transform.position,"time",1f));
			iTween.MoveTo(GameObject.Find("cardObj"),iTween.Hash("position",GameObject.Find("envelopObj").transform.position,"time",0.5f));
			iTween.ScaleTo(GameObject.Find("cardObj"), iTween.Hash("x", 0f, "y", 0f, "time", 0.5f));
			StartCoroutine(startStars());

		}
		if(GameManager.Instance.s_DialogObjectName.Equals("tiara"))
		{
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("stamp ("+GameManager.Instance.i_selectedItem+")"));
			iTween.ScaleTo(itemObj, iTween.Hash("x", 1f, "y", 1f, "time", 1f));
			StartCoroutine(startStars());

		}
		if(GameManager.Instance.s_DialogObjectName.Equals("wings"))
		{
			// Wings only swap the sprite, with no scaling or sparkles.
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Wing ("+GameManager.Instance.i_selectedItem+")"));
			GameManager.Instance.selectedwing = pItemNumber;
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("dress"))
		{
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.characterName +"_dress ("+GameManager.Instance.i_selectedItem+")"));
			iTween.ScaleTo(itemObj, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f));
			StartCoroutine(startStars());

			GameManager.Instance.selecteddress = pItemNumber;
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("cap"))
		{
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cap ("+GameManager.Instance.i_selectedItem+")"));
			iTween.ScaleTo(itemObj, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f));
			StartCoroutine(startStars());

			GameManager.Instance.selectedtiara = pItemNumber;
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("socks"))
		{
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.characterName +"_socks ("+GameManager.Instance.i_selectedItem+")"));
			iTween.ScaleTo(itemObj, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f));
			StartCoroutine(startStars());

		}
		if(GameManager.Instance.s_DialogObjectName.Equals("chosni"))
		{
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("pecifire ("+GameManager.Instance.i_selectedItem+")"));
			iTween.ScaleTo(itemObj, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f));
			StartCoroutine(startStars());
			GameManager.Instance.selectednacles=pItemNumber;
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("shoes"))
		{
			itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName(GameManager.Instance.characterName +"_shoes ("+GameManager.Instance.i_selectedItem+")"));
			iTween.ScaleTo(itemObj, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f));
			StartCoroutine(startStars());

		}
		// Every category ends here: the target becomes visible and tagged "1", and one of SPARKLE1
		// to SPARKLE4 plays, since the integer Random.Range excludes its upper bound 5.
		itemObj.GetComponent<Renderer>().enabled = true;
		itemObj.tag = "1";
		GameObject.Find("SPARKLE"+Random.Range(1,5)).GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Builds the dialog for s_DialogObjectName: background and close button, then rows*cols item
	/// buttons, lock overlays for locked items, and finally the grid layout. Every created object
	/// is a child of this object so destroyChilds can remove them together.
	/// </summary>
	public void loadDialog(){
		dialogBgGO = new GameObject("bgDialog");
		dialogCrossGO = new GameObject("crossDialog");
		dialogBgGO.transform.parent = this.gameObject.transform;
		dialogCrossGO.transform.parent =  this.gameObject.transform;

		bgSprite = dialogBgGO.AddComponent<tk2dSprite>();
		crossSprite = dialogCrossGO.AddComponent<tk2dSprite>();
		bgSprite.Collection = collection;
		crossSprite.Collection = collection;

		// This id is replaced by the name lookup two lines below.
		crossSprite.spriteId = 25;
		bgSprite.SetSprite(bgSprite.Collection.GetSpriteIdByName("dlg_Box"));
		crossSprite.SetSprite(crossSprite.Collection.GetSpriteIdByName("cross"));

		Dialogbtn BtnScriptCross = dialogCrossGO.AddComponent<Dialogbtn>();
		BtnScriptCross.TouchDown_Click_Event += crossButtonClicked;

		bgSprite.SortingOrder = sortOrder-2;
		crossSprite.SortingOrder = sortOrder-1;
		// Background sits at the origin and the close button 3.5 units below it.
		bgSprite.gameObject.transform.position = new Vector3(0, 0);
		bgSprite.scale = new Vector2(1f,1f);
		crossSprite.gameObject.transform.position = new Vector3(0,-3.5f);

		if(GameManager.Instance.b_IsDialogClicked)
		{
		}
		// Per-category layout: the prefix used for both item object names and sprite names, the
		// top-left position, the gaps and the grid size. For dress, socks and shoes the prefix
		// starts with characterName, and "boy" gets a wider horizontal gap. A category matching
		// none of these keeps the previous call's values.
		if(GameManager.Instance.s_DialogObjectName.Equals("clothes"))
		{
			gameObjName = "(";
			startX= - 1.670733f;
			startY= 1.333227f;
			horPad= 0.7f;
			verPad=1.4f;
			rows=2;
			cols=3;		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("stick"))
		{
			gameObjName = "bandage";
			startX= - 1.270733f;
			startY= 1.333227f;
			horPad= 0.7f;
			verPad=0.7f;
			rows=3;
			cols=3;		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("naclaces"))
		{
			gameObjName = "envelop (";
			startX= - 1.270733f;
			startY= 1.333227f;
			horPad= 0.7f;
			verPad=0.7f;
			rows=2;
			cols=2;		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("tiara"))
		{
			gameObjName = "stamp (";
			startX= - 1.270733f;
			startY= 1.333227f;
			horPad= 0.7f;
			verPad=0.7f;
			rows=2;
			cols=2;		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("wings"))
		{
			gameObjName = "Wing (";
			startX= - 0.770733f;
			startY= 1.533227f;
			horPad= 1f;
			verPad=1f;
			rows=3;
			cols=2;		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("dress"))
		{
			gameObjName = GameManager.Instance.characterName +"_dress (";
			startX= - 1.270733f;
			startY= 1.333227f;
			if(GameManager.Instance.characterName =="boy")
			{
				horPad = 1.5f;
			}else{
				horPad = 0.7f;
			}
			verPad=0.7f;
			rows=2;
			cols=2;		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("socks"))
		{
			gameObjName = GameManager.Instance.characterName +"_socks (";
			startX= - 1.270733f;
			startY= 1.333227f;
			if(GameManager.Instance.characterName =="boy")
			{
				horPad = 1.3f;
			}else{
				horPad = 0.7f;
			}
			verPad=1.7f;
			rows=2;
			cols=2;		
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("cap"))
		{
			gameObjName = "cap (";
			startX= - 1.270733f;
			startY= 1.333227f;
			horPad= 1.3f;
			verPad=0.7f;
			rows=2;
			cols=2;
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("chosni"))
		{
			gameObjName = "pecifire (";
			startX= - 1.270733f;
			startY= 1.333227f;
			horPad= 1.3f;
			verPad=0.7f;
			rows=2;
			cols=2;
		}
		if(GameManager.Instance.s_DialogObjectName.Equals("shoes"))
		{
			gameObjName = GameManager.Instance.characterName +"_shoes (";
			startX= - 1.270733f;
			startY= 1.333227f;
			if(GameManager.Instance.characterName =="boy")
			{
				horPad = 1.3f;
			}else{
				horPad = 0.7f;
			}
			verPad=1.7f;
			rows=2;
			cols=2;		
		}
		ItemList = new ArrayList();
		// j starts at 1, so for clothes (2 rows by 3 columns) items are named "(1)" to "(6)".
		for(int j = 1 ; j<= rows*cols; j++)
		{
			GameObject itemobj = new GameObject(gameObjName+j+")");        
			itemobj.transform.parent = this.gameObject.transform;
			tk2dSprite itemSprite = itemobj.AddComponent<tk2dSprite>(); 
			Dialogbtn Objscript = itemobj.AddComponent<Dialogbtn>(); 
			// Carries j back to clickOnItem through the int event.
			Objscript.nameOfParent = j;
			Objscript.TouchDown_Click_Event_with_int_params +=  clickOnItem;
			itemSprite.Collection = collection; 
			itemSprite.spriteId = j;
			// Default scale 0.65, kept by clothes and naclaces; the checks below override it with
			// 1 for most categories, 0.2 for wings and 3 for chosni.
			itemSprite.scale       = new Vector2(0.65f,0.65f);
			// Stick sprite names have no parentheses, e.g. "bandage4"; the others close the
			// parenthesis, e.g. "Wing (4)".
			if(GameManager.Instance.s_DialogObjectName.Equals("stick"))
			{
				itemSprite.scale       = new Vector2(1f,1f);
				itemSprite.SetSprite(itemSprite.Collection.GetSpriteIdByName(gameObjName+j));
			}
			else
			itemSprite.SetSprite(itemSprite.Collection.GetSpriteIdByName(gameObjName+j+")"));
			if(GameManager.Instance.s_DialogObjectName.Equals("tiara"))
			{
				itemSprite.scale       = new Vector2(1f,1f);
			}
			if(GameManager.Instance.s_DialogObjectName.Equals("wings"))
			{
				itemSprite.scale       = new Vector2(0.2f,0.2f);
			}
			if(GameManager.Instance.s_DialogObjectName.Equals("dress"))
			{
				itemSprite.scale       = new Vector2(1f,1f);
			}
			if(GameManager.Instance.s_DialogObjectName.Equals("socks"))
			{
				itemSprite.scale       = new Vector2(1f,1f);
			}
			if(GameManager.Instance.s_DialogObjectName.Equals("chosni"))
			{
				itemSprite.scale       = new Vector2(3f,3f);
			}
			if(GameManager.Instance.s_DialogObjectName.Equals("shoes"))
			{
				itemSprite.scale       = new Vector2(1f,1f);
			}
			if(GameManager.Instance.s_DialogObjectName.Equals("cap"))
			{
				itemSprite.scale       = new Vector2(1f,1f);
			}
			itemSprite.SortingOrder = sortOrder;
			ItemList.Add(itemSprite);
            iTween.PunchScale(itemobj, iTween.Hash("x", 1.05f, "y",1.05f, "time", 1f));


			// Lock overlays exist only for clothes, stick, naclaces, wings and tiara; the key
			// embeds the item number, e.g. "CHECK_CLOTH_2_LOCKED", and a missing key counts as
			// unlocked. Setting the lock's world position to the origin puts it on the item, which
			// is still at the origin here, so it follows the item when the layout below moves it.
			if(GameManager.Instance.s_DialogObjectName.Equals("clothes") && PlayerPrefsX.GetBool("CHECK_CLOTH_" + j + "_LOCKED", false) == true)
			{

				GameObject lockobj = new GameObject("lock");        
				lockobj.transform.parent = itemobj.transform;
				tk2dSprite lockSprite = lockobj.AddComponent<tk2dSprite>();
				lockSprite.Collection = collection; 
				lockSprite.SetSprite(lockSprite.Collection.GetSpriteIdByName("lock"));
				lockSprite.transform.position = new Vector3(0, 0 , 0);
				lockSprite.transform.localScale = new Vector3(1, 1 , 0);
				lockSprite.SortingOrder =  51;
			}

			if(GameManager.Instance.s_DialogObjectName.Equals("stick") && PlayerPrefsX.GetBool("CHECK_STICK_" + j + "_LOCKED", false) == true)
			{
				
				GameObject lockobj = new GameObject("lock");        
				lockobj.transform.parent = itemobj.transform;
				tk2dSprite lockSprite = lockobj.AddComponent<tk2dSprite>();
				lockSprite.Collection = collection; 
				lockSprite.SetSprite(lockSprite.Collection.GetSpriteIdByName("lock"));
				lockSprite.transform.position = new Vector3(0, 0 , 0);
				lockSprite.transform.localScale = new Vector3(1, 1 , 0);
				lockSprite.SortingOrder =  51;
			}

			if(GameManager.Instance.s_DialogObjectName.Equals("naclaces") && PlayerPrefsX.GetBool("CHECK_NACLACES_" + j + "_LOCKED", false) == true)
			{
				
				GameObject lockobj = new GameObject("lock");        
				lockobj.transform.parent = itemobj.transform;
				tk2dSprite lockSprite = lockobj.AddComponent<tk2dSprite>();
				lockSprite.Collection = collection; 
				lockSprite.SetSprite(lockSprite.Collection.GetSpriteIdByName("lock"));
				lockSprite.transform.position = new Vector3(0, 0 , 0);
				lockSprite.transform.localScale = new Vector3(1, 1 , 0);
				lockSprite.SortingOrder =  51;
			}

			if(GameManager.Instance.s_DialogObjectName.Equals("wings") && PlayerPrefsX.GetBool("CHECK_WINGS_" + j + "_LOCKED", false) == true)
			{
				
				GameObject lockobj = new GameObject("lock");        
				lockobj.transform.parent = itemobj.transform;
				tk2dSprite lockSprite = lockobj.AddComponent<tk2dSprite>();
				lockSprite.Collection = collection; 
				lockSprite.SetSprite(lockSprite.Collection.GetSpriteIdByName("lock"));
				lockSprite.transform.position = new Vector3(0, 0 , 0);
				lockSprite.transform.localScale = new Vector3(1, 1 , 0);
				lockSprite.SortingOrder =  51;
			}

			if(GameManager.Instance.s_DialogObjectName.Equals("tiara") && PlayerPrefsX.GetBool("CHECK_TIARA_" + j + "_LOCKED", false) == true)
			{
				GameObject lockobj = new GameObject("lock");        
				lockobj.transform.parent = itemobj.transform;
				tk2dSprite lockSprite = lockobj.AddComponent<tk2dSprite>();
				lockSprite.Collection = collection; 
				lockSprite.SetSprite(lockSprite.Collection.GetSpriteIdByName("lock"));
				lockSprite.transform.position = new Vector3(0, 0 , 0);
				lockSprite.transform.localScale = new Vector3(1, 1 , 0);
				lockSprite.SortingOrder =  51;
			}
		    
				numberofElements++;			
			
		}

       

		// Cell size comes from the first item only, so every item is spaced as if it had the first
		// one's bounds; at least one item must exist or this index fails.
		float spriteWidth = ((tk2dSprite) ItemList[0]).GetBounds().size.x;
        float spriteHeight = ((tk2dSprite) ItemList[0]).GetBounds().size.y;
        // Places items row by row. For clothes: row 0 at y 1.333227 with x starting at -1.670733
        // and growing by width+0.7 per column, row 1 at y 1.333227-(height+1.4); row 1, column 2
        // is ItemList[5], item "(6)".
        for(int i =0; i < rows ; i++){
		xIncrement = startX;   
			for (int j =0; j < cols ; j++){
				// Stops at the first index past numberofElements; itemsFinished then ends the
				// outer loop too.
				if(i*cols+j < numberofElements){
					((tk2dSprite)ItemList[i*cols+j]).gameObject.transform.position= new Vector3(xIncrement,startY);
			    	xIncrement += spriteWidth+horPad;
				}else{
					itemsFinished  = true;
					break;
				}
			}
			if(itemsFinished) break;
				startY -= spriteHeight+verPad;
		}
        
		this.gameObject.transform.Translate(new Vector3(0, 0, 0));
		iTween.PunchScale(dialogBgGO, iTween.Hash("x", 1.05f, "y",1.05f, "time", 1f));
	}
	/// <summary>
	/// Removes every child of this object (items, locks, background, close button), then shows the
	/// buttons again. Destroy takes effect at frame end, so children keep their indices while the
	/// loop walks the count taken first.
	/// </summary>
	public void destroyChilds(){

		int children = gameObject.transform.childCount;
		if(children != 0)
		{
			for(int i=0 ; i < children ; i++)
			{
				Object.Destroy(transform.GetChild(i).gameObject);
			}
			//Reset and freeup memory
			if(ItemList != null){
				ItemList.Clear();
			}		
		}
		EnableButtons();
	}
	/// <summary>
	/// Called from outside to choose the target; enlarges it to 1.3 until a choice or the close
	/// button sets its final scale.
	/// </summary>
	public static void itemPosition(GameObject obj)
	{
		itemObj = obj;
		iTween.ScaleTo(itemObj, iTween.Hash("x", 1.3f, "y", 1.3f, "time", 0.05f));
	}
	/// <summary>
	/// Shows the shared buttons again, except in scene 4, and when the target's name contains
	/// "clamp" tags both clamp objects "1". Reads itemObj, so itemPosition must have run first.
	/// </summary>
	void EnableButtons(){
		if(GameManager.Instance.i_SceneNo != 4)
		GameManager.Instance.buttonsBandage.SetActive(true);
		if(itemObj.transform.name.Contains("clamp"))
		{
			GameObject.Find("clamp1").tag = "1";
			GameObject.Find("clamp2").tag = "1";
		}
	}

	void DestroyMainObject()
	{

	}
	/// <summary>
	/// Moves the Sparks particle object to the target and emits for 0.7 s; it is found by name at
	/// each step, so it must exist for the whole time.
	/// </summary>
	IEnumerator startStars(){
        GameObject.Find("Sparks").transform.position=itemObj.transform.position;
        GameObject.Find("Sparks").GetComponent<ParticleEmitter>().emit=true;
        yield return new WaitForSeconds(0.7f);
        GameObject.Find("Sparks").GetComponent<ParticleEmitter>().emit=false;
	}
}
