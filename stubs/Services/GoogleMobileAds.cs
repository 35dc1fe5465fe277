// Stand-in for the Google Mobile Ads plugin (GoogleMobileAd) and the game's AdMob components
// (AdMobBanner, AdMobBannerInterstitial). The banner keeps whether it is loaded and shown. A loaded
// interstitial is shown (a line on standard output) once Timer, the seconds since the last one, has
// reached the time between ads, and only while noAd is not set.
using System;
using UnityEngine;

public static class GoogleMobileAd
{
    /// Whether the plugin is initialised; true, as on a device where it started.
    public static bool IsInited = true;
}

public class AdMobBanner : MonoBehaviour
{
    public bool IsLoaded { get; private set; }
    public bool IsShowing { get; private set; }

    public void LoadBanner() { IsLoaded = true; }
    public void ShowBanner() { IsLoaded = true; IsShowing = true; Debug.Log("[AdMob] banner shown"); }
    public void HideBanner() { IsShowing = false; Debug.Log("[AdMob] banner hidden"); }
}

public class AdMobBannerInterstitial : MonoBehaviour
{
    /// Seconds since the last interstitial (a finished Unity video takes minTimeAfterUnityAd off it).
    public float Timer;
    public float minTimeAfterUnityAd = 60f;
    /// Set when the player bought ad removal: no interstitial is shown.
    public bool noAd;

    [SerializeField] float timeBetweenAds = 120f;
    bool loaded;

    public bool timerForAdReady { get { return Timer >= timeBetweenAds; } }

    void Update() { Timer += Time.deltaTime; }

    public void NewPreLoadInter() { loaded = true; }
    public void LoadInterFromMob() { loaded = true; }

    public void ShowAdFromMob()
    {
        if (noAd || !loaded || !timerForAdReady) return;
        loaded = false;
        Timer = 0;
        Console.Out.WriteLine("[AdMob] interstitial ad shown");
    }
}
