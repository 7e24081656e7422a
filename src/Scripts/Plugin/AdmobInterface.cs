/*
 * A persistent singleton that forwards ad requests to its Xmad reference: banner, feed,
 * interstitial and rewarded video. RegisterEvent stores a pair of completion and failure actions
 * in public fields. ShowInterstitialIE counts its calls and shows an interstitial only on every
 * fourth call. ShowRect and HideRect swap the feed ad and the banner, hiding one while showing the
 * other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Monetization;

public class AdmobInterface : MonoBehaviour
{
    public static AdmobInterface instance;
    public Xmad xmad;

    //banner positions
    public enum BannerPosition { ABSOLUTE, TOP_LEFT, TOP_CENTER, TOP_RIGHT, MIDDLE_LEFT, MIDDLE_CENTER, MIDDLE_RIGHT, BOTTOM_LEFT, BOTTOM_CENTER, BOTTOM_RIGHT }
    public BannerPosition bannerPosition;
    public bool IsBannerAvailable;

    [Header("Action")]
    public bool IsRewardVideoAvailable = true;
    public bool IsVideoAdsAvailable = true;
    public bool IsFullScreenAvailable = true;
    [HideInInspector]
    public System.Action OnCompletedRewardVideo;
    [HideInInspector]
    public System.Action OnFailedRewardVideo;
    [HideInInspector]
    public System.Action OnCompletedFullScreen;

    public int AdOnVideo = 0;
    public int AdOnFial = 0;
    bool IsRemoveAds = false;

    Coroutine maskCoroutine;
    GameObject loadingMask = null;
    bool isFinished;

    void Awake()
    {
        // The first instance survives scene loads. Any later copy destroys its own GameObject,
        // which leaves instance pointing at the first one.
        if (instance == null)
        {
            //If I am the first instance, make me the Singleton
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            if (instance != this)
                Destroy(transform.gameObject);
        }
    }

    public void RegisterEvent(System.Action OnCompleted, System.Action OnFailed)
    {
        // Each call replaces the previous pair of actions rather than adding to it.
        OnCompletedRewardVideo = null;
        OnFailedRewardVideo = null;

        OnCompletedRewardVideo = OnCompleted;
        OnFailedRewardVideo = OnFailed;
    }

    public void RegisterEventFullScreen(System.Action OnCompleted, System.Action OnFailed)
    {
        OnCompletedFullScreen = OnCompleted;
    }

    //===========================================================================================================//

    public void ShowInterstitialIE()//每关闭答案页面4次弹出一次
    {
        // Example: starting from 0, the first three calls raise AdOnFial to 3, and the fourth call
        // shows the ad and resets it to 0, giving one interstitial per four calls.
        if (AdOnFial >= 3)
        {
            xmad.Show_inters();
            AdOnFial = 0;
        }
        else
        {
            AdOnFial++;
        }
    }

    public void ShowBanner()
    {
        xmad.Banner();
    }

    public void RemoveBanner()
    {
        xmad.Hid_Banner();
    }

    #region Test-Fullads Event
    public void onInterstitialEvent(string eventName, string msg)
    {
        xmad.Show_inters();
        print("onInterstitialEvent");
    }

    public GameObject LoadingMask
    {
        get
        {
            return loadingMask;
        }
    }

    IEnumerator ShowMask()
    {
        yield return new WaitForSeconds(4.0f);
    }

    void onRewardedVideoEvent(string eventName, string msg)
    {

    }
    #endregion

    public void ShowRect()
    {
        xmad.Show_Feed();
        // The banner stays hidden while the feed is up and is shown again by HideRect.
        RemoveBanner();
    }

    public void HideRect()
    {
        xmad.Hid_Feed();
        ShowBanner();
    }

    public void ShowRewardVideo(Action backCall)
    {
        // Xmad stores backCall, and in the code shown it is invoked only by Xmad.TestBackCall.
        xmad.Show_Reward(backCall);
    }
}
