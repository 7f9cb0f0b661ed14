// The host's part: builds from code the two scenes that the scripts expect (0 loading, 1 home),
// with the objects named and tagged as the scripts find them and the inspector fields set.
// Art is blank: sprites are named placeholders.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The indices are the ones Engine.LoadScene and Application.LoadLevelAsync take, and Main
	/// starts with 0.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene(0, Loading);
		Engine.RegisterScene(1, Home);
	}

	public static void Loading()
	{
		GameObject bar = Obj("bar", null, 0, 0);
		// The bar's fill starts empty, for LoadingScene to raise.
		bar.AddComponent<Image>().fillAmount = 0;
		Obj("loading", null, 0, 0).AddComponent<LoadingScene>().bar = bar;
		Obj("lockInApps", null, 0, 0).AddComponent<LockInApps>();
	}

	/// <summary>
	/// Runs inside Engine.LoadScene with Engine.Loading set. Neither AddComponent nor
	/// SetActive(false) wakes anything here, so the fields can be wired in any order. Awake and
	/// OnEnable run after the build, and only for objects still active.
	/// </summary>
	public static void Home()
	{
		Obj("projectManager", null, 0, 0).AddComponent<ProjectManager>();
		Sounds();
		Obj("cameraPos", null, 0, 20, -10);
		// p1 to p5 sit 5 units apart at y 20: p1 at x 0, p2 at 5 and so on up to p5 at 20. The
		// store items below are placed around these x values.
		for (int i = 1; i <= 5; i++) Obj("p" + i, null, (i - 1) * 5, 20);
		Obj("parrot_pee", null, 0, -21);

		GameObject camera = Obj("Main Camera", null, 0, 0, -10);
		// The MainCamera tag makes this object Camera.main, which HitTest and Click use to map
		// screen points.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// A 20 by 8 box at the camera lets touches anywhere in the view reach
		// BackGroundCameraMove.
		camera.AddComponent<BoxCollider>().size = new Vector3(20, 8, 1);
		BackGroundCameraMove cameraMove = camera.AddComponent<BackGroundCameraMove>();
		cameraMove.L_X_limitPosition = -5;
		cameraMove.R_X_limitPosition = 5;

		GameObject parrot = Sprite("parrot", null, 0, -0.5f, "parrot", 5);
		parrot.AddComponent<BoxCollider>().size = new Vector3(2, 2.5f, 1);
		Animator animator = parrot.AddComponent<Animator>();
		// Setting the "Punch" parameter to true sends onPunchComplete to the parrot's scripts 0.4
		// s later. The lines below pair each other parameter with its message the same way.
		animator.AddEvent("Punch", true, "onPunchComplete", null, 0.4f);
		animator.AddEvent("punchAgain", true, "onPunchCompleteAgain", null, 0.5f);
		animator.AddEvent("eating", true, "onEatingStart", null, 0.5f);
		animator.AddEvent("happy", true, "onHappyAnimation", null, 1f);
		// The two events on "mediation" are chosen by its integer value: 1 sends onHungry and 2
		// sends onPeeDemand.
		animator.AddEvent("mediation", 1, "onHungry", null, 0.5f);
		animator.AddEvent("mediation", 2, "onPeeDemand", null, 0.5f);
		// This event carries its own argument, so onRelaxAnimationStart receives 1.
		animator.AddEvent("relaxing", true, "onRelaxAnimationStart", 1, 0.5f);
		// A null value matches any setting except 0 or false. When an integer is set, that integer
		// becomes the argument: SetInteger("idle", 3) sends onIdleAnimation(3) after 1 s.
		animator.AddEvent("idle", null, "onIdleAnimation", null, 1f);
		animator.AddEvent("toyAnim", true, "onHappy", null, 0.5f);
		ParrotScript parrotScript = parrot.AddComponent<ParrotScript>();
		ParrotAnimationEvents animationEvents = parrot.AddComponent<ParrotAnimationEvents>();
		parrot.AddComponent<Drag>();
		ToyScene toyScene = parrot.AddComponent<ToyScene>();
		toyScene.waitForToyAnimation = 5;

		// Wallet, level and bars
		GameObject coins = Label("coins", null, -1.5f, 3.6f, "");
		GameObject diamonds = Label("diamonds", null, -0.5f, 3.6f, "");
		// The particle object is a child of the coins label, so its position is an offset from the
		// label and it moves with it.
		GameObject coinsParticle = Obj("coinsParticle", coins, -0.93f, -3.05f, 10);
		coinsParticle.SetActive(false);
		CoinsController coinsController = coins.AddComponent<CoinsController>();
		coinsController.mainCoinsCounter = coins;
		coinsController.mainDiamondCounter = diamonds;
		coinsController.coinsParticle = coinsParticle;

		GameObject progressBar = Obj("progressBar", null, 1, 3.6f);
		progressBar.AddComponent<Image>();
		GameObject levelNo = Label("levelNo", null, 0.5f, 3.6f, "");
		// The coconut button targets the parrot and has no parameter. It stays hidden until a
		// script shows it.
		GameObject coconut = Button("coconut", null, 1.9f, 2.9f, parrot, "showWatchVideoDialog", null);
		coconut.SetActive(false);
		LevelProgressController levelProgress = Obj("levelProgress", null, 0, 0).AddComponent<LevelProgressController>();
		levelProgress.progressBar = progressBar;
		levelProgress.LevelNo_txt = levelNo;
		levelProgress.coconut = coconut;

		GameObject notifications = Obj("NotificationManager", null, 0, 0);
		NotificationManager notificationManager = notifications.AddComponent<NotificationManager>();
		notificationManager.notifcationTitle = "Rolo";
		// The first notification has a delay of a day and two texts to choose from; the second has
		// a delay of 6 hours 30 minutes.
		notificationManager.notifications = new List<FireNotifcations> {
			new FireNotifcations { notifcationText = new List<string> { "Rolo misses you", "Come back and play with Rolo" }, day = 1 },
			new FireNotifcations { notifcationText = new List<string> { "Rolo is bored" }, hours = 6, min = 30 } };

		GameObject healthBar = Obj("healthBar", null, 1, -2.6f);
		healthBar.AddComponent<tk2dSlicedSprite>();
		GameObject foodBar = Obj("foodBar", null, -1.8f, -2.6f);
		foodBar.AddComponent<tk2dSlicedSprite>();
		GameObject peeBar = Obj("peeBar", null, -0.9f, -2.6f);
		peeBar.AddComponent<tk2dSlicedSprite>();
		HealthController health = healthBar.AddComponent<HealthController>();
		health.peeBar = peeBar;
		health.foodBar = foodBar;
		health.HealthBar = healthBar;
		health.healthPercentageText = Label("healthTxt", null, 1, -2.9f, "100%");
		// The food and pee bars get identical timers. The flag set on each result tells the two
		// apart, and the message name says which end the parrot is told of.
		Meter(foodBar, "foodTxt", parrot, "onFoodStaminaEnd", healthBar).food = true;
		Meter(peeBar, "peeTxt", parrot, "onPeeStaminaEnd", healthBar).pee = true;
		animationEvents.foodBar = foodBar;
		animationEvents.peebar = peeBar;
		Obj("relationBar", null, 0, 3.2f).AddComponent<RelationBarController>();

		// Home menu: eventHandler numbers as the buttons send them
		parrotScript.parrot = parrot;
		parrotScript.parrotCamera = camera;
		parrotScript.coinsLbl = coins;
		parrotScript.diamonLbl = diamonds;
		parrotScript.levelLbl = levelNo;
		parrotScript.coconut = coconut;
		// Clip length is samples divided by frequency: 441000/44100 gives 10 s and 661500/44100
		// gives 15 s.
		parrotScript.amb1 = AudioClip.Create("ambience1", 441000, 1, 44100, false);
		parrotScript.amb2 = AudioClip.Create("ambience2", 661500, 1, 44100, false);
		parrotScript.upperPanel = Obj("upperPanel", null, 0, 3.6f);
		parrotScript.lowerPanel = Obj("lowerPanel", null, 0, -3.6f);
		parrotScript.UICamera = Obj("UICamera", null, 0, 0, -10);
		parrotScript.foodTray = Sprite("foodTray", null, 0, -1.8f, "foodTray", 1);
		// Every home-menu button sends eventHandler to the parrot with its own number, 1 to 10.
		// Adding a button means picking a number not used here.
		parrotScript.morefun = Button("moreFunBtn", null, -2, 2.9f, parrot, "eventHandler", 1);
		parrotScript.home = Button("homeBtn", null, -2, 3.2f, parrot, "eventHandler", 2);
		parrotScript.home.SetActive(false);
		parrotScript.coinsPurchase = Button("coinsBtn", null, -1, 3.2f, parrot, "eventHandler", 3);
		parrotScript.food = Button("foodBtn", null, -1.8f, -3.4f, parrot, "eventHandler", 4);
		parrotScript.pee = Button("peeBtn", null, -0.9f, -3.4f, parrot, "eventHandler", 5);
		// This background sits at the pee button's position with sorting order 0. The pee button
		// has order 10, so HitTest gives touches there to the button.
		parrotScript.peeBgBtn = Sprite("peeBgBtn", null, -0.9f, -3.4f, "peeBg", 0);
		parrotScript.fun = Button("funBtn", null, 0, -3.4f, parrot, "eventHandler", 6);
		// The health icon is a plain sprite with no collider or button, so it only displays.
		parrotScript.health = Sprite("healthBtn", null, 0.9f, -3.4f, "health", 10);
		parrotScript.sliderBtn = Button("sliderBtn", null, 1.9f, -3.4f, parrot, "eventHandler", 7);
		parrotScript.SliderMenu = Obj("sliderMenu", null, 1.9f, -1.5f);
		Button("rateUsBtn", parrotScript.SliderMenu, 0, 0.6f, parrot, "eventHandler", 8);
		Button("muteBtn", parrotScript.SliderMenu, 0, 0, parrot, "eventHandler", 9);
		Button("sliderCloseBtn", parrotScript.SliderMenu, 0, -0.6f, parrot, "eventHandler", 10);
		parrotScript.SliderMenu.SetActive(false);
		// The dialog's z of -2 puts it in front of the home objects at z 0. HitTest prefers the
		// lower z when sorting orders tie.
		parrotScript.watchVideoDialog = Obj("watchVideoDialog", null, 0, 1, -2);
		Button("watchBtn", parrotScript.watchVideoDialog, 0, 0, parrot, "onWatchVideo", null);
		parrotScript.watchVideoDialog.SetActive(false);

		GameObject coinsUI = Obj("coinsUI", null, 0, 0, -3);
		PurchaseController purchase = coinsUI.AddComponent<PurchaseController>();
		// The six packs form a 3 by 2 grid, with the pack number as the parameter. For pack 5,
		// (5-1)%3 is 1, so x is -1.5+1.5 = 0, and 5 > 3 puts it on the lower row at y -0.5.
		for (int i = 1; i <= 6; i++) Button("pack" + i, coinsUI, -1.5f + (i - 1) % 3 * 1.5f, i <= 3 ? 1 : -0.5f, coinsUI, "purhcaseConsAndGems", i);
		Button("coinsUIClose", coinsUI, 2, 3, coinsUI, "closeCoinsUI", 1);
		coinsUI.SetActive(false);
		parrotScript.coinsUI = coinsUI;

		// Store: food pages p1-p3, toy pages p4-p5
		GameObject storeScene = Obj("storeScene", null, 0, 20);
		StoreScene store = storeScene.AddComponent<StoreScene>();
		store.storeSceneObject = storeScene;
		store.cameraObj = Obj("storeCamera", null, 0, 20, -9);
		store.collider = Obj("storeCollider", storeScene, 0, 0);
		store.collider.AddComponent<BoxCollider>().size = new Vector3(30, 8, 1);
		store.coinsLbl = Label("storeCoins", storeScene, -1.5f, 3.6f, "");
		store.fwd = Button("fwdBtn", storeScene, 2, 0, storeScene, "navigateCamera", null);
		// The forward and back buttons send the same message to the same target and differ only in
		// name, position and this tag.
		store.fwd.tag = "1";
		store.bkwd = Button("bkwdBtn", storeScene, -2, 0, storeScene, "navigateCamera", null);
		store.bkwd.tag = "-1";
		Button("storeCloseBtn", storeScene, 2, 3.5f, storeScene, "onHomeButtonPressed", null);
		// The price-tag and lock templates sit under an inactive parent. They are never woken
		// themselves, and the copies Instantiate makes of them are the ones that run.
		GameObject prefabs = Obj("prefabs", null, 0, 0);
		store.pricetagPrefabCoins = Tag("pricetagCoins", prefabs);
		store.pricetagPrefabDiamonds = Tag("pricetagDiamonds", prefabs);
		store.lockLable = Tag("lockLabel", prefabs);
		prefabs.SetActive(false);

		GameObject eatingScene = Obj("eatingScene", null, 0, 20);
		EatingScene eating = eatingScene.AddComponent<EatingScene>();
		string[] fruits = { "apple", "banana", "grapes", "orange", "strawberry", "watermelon" };
		// Each price string holds price, purchase type, level, coins earned and food meter, in the
		// order StoreItem splits them.
		string[] foodPrices = { "10,coins,1,0,20", "20,coins,1,0,30", "30,coins,2,0,40", "5,diamonds,1,0,50", "40,coins,3,0,60", "10,diamonds,5,0,100" };
		Color[] colors = { new Color(1, 0, 0), new Color(1, 1, 0), new Color(0.5f, 0, 0.5f), new Color(1, 0.5f, 0), new Color(1, 0, 0.3f), new Color(0, 0.8f, 0.2f) };
		eating.colorManager = new ColorManager[fruits.Length];
		for (int i = 0; i < fruits.Length; i++)
		{
			// Two fruits go to each food page, one unit either side of it. apple is at -1 and
			// banana at 1 (p1 at 0), grapes at 4 and orange at 6 (p2 at 5), strawberry at 9 and
			// watermelon at 11 (p3 at 10).
			StoreItem(fruits[i], storeScene, (i / 2) * 5 + (i % 2 == 0 ? -1 : 1), foodPrices[i], eatingScene, "onFoodClick");
			// Enum.Parse needs each fruit name to match a FruitName member exactly, or the scene
			// build throws.
			eating.colorManager[i] = new ColorManager { fruitName = (FruitName)System.Enum.Parse(typeof(FruitName), fruits[i]), fruitColor = colors[i] };
		}
		string[] toys = { "toy1", "toy2", "toy6", "toy7", "toy9" };
		string[] toyPrices = { "50,coins,1,20,0", "60,coins,1,25,0", "80,coins,2,30,0", "5,diamonds,3,2,0", "100,coins,4,40,0" };
		for (int i = 0; i < toys.Length; i++)
			StoreItem(toys[i], storeScene, 15 + (i / 3) * 5 + (i % 3 - 1) * 1.5f, toyPrices[i], parrot, "onToyClick");
		storeScene.SetActive(false);

		eating.Storescene = storeScene;
		eating.eatingScene = eatingScene;
		eating.parrot = parrot;
		eating.plusBtn = Button("plusBtn", eatingScene, 0, -2, eatingScene, "onPlusBtn", null);
		eating.foodItem = Button("foodItem", eatingScene, 0, -2, eatingScene, "onItemPressed", null);
		// The particle object is a child of the food item, so it shows and hides with it.
		Obj("foodParticles", eating.foodItem, 0, 0).AddComponent<ParticleSystem>();
		eating.foodItem.SetActive(false);
		eatingScene.SetActive(false);
		parrotScript.eatingScene = eatingScene;
		parrotScript.storeScene = storeScene;
		toyScene.storeScene = storeScene;

		// The pee scene sits 20 units below the home view, opposite the store and eating pages at
		// y 20.
		GameObject peeScene = Obj("peeScene", null, 0, -20);
		PeeScene pee = peeScene.AddComponent<PeeScene>();
		pee.parrot = parrot;
		pee.door = Obj("door", peeScene, 0, 0);
		pee.door.AddComponent<tk2dSpriteAnimator>();
		pee.door.SetActive(false);
		peeScene.SetActive(false);
		parrotScript.peeScene = peeScene;

		// Toys, shown one at a time by ToyScene
		GameObject toysHolder = Obj("Toys", null, 0, 20);
		// Each toy below is a child of this holder and starts inactive.
		toyScene.Toys = toysHolder;
		string[] toySprites = { "ball1", "Toy2", "Toy6", "Toy7", "Toy9" };
		for (int i = 0; i < toySprites.Length; i++)
		{
			// The object names come from the store's toy ids: "toy1" loses its first three letters
			// and becomes "Toy1". The sprite names come from a separate list, whose first entry is
			// "ball1".
			GameObject toy = Sprite("Toy" + toys[i].Substring(3), toysHolder, 0, 0, toySprites[i], 6);
			toy.AddComponent<Rigidbody2D>();
			toy.AddComponent<AudioSource>();
			// Both clips last 22050/44100 = 0.5 s.
			toy.AddComponent<Ball>().soundClips = new[] { AudioClip.Create("kick", 22050, 1, 44100, false), AudioClip.Create("bounce", 22050, 1, 44100, false) };
			Drag2d drag = toy.AddComponent<Drag2d>();
			drag.speed = 10;
			drag.deceleration = 5;
			drag.dummLensPos = new Vector2(-1, -2);
			toy.SetActive(false);
		}
		// The two rackets are thin 0.2 by 1.5 boxes at x -2.3 and 2.3 on the store's level.
		// Rigidbody2D reports a collision when another enabled 2D collider overlaps them.
		Obj("RacketLeft", null, -2.3f, 18, 0).AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 1.5f);
		Obj("RacketRight", null, 2.3f, 18, 0).AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 1.5f);

		// Dialogs
		GameObject exitDialog = Obj("exitDialog", null, 0, 0, -4);
		ExitDialog exit = exitDialog.AddComponent<ExitDialog>();
		// The RATEUS_URL setting replaces the fallback address.
		exit.RateUsURL = System.Environment.GetEnvironmentVariable("RATEUS_URL") ?? "https://example.invalid/rate-us";
		exit.disableBtns = new[] { parrotScript.food, parrotScript.pee, parrotScript.fun };
		Button("No", exitDialog, -1, -1, exitDialog, "No", null);
		Button("Yes", exitDialog, 0, -1, exitDialog, "Yes", null);
		Button("RateUs", exitDialog, 1, -1, exitDialog, "RateUs", null);
		exitDialog.SetActive(false);

		Obj("buttons", null, 0, -3.4f);
		GameObject clamp1 = Obj("clamp1", null, -1, 1);
		// The renderer is disabled, so Show reports this clamp as hidden. HitTest reads only the
		// sorting order, not whether the renderer is enabled.
		clamp1.AddComponent<tk2dSprite>().Collection = Collection();
		clamp1.AddComponent<SpriteRenderer>().enabled = false;
		Obj("clamp2", null, 1, 1).AddComponent<tk2dSprite>().Collection = Collection();
		Obj("pos", null, 0, 1);
		Obj("cardObj", null, 0, -1);
		Obj("envelopObj", null, 0, 1);
		Obj("Sparks", null, 0, 0).AddComponent<ParticleEmitter>();
		// The dialog sits at z -5, in front of the other dialogs, and draws with sort order 40.
		DressupDialogScene dressup = Obj("dressupDialog", null, 0, 0, -5).AddComponent<DressupDialogScene>();
		dressup.collection = Collection();
		dressup.sortOrder = 40;

		Effects();
	}

	/// <summary>Objects carrying the effects and the drag scripts, kept under "effects" (inactive until opened).</summary>
	static void Effects()
	{
		GameObject effects = Obj("effects", null, 0, 2);
		Effect<ButtonEffect>("buttonEffect", effects).delay = 0.5f;
		FadeIn fadeIn = Effect<FadeIn>("fadeIn", effects);
		fadeIn.time = 1; fadeIn.alphaVal = 1;
		FadeOut fadeOut = Effect<FadeOut>("fadeOut", effects);
		fadeOut.time = 1; fadeOut.alphaVal = 1;
		// Fade-out starts fully transparent, with alpha 0.
		fadeOut.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		FadeInPulse pulse = Effect<FadeInPulse>("fadeInPulse", effects);
		pulse.time = 3; pulse.fadeUpto = 0.2f;
		EYEBLINK blink = Effect<EYEBLINK>("eyeBlink", effects);
		blink.timeMin = 1; blink.timeMax = 2;
		Effect<EYEBLINK1>("eyeBlink1", effects).time = 1;
		// The field is set through reflection, which also reaches a non-public field. GetField
		// gives null for an unknown name, and SetValue on it throws.
		Set(Effect<Rotation>("rotation", effects), "direction", Direction.Front);
		TitleEffect title = Effect<TitleEffect>("title", effects);
		title.MOveTo = new Vector2(0, 2); title.time = 1; title.rotation = 10; title.rotation_speed = 5;
		ZoomInOut zoom = Effect<ZoomInOut>("zoom", effects);
		zoom.x = 1.2f; zoom.y = 1.2f; zoom.time = 1;
		dropFallingEffect drop = Effect<dropFallingEffect>("drop", effects);
		drop.initialy = 5; drop.time = 1;
		Effect<footballEffect>("football", effects);
		Effect<insectsMovement>("insect", effects);
		moveIndication move = Effect<moveIndication>("moveIndication", effects);
		move.x = 1; move.time = 1; move.easeType = iTween.EaseType.linear; move.loopType = iTween.LoopType.pingPong;
		Effect<punchScaleEffect>("punchScale", effects);
		DragBehaviour drag = Effect<DragBehaviour>("dragBox", effects);
		drag.transform.localPosition = new Vector3(1.5f, 0, 0);
		drag.GetComponent<SpriteRenderer>().sortingOrder = 3;
		// With the constraint on, dragging keeps the box between x 0.8 and 2.2 and y 1.5 and 2.5.
		// While dragged it shows the "box_drag" sprite.
		drag.IsConstrained = true; drag.LowerLimitX = 0.8f; drag.UpperLimitX = 2.2f; drag.LowerLimitY = 1.5f; drag.UpperLimitY = 2.5f;
		drag.IsChangeSprite = true; drag.DragSpriteName = "box_drag";
		Effect<Drag2>("drag2Box", effects).transform.localPosition = new Vector3(-1.5f, 0, 0);
		effects.SetActive(false);
	}

	/// <summary>
	/// The object name doubles as the sprite name, so every name passed here has to be in the list
	/// Collection builds.
	/// </summary>
	static T Effect<T>(string name, GameObject parent) where T : Component
	{
		GameObject go = Sprite(name, parent, 0, 0, name, 2);
		tk2dSprite sprite = go.AddComponent<tk2dSprite>();
		sprite.Collection = Collection();
		sprite.SetSprite(name);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Each sound is a child object of "sounds" with its own AudioSource. A script can reach it by
	/// a path such as "sounds/happy", since Find matches the parent name too.
	/// </summary>
	static void Sounds()
	{
		string[] names = { "ambience1", "ambience2", "coinsAdd", "gemsAdd", "happy", "hungry", "hit1", "hit2", "hit3", "slap", "eating", "peeDemand1", "peeDemand2",
			"relax", "win", "excited1", "excited2", "pee", "afterpee", "idle1", "idle2", "idle3", "doorOpen", "doorClose", "SPARKLE1", "SPARKLE2", "SPARKLE3", "SPARKLE4" };
		GameObject sounds = Obj("sounds", null, 0, 0);
		foreach (string name in names) Obj(name, sounds, 0, 0).AddComponent<AudioSource>();
	}

	/// <summary>
	/// The meter text is placed under the bar at the bar's own x. Both meters share the same
	/// totals, and the health bar's object is set as their healthController.
	/// </summary>
	static TimerScript Meter(GameObject bar, string textName, GameObject parrot, string message, GameObject healthBar)
	{
		TimerScript timer = bar.AddComponent<TimerScript>();
		timer.text = Label(textName, null, bar.transform.position.x, -2.9f, "100%");
		timer.targetObject = parrot;
		timer.messageName = message;
		timer.totaltime = 200;
		timer.MinBarLevel = 20;
		timer.PostMinBarLevelTime = 30;
		timer.healthController = healthBar;
		return timer;
	}

	/// <summary>
	/// The detail string must hold at least five comma-separated fields, or the split values index
	/// past the end. Every item gets the "storeItems" tag and a sprite named after it.
	/// </summary>
	static void StoreItem(string sprite, GameObject store, float x, string detail, GameObject target, string message)
	{
		GameObject item = Button(sprite + "Item", store, x, 0, target, message, null);
		item.tag = "storeItems";
		item.GetComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
		string[] values = detail.Split(',');
		StoreItemPricePurchaseType price = item.AddComponent<StoreItemPricePurchaseType>();
		price.storeItemPrice = values[0];
		price.purhcaseType = values[1];
		price.pruchaseLevel = values[2];
		price.coinsEarned = values[3];
		price.foodMeter = values[4];
	}

	/// <summary>
	/// Each template carries one label child named after it plus "Text".
	/// </summary>
	static GameObject Tag(string name, GameObject parent)
	{
		GameObject tag = Obj(name, parent, 0, 0);
		Label(name + "Text", tag, 0, 0, "");
		return tag;
	}

	/// <summary>
	/// Each call builds a new collection of 22 fixed names, 81 numbered names and 9 bandages, 112
	/// in all. The numbered names pair each prefix with 1 to 9 and a closing parenthesis: "envelop
	/// (" and 1 give "envelop (1)", and the bare "(" gives "(1)".
	/// </summary>
	static tk2dSpriteCollectionData Collection()
	{
		var names = new List<string> { "dlg_Box", "cross", "lock", "box", "box_drag", "GP_SCISSOR_BAR", "buttonEffect", "fadeIn", "fadeOut", "fadeInPulse", "eyeBlink", "eyeBlink1", "rotation", "title", "zoom", "drop", "football", "insect", "moveIndication", "punchScale", "dragBox", "drag2Box" };
		for (int i = 1; i <= 9; i++)
			foreach (string prefix in new[] { "(", "envelop (", "stamp (", "Wing (", "cap (", "pecifire (", "girl_dress (", "girl_socks (", "girl_shoes (" }) names.Add(prefix + i + ")");
		for (int i = 1; i <= 9; i++) names.Add("bandage" + i);
		return new tk2dSpriteCollectionData(names.ToArray());
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are taken as offsets from the parent. z
	/// defaults to 0.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The sprite is a bare placeholder that carries only its name.
	/// </summary>
	static GameObject Sprite(string name, GameObject parent, float x, float y, string sprite, int order)
	{
		GameObject go = Obj(name, parent, x, y);
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		renderer.sprite = new Sprite { name = sprite };
		renderer.sortingOrder = order;
		return go;
	}

	static GameObject Label(string name, GameObject parent, float x, float y, string text)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, GameObject target, string message, object parameter)
	{
		// Every button draws at sorting order 10 with a 0.5 by 0.5 box, so it wins HitTest over
		// the lower-order sprites beneath it.
		GameObject go = Sprite(name, parent, x, y, name, 10);
		go.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		button.parameter = parameter;
		return go;
	}

	static void Set(object target, string field, object value)
	{
		// Public and non-public instance fields are both searched.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}
}
