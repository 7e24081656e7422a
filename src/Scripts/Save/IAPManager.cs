using UnityEngine.Purchasing;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Receives Unity IAP purchase results. Every handler hides the spinner.
/// </summary>
public class IAPManager : MonoBehaviour
{
    //转菊花
    public GameObject waitPanel;
    public int isBuy;

    /// <summary>
    /// 展示转菊花界面
    /// 最长5秒后则隐藏
    /// </summary>
    public void ShowWaitPanel()
    {
        // Cancelling before Invoke restarts the 5-second timeout, so an earlier Invoke cannot hide
        // a newer spinner early.
        CancelInvoke("HideWaitPanel");
        waitPanel.SetActive(true);
        Invoke("HideWaitPanel", 5f);
    }
    /// <summary>
    /// 隐藏转菊花界面
    /// </summary>
    private void HideWaitPanel()
    {
        waitPanel.SetActive(false);
    }

    //下面1-4四个product都是go商店中生成的产品名称 这个命名方式和go商店后台中去除packagename剩下的一致
    //购买失败订阅失败会报错所以写成四个独立的了
    //购买成功后收到反馈删除菊花界面
    //以下方法为消耗品
    /// <summary>
    /// 内购成功方法
    /// 消耗品1
    /// </summary>
    /// <param name="product"></param>
    public void OnPurchaseComplete1(Product product)
    {
        HideWaitPanel();
    }
    /// <summary>
    /// 内购成功方法
    /// 消耗品2
    /// </summary>
    /// <param name="product"></param>
    public void OnPurchaseComplete2(Product product)
    {
        HideWaitPanel();
    }
    /// <summary>
    /// 内购成功方法
    /// 消耗品3
    /// </summary>
    /// <param name="product"></param>
    public void OnPurchaseComplete3(Product product)
    {
        HideWaitPanel();
    }

    //以下方法为非消耗品
    /// <summary>
    /// 内购成功方法
    /// 非消耗品
    /// </summary>
    /// <param name="product"></param>
    public void OnPurchaseRemove(Product product)
    {
        // Saved to PlayerPrefs first so the ad-free flag survives a restart. It is then copied
        // into the live UIGameManager before the hint and answer reopen.
        PlayerPrefs.SetInt(PersonData.isBuy, 1);//把去广告变量设定为已经购买好了
        UIGameManager._instance.isBuy = 1;
        UIGameManager._instance.openHit = true;//打开购买提示界面
        UIGameManager._instance.OpenHit();//打开提示界面方法
        UIGameManager._instance.OpenAnswer();//打开答案方法
        HideWaitPanel();
    }

    /// <summary>
    /// 购买失败方法
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        HideWaitPanel();
    }
}
