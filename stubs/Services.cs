// Stand-ins for the outside services that the game calls: Ultimate Mobile's store billing (UM_), the ad
// networks (GlobalAdManager, ZenmerexGamesManager) and analytics (AnalyticsManager). None is reached:
// the store has no connection and answers unpaid, ads only say what they would show, analytics prints.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_InAppProduct
{
	public string LocalizedPrice;
	public float ActualPrice;
	public string CurrencyCode;
}

public class UM_InAppPurchaseManager
{
	public static UM_InAppPurchaseManager Instance { get; } = new UM_InAppPurchaseManager();

	// Unpaid unless a test's own call says otherwise.
	public bool paid;

	public UM_InAppProduct GetProductById(string id) => null;

	public void Purchase(string id, Action<bool> done)
	{
		Debug.Log("Store: purchase " + id + (paid ? " paid" : " not paid"));
		done(paid);
	}

	public void RestorePurchases() => Debug.Log("Store: restore purchases, nothing to restore");
}

public class GlobalAdManager : MonoBehaviour
{
	// A rewarded video is ready and counts as watched to the end, unless a test says none is ready.
	public bool videoReady = true;

	public bool hasInterstitial() => true;
	public void showInterstitial(int index, string placement) => showInterstitial(placement);
	public void showInterstitial(string placement) => Debug.Log("Ad: interstitial " + placement);
	public bool hasVideo(string placement) => videoReady;

	public void showVideoAds(Action onWatched, string placement)
	{
		Debug.Log("Ad: video " + placement + (videoReady ? " watched" : " not ready"));
		if(videoReady) onWatched();
	}
}

public class ZenmerexGamesManager : MonoBehaviour
{
	public void showownad() => Debug.Log("Ad: own games");
}

public class AnalyticsManager
{
	public static AnalyticsManager Instance { get; } = new AnalyticsManager();

	public void SendEventHit(string name, Dictionary<string, object> values) => Debug.Log("Analytics: " + name + " " + string.Join(", ", values));
	public void levelEvent(string name, int stars) => Debug.Log("Analytics: " + name + " " + stars);
}
