/*
 * At start, fits the UI to the screen. In landscape, every registered panel is rotated 90 degrees
 * and the canvas scale uses a 1136 by 640 reference; otherwise it uses 640 by 1136. It then gives
 * its AudioSource to UIGameManager and opens the start image panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ui资源管理，解决构建Android和Ios的的屏幕自适应及缩放系数问题
/// </summary>
public class UICamera : MonoBehaviour
{
    public GameObject canvas;

    float screenHeight;
    float screenWidht;

    // Use this for initialization
    void Start()
    {
        canvas = GameObject.Find("Canvas");

        screenHeight = Screen.height;//获取屏幕高度
        screenWidht = Screen.width;//获取屏幕宽度

        if (screenWidht > screenHeight)//当屏幕宽度大于高度时
        {
            //旋转Panel，旋转canvas的视觉效果
            ChangeDirection();
            //改变UI的缩放比例，以1136为X轴瓶颈构筑未来计算比例
            ChangeScaleFactor(1136, 640);
        }
        else
        {
            //改变UI的缩放比例，以640为X轴瓶颈构筑未来计算比例
            ChangeScaleFactor(640, 1136);
        }
        UIGameManager._instance.audioSource = this.GetComponent<AudioSource>();
        UIGameManager._instance.OpenPanel(PanelName.StartImage);  
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void ChangeDirection()
    {
        // Only panels already in panelList when this Start runs are rotated.
        foreach(KeyValuePair< PanelName ,BasePanel> k in UIGameManager._instance.panelList)
        {
            k.Value.transform.Rotate(new Vector3(0, 0, 90));//旋转transform轴
        }
    }

    private void ChangeScaleFactor(int width,int height)
    {
        // The scale is the largest that fits the reference inside the screen. Example for a 1080
        // by 1920 portrait screen: 1920/1136 is about 1.69, and 1.69 times 640 is about 1082,
        // which exceeds 1080, so width limits the scale and it becomes 1080/640 = 1.6875.
        float scaleFactor = screenHeight / height;

        if (screenWidht < scaleFactor * width)
        {
            scaleFactor = screenWidht / width;
        }
        canvas.GetComponent<CanvasScaler>().scaleFactor = scaleFactor;
    }
}
