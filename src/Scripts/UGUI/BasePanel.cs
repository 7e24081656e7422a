/*
 * Panels are shown and hidden through a CanvasGroup added in Start. A hidden panel stays active
 * but is invisible and lets clicks pass through.
 */
using UnityEngine;

/// <summary>
/// ChangeDirection的时候避免大小发生拉伸
/// </summary>
public class BasePanel : MonoBehaviour
{
    private CanvasGroup m_CanvasGroup;

    private bool isShow = false;

    public bool IsShow { get { return isShow; }  }

    protected virtual void Start()
    {
        //自动添加一个CanvasGroup组件
        m_CanvasGroup = gameObject.AddComponent<CanvasGroup>();
    }

    public virtual void Show()
    {
        isShow = true;
        m_CanvasGroup.alpha = 1;
        m_CanvasGroup.blocksRaycasts = true;
    }

    public virtual void  Hide()
    {
        isShow = false;
        m_CanvasGroup.alpha = 0;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
