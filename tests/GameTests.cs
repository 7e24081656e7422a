/*
 * Plays the whole game through the host's text commands and checks the printed screen, the
 * captured log, saved prefs and scene components. The tests cover launch and scaling, the start
 * menu, stage intros, tapping and zooming the picture, answering and progress, hints and ads, the
 * log, level choice, purchase, the review prompt, the network notice, the back key and the ad
 * bridge. Every screen position assumes the default 640x1136 screen, whose centre is 320, 568.
 */
using CALVOVEL;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class GameTests : Fresh
{
    const string Stages = "Canvas/ChoiceLevelPanel/Stage Scroll View/Viewport/Content/";
    const string Sections = "Canvas/SectionPanel/Section Scroll View/Viewport/Content/";

    /// <summary>
    /// Reads the sprite of the Image at a scene path; a missing path throws.
    /// </summary>
    static Sprite Icon(string path)
    {
        return Scene.Find(path).GetComponent<Image>().sprite;
    }

    [Fact]
    public void LaunchLoadsTheGameScalesTheScreenAndShowsTheSplash()
    {
        string screen = Program.Start(720, 1280);
        // 1.125 is 720/640; the landscape launch below gives a scale of 1 and turns the splash a
        // quarter turn.
        Assert.Contains("canvas scale 1.125", screen);
        Assert.Contains("Canvas/StartImage/Text \"点击屏幕开始\"", screen);
        Assert.Equal(2, UIGameManager._instance.jsonDataList.Count);
        Assert.Contains("StartGamePanel/bg/StartBtn/Text \"开始游戏\"", Play("click Canvas/StartImage"));

        screen = Program.Start(1136, 640);
        Assert.Contains("canvas scale 1", screen);
        Assert.Contains("Canvas/StartImage <splash> turned (0, 0, 90)", screen);
        // wait needs a number; without one the help line comes back.
        Assert.StartsWith("commands:", Program.Do("wait"));
    }

    [Fact]
    public void StartShowsTheBannerThePlayScreenAndTheStageIntro()
    {
        string screen = Begin();
        Assert.Contains("Banner()", log.ToString());
        Assert.Contains("QuestionPanel/QuestionText \"1:凶器 凶器藏在哪里？\"", screen);
        Assert.Contains("Canvas/QuestionPanel/Image <diary01>", screen);
        Assert.DoesNotContain("StageStrart", screen);

        // With a saved current question past the first, starting play shows no stage intro.
        PlayerPrefs.SetInt(PersonData.CurrentSectionId, 2);
        Program.Start(640, 1136);
        Assert.DoesNotContain("StageStrart", Play("click Canvas/StartImage", "click Canvas/StartGamePanel/bg/StartBtn"));
    }

    [Fact]
    public void StartMenuReviewsTogglesMusicAndOpensAll()
    {
        Program.Start(640, 1136);
        Play("click Canvas/StartImage", "click Canvas/StartGamePanel/bg/ReviewBtn");
        Assert.Contains("OpenURL https://www.taptap.com/app/APP_ID", log.ToString());

        // One click mutes both audio sources and swaps the icons; a second click restores volume
        // 1.
        Assert.Contains("MusicBtn [button] <btn_music_off>", Play("click Canvas/StartGamePanel/bg/MusicBtn"));
        Assert.Equal(0, UIGameManager._instance.audioSource.volume);
        Assert.Equal(0, UIGameManager._instance.btnAudio.volume);
        Assert.Equal("btn_music_off", Icon("Canvas/ConfigPanel/bg/MusicImage").name);
        Play("click Canvas/StartGamePanel/bg/MusicBtn");
        Assert.Equal(1, UIGameManager._instance.audioSource.volume);
        Assert.Equal("btn_music_on", Icon("Canvas/ConfigPanel/bg/MusicImage").name);

        // OpenBtn unlocks everything, so level choice shows no disabled button and the Stage1 and
        // Section2 entries open straight to their intro.
        Play("click Canvas/StartGamePanel/bg/OpenBtn");
        Assert.True(UIGameManager._instance.GetStage(1, 2).section[3].isSectionOpen);
        Assert.DoesNotContain("[button, off]", Play("click Canvas/StartGamePanel/bg/StartBtn", "click Canvas/GamePanel/ChoiceBtn"));
        Play("click " + Stages + "Stage1", "click " + Sections + "Section2");
        Assert.Equal("日记.02", Scene.Find("Canvas/StageStrart/ShowText/Title").GetComponent<Text>().text);
        Assert.Equal("消失的画", Scene.Find("Canvas/StageStrart/ShowText/Content").GetComponent<Text>().text);
    }

    [Fact]
    public void StageIntroNamesTheDiaryInTheLanguageAndHidesOnClick()
    {
        // In English the title is localized while the content is checked unchanged, and a click on
        // the intro hides it.
        Application.systemLanguage = SystemLanguage.English;
        Program.Start(640, 1136);
        string screen = Play("click Canvas/StartImage", "click Canvas/StartGamePanel/bg/StartBtn");
        Assert.Contains("StageStrart/ShowText/Title \"Diary.01\"", screen);
        Assert.Contains("StageStrart/ShowText/Content \"雨夜的访客\"", screen);
        Assert.DoesNotContain("StageStrart", Play("click Canvas/StageStrart"));
    }

    [Fact]
    public void TapPlacesThePointAndTheAnswerButtonByQuadrant()
    {
        Begin();
        // The offset from the centre decides the button: 440, 768 is +120, +200 and puts the
        // button at (45, 125), while 200, 368 is -120, -200, and the red point lands at exactly
        // that offset.
        Assert.Contains("AnswerBtn [button] at (45, 125) turned (0, 180, 180)", Play("click Canvas/QuestionPanel/Image 440 768"));
        Assert.Contains("AnswerBtn [button] at (45, -125) turned (180, 180, 180)", Play("click Canvas/QuestionPanel/Image 440 368"));
        Assert.Contains("AnswerBtn [button] at (-45, 125) turned (180, 180, 0)", Play("click Canvas/QuestionPanel/Image 200 768"));
        Assert.Contains("RedPoint <red_point> at (-120, -200)", Play("click Canvas/QuestionPanel/Image 200 368"));
    }

    [Fact]
    public void AnswerWithinFiftyIsRightElseWrongWhichCloses()
    {
        Begin();
        // The verdict waits about a second: nothing shows after 0.5 seconds, and the right panel
        // shows after another 0.5.
        Assert.DoesNotContain("RigthtPanel", Play("click Canvas/QuestionPanel/Image 440 768", "click Canvas/QuestionPanel/Image/AnswerBtn", "wait 0.5"));
        Assert.Contains("RigthtPanel/Text \"回答正确！\"", Play("wait 0.5"));
        // 120, 250 is 50 units from 120, 200, which the solving test answers correctly, and it is
        // judged wrong.
        Assert.Contains("NotPanel/Text \"不对哦，再找找\"", Tap(120, 250));
        Assert.DoesNotContain("NotPanel", Play("click Canvas/NotPanel/CloseBtn"));
    }

    [Fact]
    public void TwoFingersZoomOneFingerPansWithinBoundsAndAnsweringResets()
    {
        Begin();
        Transform picture = Scene.Find("Canvas/QuestionPanel/Image").transform;
        // Finger spreads of 100, 200 and then 600 pixels zoom the picture, and the scale stops at
        // 2.5.
        Play("drag Canvas/QuestionPanel/Image 300 500 400 500", "drag Canvas/QuestionPanel/Image 250 500 450 500");
        Assert.Contains("Image <diary01> scale 2.5", Play("drag Canvas/QuestionPanel/Image 0 500 600 500", "up Canvas/QuestionPanel/Image"));
        // A one-finger drag from 300, 500 to 400, 600 pans by 100, 100.
        Assert.Contains("Image <diary01> at (100, 100) scale 2.5", Play("drag Canvas/QuestionPanel/Image 300 500", "drag Canvas/QuestionPanel/Image 400 600"));
        // A further drag of 600, 600 would reach (700, 700), but the position stops at (450, 600)
        // at this scale.
        Assert.Contains("Image <diary01> at (450, 600) scale 2.5", Play("drag Canvas/QuestionPanel/Image 1000 1200", "up Canvas/QuestionPanel/Image"));
        // Closing two fingers from 100 apart to 0 shrinks the picture to 1.5 and pulls the
        // position in to (150, 200).
        Play("drag Canvas/QuestionPanel/Image 300 500 400 500", "drag Canvas/QuestionPanel/Image 300 500 300 500", "up Canvas/QuestionPanel/Image");
        Assert.Equal(new Vector3(1.5f, 1.5f, 0), picture.localScale);
        Assert.Equal(new Vector3(150, 200, 0), picture.localPosition);
        Play("drag Canvas/QuestionPanel/Image 300 500", "drag Canvas/QuestionPanel/Image 200 400", "up Canvas/QuestionPanel/Image");
        Assert.Contains("Image <diary01> at (50, 100) scale 1.25", Play("drag Canvas/QuestionPanel/Image 300 500 400 500", "drag Canvas/QuestionPanel/Image 300 500 375 500", "up Canvas/QuestionPanel/Image"));

        // Answering resets both zoom and pan.
        Tap(0, 0);
        Assert.Equal(1, picture.localScale.x);
        Assert.Equal(Vector3.zero, picture.localPosition);
    }

    [Fact]
    public void SolvingMovesOnSavesCountsAndIntroducesTheNextStageAndWork()
    {
        Begin();
        Tap(120, 200);
        string screen = Play("click Canvas/RigthtPanel/CloseBtn");
        Assert.Contains("Show_Feed()", log.ToString());
        Assert.Contains("SolvePanel/bg/AnswerText \"花瓶里\"", screen);
        screen = Play("click Canvas/SolvePanel/bg/NextBtn");
        Assert.Contains("QuestionText \"2:入口 凶手从哪里进来？\"", screen);
        Assert.DoesNotContain("StageStrart", screen);
        Assert.DoesNotContain("ReviewPanel", screen);
        // Solving the first question saves 2 as the furthest question.
        Assert.Equal(2, PlayerPrefs.GetInt(PersonData.maxSectionId));

        Solve();
        Solve();
        // The fourth solve ends the stage: the next stage's intro and the review prompt appear,
        // and the count reads 4/12.
        screen = Solve();
        Assert.Contains("StageStrart/ShowText/Title \"日记.02\"", screen);
        Assert.Contains("StageStrart/ShowText/Content \"消失的画\"", screen);
        Assert.Contains("ReviewPanel/bg/ReviewBtn/Text \"去评论\"", screen);
        Assert.Equal("4/12", Scene.Find("Canvas/ChoiceLevelPanel/RigthtNum/RightNumText").GetComponent<Text>().text);

        for (int i = 0; i < 4; i++)
        {
            screen = Solve();
        }
        // Four more solves finish that stage and lead into a new work's first question and intro.
        Assert.Contains("QuestionText \"1:信 信藏在哪里？\"", screen);
        Assert.Contains("StageStrart/ShowText/Content \"最后的信\"", screen);
        for (int i = 0; i < 4; i++)
        {
            screen = Solve();
        }
        Assert.Contains("QuestionText \"4:寄信人 谁写的信？\"", screen);

        // Relaunching restores progress: 11/12 are solved and play resumes at the fourth question.
        Program.Start(640, 1136);
        Assert.Equal("11/12", Scene.Find("Canvas/ChoiceLevelPanel/RigthtNum/RightNumText").GetComponent<Text>().text);
        Assert.Contains("QuestionText \"4:寄信人", Play("click Canvas/StartImage", "click Canvas/StartGamePanel/bg/StartBtn"));
    }

    [Fact]
    public void HintAndAnswerCostARewardedAdUnlessBought()
    {
        Begin();
        // Offline, the hint shows the ads notice instead; online, the stub ad finishes and the
        // hint appears without a solve panel.
        string screen = Play("offline", "click Canvas/GamePanel/HintBtn");
        Assert.Contains("Canvas/AdsTextPanel/Text", screen);
        Assert.DoesNotContain("HintText", screen);
        screen = Play("online", "click Canvas/GamePanel/HintBtn");
        Assert.Contains("Monetization ad shown", log.ToString());
        Assert.Contains("HintText \"看看桌上的东西。\"", screen);
        Assert.DoesNotContain("SolvePanel", screen);
        // The answer button shows the answer text, and the hint panel is gone.
        screen = Play("click Canvas/HintPanel/bg/HintBg/ShowTextBG/CloseBtn", "click Canvas/GamePanel/AnswerBtn");
        Assert.Contains("AnswerText \"花瓶里\"", screen);
        Assert.DoesNotContain("HintText", screen);

        // With isBuy saved, Begin relaunches, and the hint opens with no Monetization line in the
        // freshly cleared log.
        PlayerPrefs.SetInt(PersonData.isBuy, 1);
        Begin();
        log.GetStringBuilder().Clear();
        Assert.Contains("HintText \"看看桌上的东西。\"", Play("click Canvas/GamePanel/HintBtn"));
        Assert.DoesNotContain("Monetization", log.ToString());
    }

    [Fact]
    public void LogShowsTheStageUpToTheCurrentQuestion()
    {
        Begin();
        Solve();
        Play("click Canvas/GamePanel/LogBtn", "click Canvas/LogPanel/bg/ShowTextBG/CloseBtn");
        // The log is opened twice; exactly two entries on the second opening show that it is
        // rebuilt rather than appended to, and that it lists questions only up to the current one,
        // with answers after solved ones.
        string screen = Play("click Canvas/GamePanel/LogBtn");
        Assert.Contains("Content/Text \"1:凶器 凶器藏在哪里？ | （花瓶里）\"", screen);
        Assert.Contains("Content/Text \"2:入口 凶手从哪里进来？\"", screen);
        Assert.Equal(2, screen.Split("Content/Text ").Length - 1);
        Assert.DoesNotContain("LogPanel", Play("click Canvas/LogPanel/bg/ShowTextBG/CloseBtn"));
    }

    [Fact]
    public void LevelChoiceShowsWorksStagesAndQuestionsAndGoesBack()
    {
        Begin();
        Solve();
        string screen = Play("click Canvas/GamePanel/ChoiceBtn");
        Assert.Contains(Stages + "Stage1/RightText \"1/8\"", screen);
        // The unsolved second stage is disabled and locked, so clicking it leaves the section
        // panel shut.
        Assert.Contains(Stages + "Stage2 [button, off]", screen);
        Assert.Contains(Stages + "Stage2/LockImage <lock>", screen);
        Assert.DoesNotContain("SectionPanel", Play("click " + Stages + "Stage2"));

        screen = Play("click " + Stages + "Stage1");
        Assert.Contains(Sections + "Section1/Conent \"雨夜的访客\"", screen);
        Assert.Contains(Sections + "Section2 [button, off]", screen);
        screen = Play("click " + Sections + "Section1");
        // A solved section's content joins its questions, with answers, up to the current one, and
        // the stage list is hidden.
        Assert.Contains("ContentText \"1:凶器 凶器藏在哪里？ | （花瓶里） | 2:入口 凶手从哪里进来？\"", screen);
        Assert.DoesNotContain(Stages, screen);

        // The back button steps back one level at a time: from sections to stages, then from
        // stages to the start menu.
        Assert.Contains(Stages + "Stage1", Play("click Canvas/ChoiceLevelPanel/BackBtn"));
        screen = Play("click Canvas/ChoiceLevelPanel/BackBtn");
        Assert.DoesNotContain("ChoiceLevelPanel", screen);
        Assert.Contains("StartGamePanel/bg/StartBtn", screen);
    }

    [Fact]
    public void RemoveAdsIsDeclinedByTheStoreAndWhenBoughtShowsTheHintWithNoAdsAfter()
    {
        Begin();
        Assert.Contains("ConfigPanel/bg/RemoveAdsBtn/Text \"去广告\"", Play("click Canvas/GamePanel/ConfigBtn"));
        // The store declines, so no wait panel stays and isBuy remains 0.
        Assert.DoesNotContain("IAPWaitPanel", Play("click Canvas/ConfigPanel/bg/RemoveAdsBtn"));
        Assert.Equal(0, UIGameManager._instance.isBuy);
        Assert.DoesNotContain("ConfigPanel", Play("click Canvas/ConfigPanel/bg/CloseBtn"));

        // The purchase handler is called directly with an empty Product; it saves isBuy and opens
        // the hint, which is visible without running a frame.
        Scene.Find("IAPManager").GetComponent<IAPManager>().OnPurchaseRemove(new Product());
        Assert.Equal(1, PlayerPrefs.GetInt(PersonData.isBuy));
        Assert.Contains("HintText \"看看桌上的东西。\"", Program.Show());
        log.GetStringBuilder().Clear();
        Play("click Canvas/HintPanel/bg/HintBg/ShowTextBG/CloseBtn", "click Canvas/GamePanel/HintBtn");
        Solve();
        Assert.DoesNotContain("Monetization", log.ToString());
        // After buying, hints and solves make no ad calls.
        Assert.DoesNotContain("Show_Feed", log.ToString());
    }

    [Fact]
    public void ReviewPromptClosesOrOpensThePageOnceAndIsNotShownAgain()
    {
        Program.Start(640, 1136);
        GameObject review = Scene.Find("Canvas/ReviewPanel");
        // The prompt is forced on. NoThanks hides it, and of two ReviewBtn clicks only the first
        // opens the page: splitting on OpenURL gives two parts for one occurrence. isShow is saved
        // as 1.
        review.SetActive(true);
        Assert.DoesNotContain("ReviewPanel", Play("click Canvas/ReviewPanel/bg/NoThanksBtn"));
        review.SetActive(true);
        Play("click Canvas/ReviewPanel/bg/ReviewBtn");
        review.SetActive(true);
        Play("click Canvas/ReviewPanel/bg/ReviewBtn");
        Assert.False(review.activeSelf);
        Assert.Equal(2, log.ToString().Split("OpenURL").Length);
        Assert.Equal(1, PlayerPrefs.GetInt(PersonData.isShow));

        // The fourth solve of a stage would bring the prompt, but with isShow saved it does not.
        PlayerPrefs.SetInt(PersonData.CurrentSectionId, 4);
        Begin();
        Assert.DoesNotContain("ReviewPanel", Solve());
    }

    [Fact]
    public void NetworkNoticeShowsOfflineUnlessBoughtAndHidesOnline()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        // The notice follows reachability within ten seconds either way, and does not appear when
        // isBuy is saved.
        Assert.Contains("Canvas/NetEnd/NetConnect/Text \"网络未连接\"", Program.Start(640, 1136));
        Assert.DoesNotContain("NetConnect", Play("online", "wait 10"));
        Assert.Contains("NetConnect/Text", Play("offline", "wait 10"));

        PlayerPrefs.SetInt(PersonData.isBuy, 1);
        Program.Start(640, 1136);
        Assert.DoesNotContain("NetConnect", Play("wait 10"));
    }

    [Fact]
    public void BackKeyToastsThenQuitsWhenPressedTwiceQuickly()
    {
        Program.Start(640, 1136);
        // Escape held through the two frames of wait 0.2 counts once; after two seconds, back
        // toasts again. Three split parts mean two toasts, and a back right after quits.
        Input.keys.Add(KeyCode.Escape);
        Play("wait 0.2");
        Input.keys.Clear();
        Play("wait 2", "back");
        Assert.Equal(3, log.ToString().Split("makeToast(再次按下返回退出!)").Length);
        Assert.False(Application.quitting);
        Play("back");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void AdBridgeShowsBannerFeedEveryFourthInterstitialAndRewards()
    {
        Begin();
        AdmobInterface.instance.ShowRect();
        AdmobInterface.instance.HideRect();
        // Only the fourth interstitial call reaches the Android bridge.
        for (int i = 0; i < 3; i++)
        {
            AdmobInterface.instance.ShowInterstitialIE();
        }
        Assert.DoesNotContain("Show_V_inters", log.ToString());
        AdmobInterface.instance.ShowInterstitialIE();
        bool rewarded = false;
        AdmobInterface.instance.ShowRewardVideo(() => rewarded = true);
        // TestBackCall runs the reward callback that was passed to ShowRewardVideo.
        AdmobInterface.instance.xmad.TestBackCall();
        Assert.True(rewarded);
        string calls = log.ToString();
        foreach (string call in new[] { "Banner()", "Show_Feed()", "Hid_Banner()", "Hid_Feed()", "Show_V_inters()", "Show_V_Reward()" })
        {
            Assert.Contains(call, calls);
        }
    }

    [Fact]
    public void SpinnerTurnsAdPanelClosesAndHiddenPanelsTakeNoClicks()
    {
        Program.Start(640, 1136);
        Ads.Instance.ShowWaitPanel();
        // The spinner has turned 180 degrees after one second, and the panel is gone after two.
        Assert.Contains("AdsWaitPanel/Spinner <loading> turned (0, 0, 180)", Play("wait 1"));
        Assert.DoesNotContain("AdsWaitPanel", Play("wait 1"));

        GameObject ad2 = Scene.Find("Canvas/Ad2Panel");
        ad2.SetActive(true);
        Play("click Canvas/Ad2Panel/bg/CloseBtn");
        Assert.False(ad2.activeSelf);

        // StartGamePanel is not shown at launch, so its button takes no click and the game panel
        // stays shut.
        Assert.DoesNotContain("GamePanel", Play("click Canvas/StartGamePanel/bg/StartBtn"));
        Assert.False(UIGameManager._instance.GetPanel<BasePanel>(PanelName.GamePanel).IsShow);
    }
}
