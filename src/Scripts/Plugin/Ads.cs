/*
 * Shows a Unity Monetization rewarded video and manages two temporary panels, a wait spinner and a
 * notice, each of which hides itself after two seconds. Start records the first instance and
 * initializes Monetization where it is supported. Every outcome of ShowRewardedAd goes through
 * HandleShowResult. A finished video opens the hint and answer through UIGameManager, a failure
 * shows the notice, and a skip grants nothing.
 */
using UnityEngine.Monetization;
using UnityEngine;
using UnityEngine.UI;

public class Ads : MonoBehaviour
{
    //激励广告ID
    public string placementId = "rewardedVideo";
    public static Ads Instance;
    //appid
    private string gameId = "YOUR_GAME_ID";
    //转圈panel
    public GameObject waitPanel;
    //提示
    public GameObject textPanel;

    /// <summary>
    /// 展示转圈界面
    /// 两秒后还没弹出广告则自动隐藏
    /// </summary>
    public void ShowWaitPanel()
    {
        // Cancelling the pending hide restarts the timer, so repeated calls keep the panel visible
        // until two seconds after the last call.
        CancelInvoke("HideWaitPanel");
        waitPanel.SetActive(true);
        Invoke("HideWaitPanel", 2f);
    }
    /// <summary>
    /// 隐藏转圈界面
    /// </summary>
    private void HideWaitPanel()
    {
        waitPanel.SetActive(false);
    }
    /// <summary>
    /// 展示提示界面
    /// 两秒后则隐藏
    /// </summary>
    public void ShowTextPanel()
    {
        CancelInvoke("HideTextPanel");
        textPanel.SetActive(true);
        Invoke("HideTextPanel", 2f);
    }
    /// <summary>
    /// 隐藏提示界面
    /// </summary>
    private void HideTextPanel()
    {
        textPanel.SetActive(false);
    }

    // Initialize ads on startup
    void Start()
    {
        // A second copy is not destroyed; Instance simply keeps pointing at the first one.
        if (Instance == null)
        {
            Instance = this;
        }
        if (Monetization.isSupported)
        {
            Monetization.Initialize(gameId, false);
        }
    }
    //广告开始
    public void ShowRewardedAd()
    {
        var ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;
        // A missing placement, or one that is not a ShowAdPlacementContent, is handled exactly
        // like a failed show.
        if (ad == null)
        {
            HandleShowResult(ShowResult.Failed);
            return;
        }

        ShowAdCallbacks options = new ShowAdCallbacks();
        options.finishCallback = HandleShowResult;
        ad.Show(options);
    }


    //广告回调
    void HandleShowResult(ShowResult result)
    {
        switch (result)//根据返回结果生成对应
        {
            case ShowResult.Failed:
                HideWaitPanel();
                ShowTextPanel();
                Debug.LogError("Video failed to show");
                break;
            case ShowResult.Finished:
                HideWaitPanel();
                UIGameManager._instance.OpenHit();//回调打开提示界面
                UIGameManager._instance.OpenAnswer();//回调答案界面
                break;
            case ShowResult.Skipped:
                HideWaitPanel();
                Debug.LogWarning("The player skipped the video - DO NOT REWARD!");
                break;
        }
    }
}
