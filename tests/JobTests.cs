// One test a job of shared/JOBS.md, driven through the start's scenes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class JobTests
{
	[Fact]
	public void LoadingScreenFillsBarThenLoadsHome()
	{
		// Boot without Home's 5.2-second run, so the loading scene is watched from its first
		// frame.
		Boot(true);
		Engine.Run(1);
		// One second into loading the bar is about a tenth full. After 4.5 seconds it is full, yet
		// the home scene with its parrot appears only 0.7 s later, which is why Home runs 5.2
		// seconds.
		Assert.InRange(Script<Image>("bar").fillAmount, 0.08f, 0.12f);
		Engine.Run(3.5f);
		Assert.Equal(1f, Script<Image>("bar").fillAmount);
		Assert.Null(Find("parrot"));
		Engine.Run(0.7f);
		Assert.NotNull(Find("parrot"));
	}

	[Fact]
	public void FirstLaunchSeedsWalletAndLaterStartsKeepIt()
	{
		Home();
		// A fresh prefs file gets 200 coins, 10 diamonds, level 1 and zero progress. Home(false)
		// keeps the file, so the 50 written by hand is shown and not reseeded.
		Assert.Equal(new[] { 200, 10, 1, 0 }, new[] { "coins", "diamonds", "levelno", "progressval" }.Select(k => PlayerPrefs.GetInt(k)));
		PlayerPrefs.SetInt("coins", 50);
		Home(false);
		Assert.Equal("50", Text("coins"));
		Assert.Equal(50, Coins);
	}

	[Fact]
	public void WalletAddsRemovesAndRefusesWhatIsNotHeld()
	{
		Home();
		CoinsController wallet = ProjectManager.coinsController;
		// 200 plus 30 gives the 230 shown; the coin particle is on at once and off again within
		// 1.2 seconds.
		wallet.AddCoins(30, "coin");
		Assert.Equal("230", Text("coins"));
		Assert.True(Printed("[sound] coinsAdd"));
		Assert.True(Find("coinsParticle").activeSelf);
		Engine.Run(1.2f);
		Assert.False(Find("coinsParticle").activeSelf);
		// Diamonds go 10 + 5 − 2 = 13. So both "diamond" and "diamonds" reach the diamond wallet;
		// either one ignored would leave 8 or 15.
		wallet.AddCoins(5, "diamond");
		wallet.RemoveCoins(2, "diamonds");
		Assert.Equal("13", Text("diamonds"));
		// 230 − 220 leaves 10 coins, under the banana's price of 20 seen in the bought-food test.
		// The purchase is refused: coins stay 10 and no food item is shown.
		wallet.RemoveCoins(220, "coin");
		Click("foodBtn"); Click("plusBtn"); Click("bananaItem");
		Assert.Equal(10, Coins);
		Assert.False(Find("foodItem").activeSelf);
	}

	[Fact]
	public void FullProgressBarLevelsUpWithRewardAndIsSavedOnPause()
	{
		Home();
		LevelProgressController level = ProjectManager.levelProgressController;
		// 30 progress fills the bar to about 0.31 within a second. 80 more passes a full bar, so
		// the level becomes 2, the bar empties, level 1's reward of 20 coins and one diamond is
		// paid, and an interstitial is printed.
		level.UpdateLevelProgress(30);
		Engine.Run(1);
		Assert.InRange(Script<Image>("progressBar").fillAmount, 0.29f, 0.33f);
		level.UpdateLevelProgress(80);
		Engine.Run(2);
		Assert.Equal("2", Text("levelNo"));
		Assert.Equal(0f, Script<Image>("progressBar").fillAmount);
		Assert.Equal(220, Coins);
		Assert.Equal(11, PlayerPrefs.GetInt("diamonds"));
		Assert.True(Printed("[ad] interstitial 2"));
		// Pausing writes the level to prefs and resuming reads it back. So a 7 written in between
		// shows as the level and gives level 7's stamina of 60.
		Engine.Pause(true);
		Assert.Equal(2, PlayerPrefs.GetInt("levelno"));
		PlayerPrefs.SetInt("levelno", 7);
		Engine.Pause(false);
		Assert.Equal("7", Text("levelNo"));
		Assert.Equal(60, level.getStaminaValue());
	}

	[Fact]
	public void MetersTickAndCatchUpAfterBackgroundAndQuit()
	{
		Home();
		// After 60 seconds the food text reads 99%. With the timer stopped, a further minute
		// leaves the bar at 99.5, so the meter loses about half a point a minute.
		Engine.Run(60);
		Assert.Equal("99%", Text("foodTxt"));
		Script<TimerScript>("foodBar").stopTimer();
		Engine.Run(60);
		Assert.Equal(99.5f, Meter("foodBar"));
		// With food at 80, pausing schedules the hunger notice 7200 seconds ahead.
		SetMeter("foodBar", 80);
		Engine.Pause(true);
		Assert.Contains("Rolo: Your Rolo is Hungry Feed Him Now in 7200 s", AndroidNotificationManager.instance.Scheduled);
		// The reward-time key set 1790 seconds back stands for time away. On resume food falls
		// from 80 to 65, about the half point a minute measured above, and the scheduled notices
		// are cleared.
		PlayerPrefs.SetString("NEXT_DAILY_REWARD_TIME", DateTime.Now.AddSeconds(-1790).ToBinary().ToString());
		Engine.Pause(false);
		Assert.Equal(65, Meter("foodBar"));
		Assert.Equal("65%", Text("foodTxt"));
		Assert.Empty(AndroidNotificationManager.instance.Scheduled);
		// The same catch-up holds across a quit and a restart that keeps the prefs file: 50 falls
		// to 35, and the low meter sets the parrot's mediation to 1.
		SetMeter("foodBar", 50);
		Application.Quit();
		PlayerPrefs.SetString("NEXT_DAILY_REWARD_TIME", DateTime.Now.AddSeconds(-1790).ToBinary().ToString());
		Home(false);
		Assert.Equal(35, Meter("foodBar"));
		Assert.True(Printed("[anim] parrot mediation=1"));
	}

	[Fact]
	public void HealthIsMeanOfMetersAndPaysOncePerReturn()
	{
		Home();
		HealthController health = Script<HealthController>("healthBar");
		SetMeter("peeBar", 60); SetMeter("foodBar", 40);
		// Health is the mean of pee 60 and food 40, which is 50. With false no coins are paid;
		// with true the 50-coin bonus is paid once over two calls.
		health.updateHealthBarStatus(false);
		Assert.Equal(50, Meter("healthBar"));
		Assert.Equal("50%", Text("healthTxt"));
		Assert.Equal(200, Coins);
		health.updateHealthBarStatus(true);
		health.updateHealthBarStatus(true);
		Assert.Equal(250, Coins);
	}

	[Fact]
	public void NotificationsAreScheduledOnPauseAndCancelledOnResume()
	{
		Home();
		// Pausing schedules a boredom notice 23400 seconds ahead and another a day (86400 s)
		// ahead; resuming empties the list.
		Engine.Pause(true);
		var scheduled = AndroidNotificationManager.instance.Scheduled;
		Assert.Contains("Rolo: Rolo is bored in 23400 s", scheduled);
		Assert.Contains(scheduled, s => s.EndsWith(" in 86400 s"));
		Engine.Pause(false);
		Assert.Empty(scheduled);
	}

	[Fact]
	public void HomeMenuButtonsOpenTheirScenesAndEveryFifthPressShowsAnAd()
	{
		Home();
		// The first four menu presses print no interstitial; the fifth, on the mute button, prints
		// one.
		Click("moreFunBtn");
		Assert.True(Printed("[url] " + ConsoliAds.Instance.MoreFunURL()));
		Click("coinsBtn");
		Assert.True(Find("coinsUI").activeSelf);
		Click("sliderBtn");
		Assert.True(Find("sliderMenu").activeSelf);
		Click("rateUsBtn");
		Assert.True(Printed("[url] " + ConsoliAds.Instance.RateUsURL()));
		Assert.False(Printed("[ad] interstitial 0"));
		Click("muteBtn");
		Assert.True(Printed("[ad] interstitial 0"));
		Click("sliderCloseBtn");
		Assert.False(Find("sliderMenu").activeSelf);
		// The food button opens the eating scene with the main camera at cameraPos. The fun button
		// opens the store with its camera at p4's x.
		Click("foodBtn");
		Assert.True(Find("eatingScene").activeSelf);
		Assert.Equal(Find("cameraPos").transform.position, Find("Main Camera").transform.position);
		Click("homeBtn");
		Assert.False(Find("eatingScene").activeSelf);
		Click("funBtn");
		Assert.Equal(Find("p4").transform.position.x, Find("storeCamera").transform.position.x);
		Click("storeCloseBtn");
		Assert.False(Find("storeScene").activeSelf);
		Assert.True(Find("foodBtn").activeSelf);
		Click("peeBtn");
		Assert.True(Find("peeScene").activeSelf);
		// Five seconds at home are enough for an idle animation and the ambience sound.
		Engine.Run(5);
		Assert.True(PrintedStart("[anim] parrot idle="));
		Assert.True(PrintedStart("[sound] ambience"));
		// The coconut is switched on by hand. Tapping it and then watchBtn pays coins or diamonds
		// and hides it.
		Find("coconut").SetActive(true);
		Click("coconut");
		Click("watchBtn");
		Assert.True(Coins > 200 || PlayerPrefs.GetInt("diamonds") > 10);
		Assert.False(Find("coconut").activeSelf);
		Engine.PressKey(KeyCode.Escape);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void PunchingTheParrotPlaysHitAndSlap()
	{
		Home();
		// A drag of zero pixels is a tap on the parrot. It sets Punch, and within a second plays
		// slap and a hit sound and clears punchAgain. While isPlaying is set, the same tap does
		// not punch.
		Drag("parrot", 0, 0);
		Assert.True(Printed("[anim] parrot Punch=True"));
		Engine.Run(1);
		Assert.True(Printed("[sound] slap"));
		Assert.True(PrintedStart("[sound] hit"));
		Assert.False(Script<Animator>("parrot").GetBool("punchAgain"));
		ProjectManager.isPlaying = true;
		Log.Clear();
		Drag("parrot", 0, 0);
		Assert.False(Printed("[anim] parrot Punch=True"));
	}

	[Fact]
	public void AnimationEventsPlaySoundsAndResetMeters()
	{
		Home();
		GameObject parrot = Find("parrot");
		parrot.SendMessage("onHappy");
		parrot.SendMessage("onHappyAnimation");
		parrot.SendMessage("onPeeDemand");
		parrot.SendMessage("onFoodStaminaEnd");
		// The 0.6-second run lets the delayed sounds of these events play before they are checked.
		Engine.Run(0.6f);
		Assert.True(Printed("[sound] happy") && Printed("[sound] win") && PrintedStart("[sound] excited") && PrintedStart("[sound] peeDemand") && Printed("[sound] hungry"));
		// onIdleAnimation plays the numbered idle sound and sets the idle parameter back to 0, but
		// plays nothing while the pee AudioSource is playing.
		parrot.SendMessage("onIdleAnimation", 2);
		Assert.True(Printed("[sound] idle2"));
		Assert.Equal(0, Script<Animator>("parrot").GetInteger("idle"));
		Script<AudioSource>("pee").Play();
		Log.Clear();
		parrot.SendMessage("onIdleAnimation", 3);
		Assert.False(Printed("[sound] idle3"));
		// onRelaxAnimationStart clears the pee demand and fills the pee meter from 30 to 100.
		// onEatingStart with the apple as the bought item raises food from 50 to 70; the banana in
		// the next test raises it from 50 to 80.
		SetMeter("peeBar", 30); SetMeter("foodBar", 50);
		ProjectManager.isPeeDemanding = true;
		parrot.SendMessage("onRelaxAnimationStart", 1);
		Assert.True(Printed("[sound] relax"));
		Assert.False(ProjectManager.isPeeDemanding);
		Assert.Equal(100, Meter("peeBar"));
		ProjectManager.storeItemPurchaseDetail = Script<StoreItemPricePurchaseType>("appleItem");
		parrot.SendMessage("onEatingStart");
		Assert.True(Printed("[sound] eating"));
		Assert.Equal(70, Meter("foodBar"));
		parrot.SendMessage("onPeeStaminaEnd");
		Assert.Equal(2, Script<Animator>("parrot").GetInteger("mediation"));
	}

	[Fact]
	public void BoughtFoodIsShownAndEatenInItsColour()
	{
		Home();
		SetMeter("foodBar", 50);
		// The banana costs 20 (200 to 180) and closes the store. Tapping it plays yellow
		// particles, food goes from 50 to 80 in two seconds, progress reaches about 0.31, and
		// eating ends with the plus button back. The apple then plays red particles.
		Click("foodBtn"); Click("plusBtn"); Click("bananaItem");
		Assert.Equal(180, Coins);
		Assert.False(Find("storeScene").activeSelf);
		Assert.Equal("banana", Script<SpriteRenderer>("foodItem").sprite.name);
		Click("foodItem");
		Assert.True(Printed("[particles] foodParticles play RGBA(1.00, 1.00, 0.00, 1.00)"));
		Engine.Run(2);
		Assert.Equal(80, Meter("foodBar"));
		Assert.InRange(Script<Image>("progressBar").fillAmount, 0.29f, 0.33f);
		Assert.True(Find("plusBtn").activeSelf);
		Assert.False(ProjectManager.isEating);
		Click("plusBtn"); Click("appleItem"); Click("foodItem");
		Assert.Equal("apple", Script<SpriteRenderer>("foodItem").sprite.name);
		Assert.True(Printed("[particles] foodParticles play RGBA(1.00, 0.00, 0.00, 1.00)"));
	}

	[Fact]
	public void PeeVisitOpensDoorWaitsAndRestoresMeter()
	{
		Home();
		// The pee meter at 30 and onPeeStaminaEnd set up the demand. The pee button moves the
		// parrot to parrot_pee and opens the door; six seconds later the door is closed, the
		// parrot is back where it began, and the meter is 100.
		SetMeter("peeBar", 30);
		Vector3 home = Find("parrot").transform.position;
		Find("parrot").SendMessage("onPeeStaminaEnd");
		Click("peeBtn");
		Assert.True(ProjectManager.isPee);
		Assert.True(Find("door").activeSelf);
		Assert.Equal(Find("parrot_pee").transform.position, Find("parrot").transform.position);
		Assert.True(Printed("[sound] pee") && Printed("[sound] doorOpen"));
		Engine.Run(6);
		Assert.True(Printed("[sound] doorClose") && Printed("[sound] relax"));
		Assert.False(Find("door").activeSelf);
		Assert.False(ProjectManager.isPee);
		Assert.Equal(home, Find("parrot").transform.position);
		Assert.Equal(100, Meter("peeBar"));
	}

	[Fact]
	public void StoreShowsPricesAndLocksAndPagesFoodShelves()
	{
		Home();
		Click("foodBtn"); Click("plusBtn");
		// Opening the store prints interstitial 1. An item's first child is its price tag, whose
		// first child's text is the price, and its second child is the lock: hidden for apple,
		// shown for grapes. The orange is priced in diamonds.
		Assert.True(Printed("[ad] interstitial 1"));
		Transform apple = Find("appleItem").transform, grapes = Find("grapesItem").transform;
		Assert.Equal("10", apple.GetChild(0).GetChild(0).GetComponent<TextMesh>().text);
		Assert.False(apple.GetChild(1).gameObject.activeSelf);
		Assert.True(grapes.GetChild(1).gameObject.activeSelf);
		Assert.StartsWith("pricetagDiamonds", Find("orangeItem").transform.GetChild(0).name);
		// The shelves page by 5 units, at x 0, 5 and 10. Back is hidden on the first page and
		// forward on the last; 1.5 seconds lets each camera move end.
		Assert.False(Find("bkwdBtn").activeSelf);
		Click("fwdBtn"); Engine.Run(1.5f);
		Assert.InRange(Find("storeCamera").transform.position.x, 4.9f, 5.1f);
		Click("fwdBtn"); Engine.Run(1.5f);
		Assert.InRange(Find("storeCamera").transform.position.x, 9.9f, 10.1f);
		Assert.False(Find("fwdBtn").activeSelf);
		Click("bkwdBtn"); Engine.Run(1.5f);
		Assert.InRange(Find("storeCamera").transform.position.x, 4.9f, 5.1f);
		Click("storeCloseBtn");
		Assert.False(Find("storeScene").activeSelf);
		Assert.True(Find("eatingScene").activeSelf);
	}

	[Fact]
	public void ToyIsBoughtFlungAndPaysItsReward()
	{
		Home();
		// Toy1 costs 50 (200 to 150), and a drag of 60 by 10 pixels flings it and starts play.
		// After 5.2 seconds it pays 20 (to 170), hides, ends play and leaves the home button
		// hidden.
		Click("funBtn"); Click("toy1Item");
		Assert.True(Find("Toy1").activeSelf);
		Assert.Equal(150, Coins);
		Drag("Toy1", 60, 10);
		Assert.NotEqual(Vector2.zero, Script<Rigidbody2D>("Toy1").velocity);
		Assert.True(ProjectManager.isPlaying);
		Assert.True(Printed("[anim] parrot toyAnim=True"));
		Engine.Run(5.2f);
		Assert.Equal(170, Coins);
		Assert.False(Find("Toy1").activeSelf);
		Assert.False(ProjectManager.isPlaying);
		Assert.False(Find("homeBtn").activeSelf);
		// Level 2 is written and then loaded by a resume, since toy6 is refused at level 1 in the
		// rules tests. A tap sends Toy6 about 10 units right within 0.9 s and back to its start
		// 1.2 s later.
		PlayerPrefs.SetInt("levelno", 2);
		Engine.Pause(false);
		Click("funBtn"); Click("toy6Item");
		float x = Find("Toy6").transform.position.x;
		Drag("Toy6", 0, 0);
		Engine.Run(0.9f);
		Assert.InRange(Find("Toy6").transform.position.x, x + 9, x + 11);
		Engine.Run(1.2f);
		Assert.InRange(Find("Toy6").transform.position.x, x - 0.5f, x + 0.5f);
	}

	[Fact]
	public void BallBouncesOffRacketsWithSound()
	{
		Home();
		GameObject ball = Find("Toy1");
		ball.SetActive(true);
		// The ball is placed at (1.2, 18) moving right at 10. Within 0.1 s it strikes a racket and
		// comes back at −30 with a kick sound; 0.12 s later it moves at +30.
		ball.transform.position = new Vector3(1.2f, 18, 0);
		ball.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
		Engine.Run(0.1f);
		Assert.Equal(-30f, ball.GetComponent<Rigidbody2D>().velocity.x, 3);
		Assert.True(Printed("[sound] Toy1 kick"));
		Engine.Run(0.12f);
		Assert.Equal(30f, ball.GetComponent<Rigidbody2D>().velocity.x, 3);
	}

	[Fact]
	public void CoinPacksGrantNothingUnpaidAndPanelCloses()
	{
		Home();
		Click("coinsBtn");
		// Each of the six packs only prints a billing line; unpaid, none of them adds coins or
		// diamonds. closeCoinsUI with 2 leaves the panel open, while its close button shuts it.
		for (int i = 1; i <= 6; i++) Click("pack" + i);
		Assert.Equal(6, Log.Count(l => l.StartsWith("[billing]")));
		Assert.Equal(200, Coins);
		Assert.Equal(10, PlayerPrefs.GetInt("diamonds"));
		Find("coinsUI").SendMessage("closeCoinsUI", 2);
		Assert.True(Find("coinsUI").activeSelf);
		Click("coinsUIClose");
		Assert.False(Find("coinsUI").activeSelf);
	}

	[Fact]
	public void ExitDialogDisablesButtonsAndAnswersNoRateUsYes()
	{
		Home();
		// An open exit dialog disables the home buttons. No re-enables them and hides it, RateUs
		// opens a link and re-enables them, and Yes asks to quit.
		Program.Run(new[] { "open", "exitDialog" });
		Assert.False(Script<tk2dButton>("foodBtn").enabled);
		Click("No");
		Assert.True(Script<tk2dButton>("foodBtn").enabled);
		Assert.False(Find("exitDialog").activeSelf);
		Program.Run(new[] { "open", "exitDialog" });
		Click("RateUs");
		Assert.True(PrintedStart("[url] "));
		Assert.True(Script<tk2dButton>("peeBtn").enabled);
		Program.Run(new[] { "open", "exitDialog" });
		Click("Yes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void DressupGridShowsLocksAndAPickDressesTheTarget()
	{
		Home();
		// With cloth 2 flagged locked, the clothes grid puts a lock child on cell (2) only and
		// hides the buttons. Picking (3) gives clamp1 that sprite and the tag "1" and turns the
		// sparks on. A second later the sparks are off, the grid is gone and the buttons are back.
		PlayerPrefsX.SetBool("CHECK_CLOTH_2_LOCKED", true);
		Program.Run(new[] { "dialog", "clothes", "clamp1" });
		Assert.Equal(0, Find("(1)").transform.childCount);
		Assert.Equal("lock", Find("(2)").transform.GetChild(0).name);
		Assert.False(Find("buttons").activeSelf);
		Click("(3)");
		Assert.Equal("(3)", Script<tk2dSprite>("clamp1").CurrentSprite.name);
		Assert.Equal("1", Find("clamp1").tag);
		Assert.True(Printed("[particles] Sparks emit on") && PrintedStart("[sound] SPARKLE"));
		Engine.Run(1);
		Assert.True(Printed("[particles] Sparks emit off"));
		Assert.Null(Find("(1)"));
		Assert.True(Find("buttons").activeSelf);
		// The wings and stick dialogs work the same way; crossDialog removes the stick dialog's
		// bandage1) object.
		Program.Run(new[] { "dialog", "wings", "clamp1" });
		Click("Wing (2)");
		Assert.Equal("Wing (2)", Script<tk2dSprite>("clamp1").CurrentSprite.name);
		Program.Run(new[] { "dialog", "stick", "clamp1" });
		Assert.NotNull(Find("bandage1)"));
		Click("crossDialog");
		Assert.Null(Find("bandage1)"));
	}

	[Fact]
	public void DragsFollowThePointerWithinTheirRules()
	{
		Home();
		// A 100-pixel drag on the home screen pans the camera to x 1, and dragging much further
		// leaves it at 1.
		Engine.MouseDown(140, 500);
		Engine.MouseDrag(240, 500);
		Assert.Equal(1f, Find("Main Camera").transform.position.x, 3);
		Engine.MouseDrag(1000, 500);
		Engine.MouseUp(1000, 500);
		Assert.Equal(1f, Find("Main Camera").transform.position.x, 3);
		Find("Main Camera").transform.position = new Vector3(0, 0, -10);
		// Pressing dragBox switches it to its box_drag sprite. A 10-by-10-pixel drag puts it at
		// (1.6, 2.1) and 70 more pixels right put it at (2.2, 2.1); release restores its own
		// sprite.
		Program.Run(new[] { "open", "effects" });
		Engine.MouseDown(390, 600);
		Assert.Equal("box_drag", Script<tk2dSprite>("dragBox").CurrentSprite.name);
		Engine.MouseDrag(400, 610);
		Assert.Equal(new Vector3(1.6f, 2.1f, 0), Find("dragBox").transform.position);
		Engine.MouseDrag(470, 610);
		Assert.Equal(new Vector3(2.2f, 2.1f, 0), Find("dragBox").transform.position);
		Engine.MouseUp(470, 610);
		Assert.Equal("dragBox", Script<tk2dSprite>("dragBox").CurrentSprite.name);
		// While dragBox's drag is paused, MouseDown at its spot returns some other object; once
		// resumed it returns dragBox.
		Script<DragBehaviour>("dragBox").PauseDragBehaviour();
		Assert.NotEqual(Find("dragBox"), Engine.MouseDown(460, 610));
		Engine.MouseUp(460, 610);
		Script<DragBehaviour>("dragBox").ResumeDragBehaviour();
		Assert.Equal(Find("dragBox"), Engine.MouseDown(460, 610));
		Engine.MouseUp(460, 610);
		// drag2Box follows the pointer to (−1.4, 2.5) and on release is set at (−1.5, 2), with
		// touchDown and istouchUp set on the GameManager.
		Engine.MouseDown(90, 600);
		Assert.True(GameManager.Instance.touchDown);
		Engine.MouseDrag(100, 650);
		Assert.Equal(new Vector3(-1.4f, 2.5f, 0), Find("drag2Box").transform.position);
		Engine.MouseUp(100, 650);
		Assert.Equal(new Vector3(-1.5f, 2, 0), Find("drag2Box").transform.position);
		Assert.True(GameManager.Instance.istouchUp);
	}

	[Fact]
	public void RelationBarGrowsShrinksAndIsKeptUnderItsName()
	{
		Home();
		RelationBarController bar = ProjectManager.relationBarController;
		// 0.3 minus 0.1 leaves 0.2 in both the bar's x scale and the relationBar pref, and that
		// value survives a restart. Adding 0.9 then clamps at 1, and taking 1.5 clamps at 0.
		bar.IncreaseRelationBar(0.3f);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("relationBar"), 3);
		bar.DecreaseRelationBar(0.1f);
		Assert.Equal(0.2f, Find("relationBar").transform.localScale.x, 3);
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("relationBar"), 3);
		Home(false);
		bar = ProjectManager.relationBarController;
		Assert.Equal(0.2f, bar.GetCurrentRelationBarValue(), 3);
		bar.IncreaseRelationBar(0.9f);
		Assert.Equal(1f, PlayerPrefs.GetFloat("relationBar"));
		bar.DecreaseRelationBar(1.5f);
		Assert.Equal(0f, PlayerPrefs.GetFloat("relationBar"));
	}

	[Fact]
	public void VisualEffectsAnimateTheirObjects()
	{
		Home();
		Program.Run(new[] { "open", "effects" });
		string[] names = { "buttonEffect", "fadeIn", "fadeOut", "fadeInPulse", "eyeBlink", "eyeBlink1", "rotation", "title", "zoom", "drop", "football", "insect", "moveIndication", "punchScale" };
		// An object's state is its position, scale, rotation and colour as one string. Each of the
		// 14 objects must differ from its first state at some point in 28 steps of 0.1 s.
		Func<string, string> state = n => { Transform t = Find(n).transform; return "" + t.position + t.localScale + t.localEulerAngles + Script<tk2dSprite>(n).color; };
		var first = names.ToDictionary(n => n, state);
		var changed = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 28; i++)
		{
			Engine.Run(0.1f);
			changed.UnionWith(names.Where(n => state(n) != first[n]));
		}
		// Filtering names by changed keeps their order, so a failure shows which effect did not
		// move.
		Assert.Equal(names, names.Where(changed.Contains));
		// By then fadeIn's alpha is at or below 0 and the title rests at (0, 2, 0); 0.3 s more and
		// fadeInPulse has been destroyed.
		Assert.True(Script<tk2dSprite>("fadeIn").color.a <= 0);
		Assert.Equal(new Vector3(0, 2, 0), Find("title").transform.position);
		Engine.Run(0.3f);
		Assert.Null(Find("fadeInPulse"));
	}

	[Fact]
	public void GameManagerAndUtilsHelpers()
	{
		Home();
		Assert.Equal(240f, Utils.getX(240));
		Assert.Equal(400f, Utils.percY(400));
		Utils.unlockAll();
		// GetBool is given a default of true, so false proves each unlock call stored false.
		Assert.False(PlayerPrefsX.GetBool("salon_unlock_hair", true));
		GameManager.unlock2ndLevel();
		Assert.False(PlayerPrefsX.GetBool("seconed_level_lock", true));
		Program.Run(new[] { "open", "effects" });
		// With fadeOut at alpha 0 and a step of 0.5, FadeInOut returns false and fadeOut's alpha
		// becomes 0.5.
		Find("fadeOut").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		Assert.False(GameManager.Instance.FadeInOut(Find("fadeIn"), Find("fadeOut"), 0.5f));
		Assert.Equal(0.5f, Script<tk2dSprite>("fadeOut").color.a, 3);
		GameManager.Instance.selecteddress = 3;
		GameManager.Instance.loaddefaults();
		Assert.Equal(0, GameManager.Instance.selecteddress);
		GameManager.Instance.loadAndroidNative();
		Assert.True(PrintedStart("[android] no Java runtime"));
		Utils.ZoomInOutModifier(Find("punchScale"), 1, 2, 2, 1);
		Engine.Run(1);
		Assert.InRange(Find("punchScale").transform.localScale.x, 1.8f, 2.1f);
		// isBackKeyPressed is asked of a Utils made after the Escape press, and it reports false.
		Engine.PressKey(KeyCode.Escape);
		Assert.False(new Utils().isBackKeyPressed());
	}
}
