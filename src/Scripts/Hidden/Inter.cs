/*
 * Every ten seconds, checks network reachability and activates notNet when the device is offline
 * and UIGameManager's isBuy is 0; otherwise it deactivates notNet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Inter : MonoBehaviour
{
    public GameObject notNet;

    void Start()
    {
        StartCoroutine(Refresh());
    }

    IEnumerator Refresh()
    {
        // The loop runs for the lifetime of this component, and the first check happens only after
        // the first ten-second wait.
        while (true)
        {
            yield return new WaitForSeconds(10);
            if (Application.internetReachability == NetworkReachability.NotReachable && UIGameManager._instance.isBuy == 0)//没有连接到互联网的时候激活
            {
                if (!notNet.activeInHierarchy)
                {
                    notNet.SetActive(true);
                }
            }
            else
            {
                if (notNet.activeInHierarchy)
                {
                    notNet.SetActive(false);
                }
            }
        }
    }
}
