/*
 * On Awake, moves this object under endPos and shows it when the device is offline and isBuy is 0;
 * otherwise moves it under startPos and hides it.
 */
using UnityEngine;

public class NetConnect : MonoBehaviour
{
    public Transform startPos;
    public Transform endPos;

    void Awake()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable && UIGameManager._instance.isBuy == 0)
        {
            ShowNotNet();
        }
        else
        {
            ShowRecommend();
        }
    }

    public void ShowRecommend()
    {
        // Passing false keeps the local position, so the object takes the same local offset under
        // its new parent.
        transform.SetParent(startPos, false);
        gameObject.SetActive(false);
    }

    public void ShowNotNet()
    {
        transform.SetParent(endPos, false);
        gameObject.SetActive(true);
    }
}
