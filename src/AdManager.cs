using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The game's ads: Unity Ads videos (the rewarded one and the end-of-fight one) and the AdMob
/// interstitial that Admob_customScript keeps loaded. Listeners of OnVideoEnd read the result of
/// the rewarded video with get_video_state.
/// </summary>
public class AdManager : Singletone<AdManager>
{
	public string Admob_Banner;
	public string Admob_Interstitial;
	public bool admob_is_ready;
	public bool is_admob_avaible;

	public string rewardedPlacement = "rewardedVideo";
	public string endgamePlacement = "video";

	public static event Action OnVideoEnd;

	private ShowResult video_state = ShowResult.Failed;

	void Start()
	{
		// Admob_customScript listens since its Awake, so the result sets the flags.
		GoogleMobileAd.LoadInterstitialAd();
	}

	public bool is_video_available()
	{
		return Advertisement.IsReady(rewardedPlacement);
	}

	public void mostrar_video(bool test)
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = videoEnded;
		Advertisement.Show(rewardedPlacement, options);
	}

	private void videoEnded(ShowResult result)
	{
		video_state = result;
		if (OnVideoEnd != null)
		{
			OnVideoEnd();
		}
	}

	public ShowResult get_video_state()
	{
		return video_state;
	}

	public void mostrar_interstitial(bool test)
	{
		if (admob_is_ready)
		{
			GoogleMobileAd.ShowInterstitialAd();
		}
	}

	/// <summary>
	/// The end-of-fight ad: a Unity Ads video when one is ready, else the AdMob interstitial.
	/// </summary>
	public void mostrar_video_endgame()
	{
		if (Advertisement.IsReady(endgamePlacement))
		{
			Advertisement.Show(endgamePlacement, new ShowOptions());
		}
		else
		{
			mostrar_interstitial(false);
		}
	}
}
