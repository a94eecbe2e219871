/*
 * Connects the scene to AdMob. Awake reads banner and interstitial unit IDs from AdManager's
 * instance, initializes GoogleMobileAd and subscribes to interstitial events. The handlers set
 * AdManager's readiness flags and start a new interstitial load after a failed load or after one
 * opens. OnDestroy removes the same handlers.
 */
using UnityEngine;

public class Admob_customScript : MonoBehaviour
{
    public GameObject BannerGO;
    string Banner_code;
    string Interstitial_code;
    /// <summary>
    /// Setting this also shows or hides BannerGO, so BannerGO must be assigned before any set.
    /// </summary>
    public bool load_banner
    {
        get { return load_bannerR; }
        set
        {
            load_bannerR = value;
            BannerGO.SetActive(load_bannerR);
        }
    }
    bool load_bannerR;
    void Awake()
    {
        Banner_code = AdManager.instance.Admob_Banner;
        Interstitial_code = AdManager.instance.Admob_Interstitial;

        Debug.Log("Admob_Banner is:"+Banner_code);

        GoogleMobileAd.Init();
        // The same ID is passed in all three slots.
        GoogleMobileAd.SetBannersUnitID(Banner_code, Banner_code, Banner_code);
        GoogleMobileAd.SetInterstisialsUnitID(Interstitial_code, Interstitial_code, Interstitial_code);
        GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialFailedLoading += OnInterstisialsFailedLoading;
        GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
        if (load_banner) BannerGO.SetActive(true);
    }
    private void OnInterstisialsLoaded()
    {
        AdManager.instance.admob_is_ready = true;
        AdManager.instance.is_admob_avaible = true;
    }

    private void OnInterstisialsFailedLoading()
    {
        AdManager.instance.is_admob_avaible = false;
        // Each failure starts another load at once.
        GoogleMobileAd.LoadInterstitialAd();
    }

    private void OnInterstisialsOpen()
    {
        AdManager.instance.admob_is_ready = false;
        AdManager.instance.is_admob_avaible = false;
        // The next interstitial starts loading as soon as this one opens.
        GoogleMobileAd.LoadInterstitialAd();
    }

    private void OnInterstisialsClosed()
    {
    }

    void OnDestroy()
    {
        // Detaching stops the handlers from running after this object is gone.
        GoogleMobileAd.OnInterstitialLoaded -= OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialFailedLoading -= OnInterstisialsFailedLoading;
        GoogleMobileAd.OnInterstitialOpened -= OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialClosed -= OnInterstisialsClosed;
    }
}
