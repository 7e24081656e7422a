/*
 * A persistent singleton that fetches the current Android activity in Start and lets the back key
 * quit the game only when it is pressed twice within 1.5 seconds; the first press shows a native
 * toast.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BdLianYun : MonoBehaviour
{

    public static BdLianYun instance;
    

    private AndroidJavaClass jc = null;
    private AndroidJavaObject jo = null;

    static int escapeTimes = 0;

    void Start()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            if (instance != this)
                Destroy(transform.gameObject);
        }
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    void Update()
    {
        //实现按两次返回键退出游戏
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (jo != null && escapeTimes == 0)
            {
                jo.Call("makeToast", "再次按下返回退出!");
            }
            // Example: the first press shows the toast, sets escapeTimes to 1 and starts Wait. A
            // second press within 1.5 seconds raises it to 2 and quits. Otherwise Wait resets it
            // to 0.
            escapeTimes += 1;
            StartCoroutine("Wait");
            if (escapeTimes > 1)
            {
                StopCoroutine("Wait");
                Application.Quit();
            }
        }
    }

    //延迟1.5秒设置back计数重置为0
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f);
        escapeTimes = 0;
    }
}
