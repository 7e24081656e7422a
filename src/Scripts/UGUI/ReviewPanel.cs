/*
 * A review prompt that starts hidden. Both buttons close it. The review button first calls Comment
 * and saves isShow as 1 in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviewPanel : MonoBehaviour
{
    Button noThanksBtn;
    Button reviewBtn;

    int num;
    
    void Start()
    {
        noThanksBtn = transform.Find("bg/NoThanksBtn").GetComponent<Button>();
        reviewBtn = transform.Find("bg/ReviewBtn").GetComponent<Button>();

        noThanksBtn.onClick.AddListener(OnNoThanksBtn);
        reviewBtn.onClick.AddListener(OnReviewBtn);
        
        gameObject.SetActive(false);
    }

    void OnNoThanksBtn()//关闭界面方法
    {
        gameObject.SetActive(false);
    }

    void OnReviewBtn()//调用去评论方法
    {
        // Once isShow is 1, the review button only closes the panel, so Comment runs at most once
        // per saved state.
        if (UIGameManager._instance.isShow == 0)
        {
            UIGameManager._instance.Comment();
            UIGameManager._instance.isShow = 1;
            PlayerPrefs.SetInt(PersonData.isShow, UIGameManager._instance.isShow);
        }
        gameObject.SetActive(false);
    }
}
