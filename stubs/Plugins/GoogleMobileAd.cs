// Stand-in for the AdMob plug-in's GoogleMobileAd: interstitials load and show at once, events fire as the calls imply.
using System;
using UnityEngine;

public static class GoogleMobileAd
{
	/// <summary>Host side: loads fail while this is set.</summary>
	public static bool failLoading;
	public static bool isInited, interstitialLoaded;
	public static string bannerUnitId, interstitialUnitId;
	public static int interstitialsShown;
	static bool loading;

	public static event Action OnInterstitialLoaded, OnInterstitialFailedLoading, OnInterstitialOpened, OnInterstitialClosed;

	public static void Init() { isInited = true; Debug.Log("GoogleMobileAd: init"); }

	public static void SetBannersUnitID(string android, string ios, string wp8)
	{
		bannerUnitId = android;
		Debug.Log("GoogleMobileAd: banner unit " + android);
	}

	public static void SetInterstisialsUnitID(string android, string ios, string wp8)
	{
		interstitialUnitId = android;
		Debug.Log("GoogleMobileAd: interstitial unit " + android);
	}

	/// <summary>A load asked for while a load is being answered is dropped, so a listener that reloads on failure does not loop.</summary>
	public static void LoadInterstitialAd()
	{
		if (loading) { Debug.Log("GoogleMobileAd: already loading an interstitial"); return; }
		loading = true;
		interstitialLoaded = !failLoading;
		Debug.Log("GoogleMobileAd: interstitial " + (failLoading ? "failed to load" : "loaded"));
		try
		{
			Action e = failLoading ? OnInterstitialFailedLoading : OnInterstitialLoaded;
			if (e != null) e();
		}
		finally { loading = false; }
	}

	public static void ShowInterstitialAd()
	{
		if (!interstitialLoaded) { Debug.Log("GoogleMobileAd: no interstitial loaded"); return; }
		interstitialLoaded = false;
		interstitialsShown++;
		Debug.Log("GoogleMobileAd: interstitial shown");
		if (OnInterstitialOpened != null) OnInterstitialOpened();
		if (OnInterstitialClosed != null) OnInterstitialClosed();
	}
}
