/*
 * Bridges Unity to a native Android ad object. Start obtains that object by passing this
 * GameObject's name, initializes it with the placement ids, and then staggers feed, interstitial
 * and reward setup at 0.5, 1 and 1.5 seconds. Each show and hide method is a single native call
 * guarded by a null check on jo, so it does nothing when the native object is missing. Show_Reward
 * stores a callback, and TestBackCall later runs it.
 */
using System;
using UnityEngine;

public class Xmad : MonoBehaviour
{
    public static Xmad instance;
    private AndroidJavaClass jc = null;
    private AndroidJavaObject jo = null;
    /// <summary>
    /// Set by Show_Reward and invoked by TestBackCall. A later Show_Reward overwrites the earlier
    /// callback.
    /// </summary>
    private Action backCall;


    //mis id
    //应用id
    private string APP_ID_id = "YOUR_APP_ID";
    //开屏竖屏id
    private string VSplash_id = "YOUR_VSPLASH_ID";
    //开屏横屏id
    private string HSplash_id = "0";
    //竖屏插屏id
    private string VInterstitial_id = "YOUR_VINTERSTITIAL_ID";
    //横屏插屏id
    private string HInterstitial_id = "0";
    //原生实质
    private string NewsFeed_id = "YOUR_NEWSFEED_ID";
    //banner id
    private string Banner_id = "YOUR_BANNER_ID";
    //竖屏激励广告
    private string VRewardVideo_id = "YOUR_VREWARDVIDEO_ID";
    //横屏激励广告
    private string HRewardVideo_id = "0";
    //浮窗广告
    private string Float_id = "0";
    //模板广告
    private string TEMPLATE_id = "0";


    void Start()
    {
        if (instance == null)
        {
            // A duplicate still runs the rest of Start in this frame, because Destroy only takes
            // effect at the end of the frame.
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            if (instance != this)
                Destroy(transform.gameObject);
        }

        jc = new AndroidJavaClass("com.norralor.detective.mi.MainActivity");
        jo = jc.CallStatic<AndroidJavaObject>("GetInstance", this.gameObject.name);
        // The ids are passed positionally, so their order must match the parameter list of the
        // native Init.
        jo.Call("Init", APP_ID_id, VSplash_id, HSplash_id, VInterstitial_id, HInterstitial_id,
            NewsFeed_id, Banner_id, VRewardVideo_id, HRewardVideo_id, Float_id, TEMPLATE_id);

        // These three methods are invoked by name string, so renaming any of them silently skips
        // its setup. The delays space them 0.5 seconds apart after the native Init.
        Invoke("Init_Feed", 0.5f);
        Invoke("Init_inters", 1f);
        Invoke("Init_Reward", 1.5f);
    }

    //初始化横幅
    public void Banner()
    {
        // jo is null until Start has obtained it, so calls made before then are silently dropped.
        if (jo != null)
        {
            jo.Call("Banner");
            Debug.Log("ad banner");
        }
    }
    //隐藏横幅
    public void Hid_Banner()
    {
        if (jo != null)
        {
            jo.Call("Hid_Banner");
            Debug.Log("ad banner");
        }
    }
    //初始化浮窗
    public void Show_Float()
    {
        if (jo != null)
        {
            jo.Call("AdFloat");
            Debug.Log("ad banner");
        }
    }
    //隐藏浮窗
    public void Hid_Float()
    {
        if (jo != null)
        {
            jo.Call("Hid_Float");
            Debug.Log("ad banner");
        }
    }
    //初始化模板广告
    public void Show_Template()
    {
        if (jo != null)
        {
            jo.Call("Template");
            Debug.Log("ad Show_Template");
        }
    }
    //隐藏模板
    public void Hid_Template()
    {
        if (jo != null)
        {
            jo.Call("Hid_Template");
            Debug.Log("ad banner");
        }
    }
    //初始化原生list
    public void Init_Feed()
    {
        if (jo != null)
        {
            jo.Call("Init_Feed");
            Debug.Log("ad Init_Feed");
        }
    }
    //显示原生list
    public void Show_Feed()
    {
        if (jo != null)
        {
            jo.Call("Show_Feed");
            Debug.Log("ad Show_Feed");
        }
    }
    //隐藏原生list
    public void Hid_Feed()
    {
        if (jo != null)
        {
            jo.Call("Hid_Feed");
            Debug.Log("ad Hid_Feed");
        }
    }
    //初始化插屏
    public void Init_inters()
    {
        if (jo != null)
        {
            jo.Call("Init_V_inters");
            Debug.Log("ad Init_inters");
        }
    }
    //显示插屏
    public void Show_inters()
    {
        if (jo != null)
        {
            jo.Call("Show_V_inters");
            Debug.Log("ad Show_inters");
        }
    }
    //隐藏插屏
    public void Hid_inters()
    {
        if (jo != null)
        {
            jo.Call("Hid_V_inters");
            Debug.Log("ad Hid_inters");
        }
    }
    //初始化视屏激励
    public void Init_Reward()
    {
        if (jo != null)
        {
            jo.Call("Init_V_Reward", this.gameObject.name);
            Debug.Log("ad Init_Reward");
        }
    }
    //显示视屏激励
    public void Show_Reward(Action back)
    {
        if (jo != null)
        {
            // The callback is stored only when the native object exists; without it, back is never
            // kept and so is never run.
            backCall = back;
            jo.Call("Show_V_Reward");
            Debug.Log("ad Show_Reward");
        }
    }
    //隐藏视屏激励
    public void Hid_Reward()
    {
        if (jo != null)
        {
            jo.Call("Init_H_Reward");
            Debug.Log("ad Hid_Reward");
        }
    }

    public void TestBackCall()
    {
        // backCall is null until Show_Reward has stored one, so calling this first throws a
        // NullReferenceException.
        backCall();
        Debug.Log("aaaaaaaaaaaa");
    }

}
