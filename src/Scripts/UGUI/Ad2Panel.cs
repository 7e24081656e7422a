/*
 * Finds the bg/CloseBtn child, makes it hide this panel, and hides the panel as soon as Start
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ad2Panel : MonoBehaviour
{
    Button closeBtn;

    void Start()
    {
        closeBtn = transform.Find("bg/CloseBtn").GetComponent<Button>();

        closeBtn.onClick.AddListener(OnCloseBtn);

        gameObject.SetActive(false);
    }

    void OnCloseBtn()
    {
        gameObject.SetActive(false);
    }
}
