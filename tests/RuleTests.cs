// The rules the jobs rest on: rewards, checks, catch-up, messages.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RuleTests
{
	[Fact]
	public void LevelRewardFollowsTiers()
	{
		Home();
		LevelProgressController level = ProjectManager.levelProgressController;
		// Each row is level, coins, diamonds, stamina. The level is written to prefs and read back
		// on resume; for example, level 6 pays 120 coins and 2 diamonds with stamina 60.
		int[][] cases = { new[] { 3, 30, 1, 100 }, new[] { 5, 50, 1, 60 }, new[] { 6, 120, 2, 60 }, new[] { 11, 330, 3, 40 }, new[] { 21, 1000, 4, 40 } };
		foreach (int[] c in cases)
		{
			PlayerPrefs.SetInt("levelno", c[0]);
			Engine.Pause(false);
			Assert.Equal(c.Skip(1), new[] { level.getCoinsEarned(), level.getEarnDiamonds(), level.getStaminaValue() });
		}
	}

	[Fact]
	public void PurchasesAboveLevelOrPriceAreRefused()
	{
		Home();
		// At level 1 with 200 coins and 10 diamonds, grapes and watermelon are refused and the
		// store stays open. Toy6 is refused at level 1, and toy1, priced at 50, is refused with
		// only 40 coins.
		Click("foodBtn"); Click("plusBtn");
		Click("grapesItem");
		Click("watermelonItem");
		Assert.Equal(200, Coins);
		Assert.Equal(10, PlayerPrefs.GetInt("diamonds"));
		Assert.True(Find("storeScene").activeSelf);
		Click("storeCloseBtn"); Click("homeBtn"); Click("funBtn");
		Click("toy6Item");
		PlayerPrefs.SetInt("coins", 40);
		Click("toy1Item");
		Assert.False(Find("Toy6").activeSelf || Find("Toy1").activeSelf);
		Assert.Equal(40, Coins);
	}

	[Fact]
	public void LowMeterMessagesPutPeeFirst()
	{
		Home();
		// Food at 45 sets no mediation and food at 30 sets it to 1. The pee meter at 30 sets the
		// pee demand and 2, which a later food check does not lower, and the food button then
		// opens no eating scene.
		SetMeter("foodBar", 45);
		Script<TimerScript>("foodBar").PlayAnimations();
		Assert.Equal(0, Script<Animator>("parrot").GetInteger("mediation"));
		SetMeter("foodBar", 30); SetMeter("peeBar", 30);
		Script<TimerScript>("foodBar").PlayAnimations();
		Assert.Equal(1, Script<Animator>("parrot").GetInteger("mediation"));
		Script<TimerScript>("peeBar").PlayAnimations();
		Assert.True(ProjectManager.isPeeDemanding);
		Assert.Equal(2, Script<Animator>("parrot").GetInteger("mediation"));
		Script<TimerScript>("foodBar").PlayAnimations();
		Assert.Equal(2, Script<Animator>("parrot").GetInteger("mediation"));
		Click("foodBtn");
		Assert.False(Find("eatingScene").activeSelf);
	}

	[Fact]
	public void EmptyMeterStopsAndLateNotificationUsesPostMinTime()
	{
		Home();
		// With food at 15, the hunger notice is scheduled 1800 seconds ahead. A meter at 0 stays 0
		// through two minutes, and its timer reports 0.
		SetMeter("foodBar", 15);
		Engine.Pause(true);
		Assert.Contains("Rolo: Your Rolo is Hungry Feed Him Now in 1800 s", AndroidNotificationManager.instance.Scheduled);
		Engine.Pause(false);
		SetMeter("foodBar", 0);
		Engine.Run(120);
		Assert.Equal(0, Meter("foodBar"));
		Assert.Equal(0, Script<TimerScript>("foodBar").getTime());
	}

	[Fact]
	public void ReturnBonusFollowsHealthTiers()
	{
		Home();
		HealthController health = Script<HealthController>("healthBar");
		// Each row is the meter level and the bonus paid. The pause message before each row
		// re-arms the once-per-return bonus: 40 pays 0, 50 pays 50, 70 pays 80 and 90 pays 100.
		foreach (int[] c in new[] { new[] { 40, 0 }, new[] { 50, 50 }, new[] { 70, 80 }, new[] { 90, 100 } })
		{
			int before = Coins;
			Find("healthBar").SendMessage("OnApplicationPause", true);
			SetMeter("peeBar", c[0]); SetMeter("foodBar", c[0]);
			health.updateHealthBarStatus(true);
			Assert.Equal(c[1], Coins - before);
		}
	}
}
