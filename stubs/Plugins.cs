// Stand-ins for the plug-ins other than the engine, iTween and tk2d: PlayerPrefsX (bools over
// PlayerPrefs), the ads SDK (prints what is asked), the Android notifications (a printed list) and
// the billing SDK (every purchase answers unpaid). Written from the callers in src/.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool(string name, bool value)
	{
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	public static bool GetBool(string name, bool defaultValue)
	{
		return PlayerPrefs.HasKey(name) ? PlayerPrefs.GetInt(name) == 1 : defaultValue;
	}
}

/// <summary>Ads stand-in: shows nothing. A rewarded video counts as watched at once. The two URLs are settings (MOREFUN_URL, RATEUS_URL).</summary>
public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();
	public static event Action onRewardedVideoAdShownEvent;

	public void ShowInterstitial(int sceneIndex)
	{
		Engine.Print("ad", "interstitial " + sceneIndex);
	}

	public void ShowRewardedVideo(int sceneIndex)
	{
		Engine.Print("ad", "rewarded video " + sceneIndex);
		if (onRewardedVideoAdShownEvent != null) onRewardedVideoAdShownEvent();
	}

	public string MoreFunURL()
	{
		return Environment.GetEnvironmentVariable("MOREFUN_URL") ?? "https://example.invalid/more-fun";
	}

	public string RateUsURL()
	{
		return Environment.GetEnvironmentVariable("RATEUS_URL") ?? "https://example.invalid/rate-us";
	}
}

/// <summary>Notifications stand-in: keeps and prints the scheduled list; nothing is shown.</summary>
public class AndroidNotificationManager
{
	public static readonly AndroidNotificationManager instance = new AndroidNotificationManager();
	public readonly List<string> Scheduled = new List<string>();

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		Scheduled.Add(title + ": " + message + " in " + seconds + " s");
		Engine.Print("notify", "scheduled " + Scheduled[Scheduled.Count - 1]);
		return Scheduled.Count;
	}

	public void CancelAllLocalNotifications()
	{
		Engine.Print("notify", "cancelled " + Scheduled.Count);
		Scheduled.Clear();
	}
}

namespace Soomla
{
}

namespace Soomla.Store
{
	public class VirtualGood
	{
		public string ItemId;
	}

	/// <summary>The six coin and gem packs of the store.</summary>
	public static class SoomlaCore
	{
		public static readonly List<VirtualGood> goods = new List<VirtualGood>
		{
			new VirtualGood { ItemId = "coins_pack_small" },
			new VirtualGood { ItemId = "coins_pack_medium" },
			new VirtualGood { ItemId = "coins_pack_large" },
			new VirtualGood { ItemId = "gems_pack_small" },
			new VirtualGood { ItemId = "gems_pack_medium" },
			new VirtualGood { ItemId = "gems_pack_large" },
		};
	}

	/// <summary>Billing stand-in: no store can be reached, so every purchase answers unpaid and grants nothing.</summary>
	public static class StoreInventory
	{
		public static void BuyItem(string itemId)
		{
			Engine.Print("billing", itemId + ": not paid");
		}
	}
}
