// The host's part: the game's Unity scene, built in code. Each object holds the components, children,
// fields and prefabs that the scripts use; the sprites that have no file are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using CALVOVEL;

/// <summary>
/// Builds the scene by slash-separated paths: helpers find or create the object at a path and add
/// components to it, so a repeated path reuses one object and its components stack up.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Splits only at the first slash: "Canvas/LogPanel/bg" takes the root named Canvas from
    /// Engine.roots and asks its Transform for "LogPanel/bg", while a bare name gives the root
    /// itself. Gives null when any step is missing, including objects that Prefab has taken out of
    /// the roots.
    /// </summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        GameObject root = Engine.roots.FirstOrDefault(go => go.name == parts[0]);
        Transform found = root == null || parts.Length == 1 ? root?.transform : root.transform.Find(parts[1]);
        return found?.gameObject;
    }

    /// <summary>
    /// Creates what Find misses, making missing ancestors first by recursion: with only Canvas
    /// present, "Canvas/StartGamePanel/bg/StartBtn" makes StartGamePanel, then bg, then StartBtn.
    /// Each new object starts as a root and SetParent moves it under its parent; a path with no
    /// slash stays a root.
    /// </summary>
    static GameObject Obj(string path)
    {
        GameObject found = Find(path);
        if (found != null)
        {
            return found;
        }
        int cut = path.LastIndexOf('/');
        GameObject go = new GameObject(path.Substring(cut + 1));
        if (cut > 0)
        {
            go.transform.SetParent(Obj(path.Substring(0, cut)).transform, false);
        }
        return go;
    }

    /// <summary>
    /// Adds a new component even if the object already has one of that type; on an active object, a
    /// new MonoBehaviour's Awake runs before this returns.
    /// </summary>
    static T Add<T>(string path) where T : Component, new()
    {
        return Obj(path).AddComponent<T>();
    }

    static Text Label(string path, string text)
    {
        Text label = Add<Text>(path);
        label.text = text;
        return label;
    }

    static void Key(string path, string key)
    {
        Label(path, key);
        Add<LocalizationText>(path);
    }

    /// <summary>
    /// Creating the Text child first also creates the button object as its parent, which then gets
    /// the Button. The Button is returned so a caller can attach a listener, as the remove-ads
    /// button does.
    /// </summary>
    static Button Btn(string path, string key)
    {
        Key(path + "/Text", key);
        return Add<Button>(path);
    }

    static Image Img(string path, Sprite sprite)
    {
        Image image = Add<Image>(path);
        image.sprite = sprite;
        return image;
    }

    /// <summary>
    /// A sprite with only a name set and no image data.
    /// </summary>
    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>
    /// Takes a built object out of the roots, children included, so it is no longer in the scene.
    /// Once registered, Resources.Load returns it and Instantiate copies it.
    /// </summary>
    static GameObject Prefab(string path)
    {
        GameObject prefab = Find(path);
        Engine.roots.Remove(prefab);
        return prefab;
    }

    public static void Build()
    {
        // Starts from an empty scene and clears the static singletons so none from an earlier
        // build carries over.
        Engine.Clear();
        AdmobInterface.instance = null;
        Xmad.instance = null;
        Ads.Instance = null;
        BdLianYun.instance = null;

        // Added first so UIGameManager's Awake runs here, setting _instance and loading the data
        // before the panels exist. The AudioSource on the same object becomes its btnAudio.
        Add<UIGameManager>("UIGameManager").btnAudio = Add<AudioSource>("UIGameManager");

        Add<ZTStage>("Stage");
        Add<Button>("Stage");
        Label("Stage/NumText", "");
        Label("Stage/RightText", "");
        Img("Stage/LockImage", Art("lock"));
        // Stage and Section are built as ordinary roots and then registered as prefabs;
        // ZTZhangJiePanel loads Prefab/Section.
        Resources.Register("Prefab/Stage", Prefab("Stage"));
        Add<ZTZhangJie>("Section");
        Add<Button>("Section");
        Label("Section/TitleText", "");
        Label("Section/Conent", "");
        Img("Section/LockImage", Art("lock"));
        Resources.Register("Prefab/Section", Prefab("Section"));

        IAPManager iap = Add<IAPManager>("IAPManager");
        Ads ads = Add<Ads>("Ads");
        AdmobInterface admob = Add<AdmobInterface>("AdmobInterface");
        admob.xmad = Add<Xmad>("AdmobInterface");
        Add<BdLianYun>("BdLianYun");

        Add<CanvasScaler>("Canvas");
        Img("Canvas/StartImage", Art("splash"));
        Add<ZTStartImage>("Canvas/StartImage");
        Key("Canvas/StartImage/Text", "tap");

        ZTStartGamePanel start = Add<ZTStartGamePanel>("Canvas/StartGamePanel");
        Btn("Canvas/StartGamePanel/bg/StartBtn", "start");
        Btn("Canvas/StartGamePanel/bg/ReviewBtn", "review");
        Btn("Canvas/StartGamePanel/bg/MusicBtn", "music");
        Btn("Canvas/StartGamePanel/bg/OpenBtn", "open");
        start.music = Img("Canvas/StartGamePanel/bg/MusicBtn", Resources.Load<Sprite>("Texture/top/btn_music_on"));

        Add<ZTYouXiPanel>("Canvas/GamePanel");
        // Six buttons whose names and keys follow the list, for example HintBtn with key hint;
        // these are the names ZTYouXiPanel looks up.
        foreach (string name in new[] { "Back", "Choice", "Log", "Config", "Hint", "Answer" })
        {
            Btn("Canvas/GamePanel/" + name + "Btn", name.ToLower());
        }
        Add<ZTWenTiPanel>("Canvas/QuestionPanel");
        Label("Canvas/QuestionPanel/QuestionText", "");
        Add<Image>("Canvas/QuestionPanel/Image");
        Add<ZTYouXiImage>("Canvas/QuestionPanel/Image");
        Img("Canvas/QuestionPanel/Image/RedPoint", Art("red_point"));
        Btn("Canvas/QuestionPanel/Image/AnswerBtn", "confirm");
        Img("Canvas/QuestionPanel/Image/ResultEffect", Art("result_effect"));

        Add<ZTZhangJieStrart>("Canvas/StageStrart");
        Label("Canvas/StageStrart/ShowText/Title", "");
        Label("Canvas/StageStrart/ShowText/Content", "");
        Add<ZTZhengQuePanel>("Canvas/RigthtPanel");
        Key("Canvas/RigthtPanel/Text", "right");
        Btn("Canvas/RigthtPanel/CloseBtn", "close");
        Img("Canvas/RigthtPanel/AdBG", Art("ad"));
        Add<ZTCuoWuPanel>("Canvas/NotPanel");
        Key("Canvas/NotPanel/Text", "wrong");
        Btn("Canvas/NotPanel/CloseBtn", "close");
        ZTJieXiPanel solve = Add<ZTJieXiPanel>("Canvas/SolvePanel");
        Label("Canvas/SolvePanel/bg/AnswerText", "");
        Btn("Canvas/SolvePanel/bg/NextBtn", "next");
        Add<ZTTipPanel>("Canvas/HintPanel");
        Label("Canvas/HintPanel/bg/HintBg/ShowTextBG/HintText", "");
        Btn("Canvas/HintPanel/bg/HintBg/ShowTextBG/CloseBtn", "close");
        ZTLogPanel log = Add<ZTLogPanel>("Canvas/LogPanel");
        Btn("Canvas/LogPanel/bg/ShowTextBG/CloseBtn", "close");
        log.content = Obj("Canvas/LogPanel/bg/ShowTextBG/Content").transform;
        Add<Text>("Text");
        log.textPrefab = Prefab("Text");

        Add<ZTXuanGuanPanel>("Canvas/ChoiceLevelPanel");
        Btn("Canvas/ChoiceLevelPanel/BackBtn", "back");
        Obj("Canvas/ChoiceLevelPanel/Stage Scroll View/Viewport/Content");
        Label("Canvas/ChoiceLevelPanel/RigthtNum/RightNumText", "");
        Add<ZTZhangJiePanel>("Canvas/SectionPanel");
        Obj("Canvas/SectionPanel/Section Scroll View/Viewport/Content");
        Add<ZTShowQuestionPanel>("Canvas/ShowSectionQuestionPanel");
        Label("Canvas/ShowSectionQuestionPanel/bg/TitleText", "");
        Label("Canvas/ShowSectionQuestionPanel/bg/ContentText", "");

        ZTSheZhiPanel config = Add<ZTSheZhiPanel>("Canvas/ConfigPanel");
        config.music = Img("Canvas/ConfigPanel/bg/MusicImage", Resources.Load<Sprite>("Texture/top/btn_music_on"));
        Btn("Canvas/ConfigPanel/bg/CloseBtn", "close");
        Btn("Canvas/ConfigPanel/bg/RemoveAdsBtn", "noads").onClick.AddListener(() =>
        {
            iap.ShowWaitPanel();
            iap.OnPurchaseFailed(new Product(), PurchaseFailureReason.PaymentDeclined);//商店：每次购买都被拒绝
        });

        Add<ReviewPanel>("Canvas/ReviewPanel");
        Btn("Canvas/ReviewPanel/bg/NoThanksBtn", "nothanks");
        Btn("Canvas/ReviewPanel/bg/ReviewBtn", "review");
        // Has to come after the ReviewPanel lines above, as Find gives null for a path not built
        // yet.
        solve.reviewPanel = Find("Canvas/ReviewPanel");
        Add<Ad2Panel>("Canvas/Ad2Panel");
        Btn("Canvas/Ad2Panel/bg/CloseBtn", "close");

        ads.waitPanel = Obj("Canvas/AdsWaitPanel");
        Img("Canvas/AdsWaitPanel/Spinner", Art("loading"));
        Add<RotateSelf>("Canvas/AdsWaitPanel/Spinner").speed = 180;
        ads.textPanel = Obj("Canvas/AdsTextPanel");
        Key("Canvas/AdsTextPanel/Text", "adfail");
        iap.waitPanel = Obj("Canvas/IAPWaitPanel");
        Img("Canvas/IAPWaitPanel/Spinner", Art("loading"));
        // Hidden only after their children are built, so any Awake on the spinner's RotateSelf
        // already ran while its panel was active.
        ads.waitPanel.SetActive(false);
        ads.textPanel.SetActive(false);
        iap.waitPanel.SetActive(false);

        GameObject net = Obj("Canvas/NetConnect");
        // Deactivated before NetConnect and its Text are added, so their Awake methods wait for
        // SetActive(true) below, when startPos and endPos are already set.
        net.SetActive(false);
        Key("Canvas/NetConnect/Text", "nonet");
        NetConnect netConnect = net.AddComponent<NetConnect>();
        netConnect.startPos = Obj("Canvas/NetStart").transform;
        netConnect.endPos = Obj("Canvas/NetEnd").transform;
        net.SetActive(true);
        Add<Inter>("Inter").notNet = net;

        Add<Camera>("Main Camera");
        Add<AudioSource>("Main Camera");
        Add<UICamera>("Main Camera");
    }
}
