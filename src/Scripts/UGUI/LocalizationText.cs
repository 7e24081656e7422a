/*
 * At Start, treats the Text's current content as a key and replaces it with the localized value.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationText : MonoBehaviour
{
    void Start()
    {
        string textName = this.GetComponent<Text>().text;
        this.GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(textName);
    }
}
