/*
 * A lazily created single instance that holds a key-to-text dictionary read from a language file.
 * GetLanguage picks the file name from the system language. Init clears the dictionary and fills
 * it from the Resources text asset of that name. Read is a coroutine that adds lines from a file
 * of the same name under StreamingAssets, using the language that Init has already set. Both
 * loaders parse each line as key=value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class LocalizationManager
{
    private static LocalizationManager _instance;
    private Dictionary<string, string> dic = new Dictionary<string, string>();
    public const string chinese = "Chinese";
    public const string english = "Chinese";
    const string japanese = "Chinese";
    const string russian = "Chinese";
    public string language;

    public static LocalizationManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();
            }
            return _instance;
        }
    }

    public static string GetLanguage()
    {
        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            return chinese;
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return chinese;
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return japanese;
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            return english;
        }
        // Any system language not matched above falls through to the english constant.
        return english;
    }

    public void Init()//读取文件的方式进行国际化的方法
    {
        dic.Clear();
        language = GetLanguage();
        Debug.Log(language);
        TextAsset txt = Resources.Load<TextAsset>(language);
        string[] lines = txt.text.Split('\n');
        foreach (var item in lines)
        {
            if (item == null)
            {
                continue;
            }
            // A line with no '=' is skipped. For key=a=b the split gives three parts and only a is
            // stored. If a key repeats, its first value wins.
            string[] strArr = item.Split('=');
            if (strArr.Length > 1 && !dic.ContainsKey(strArr[0]))
            {
                dic.Add(strArr[0], strArr[1]);
            }
        }
    }

    public string GetValue(string key)
    {
        // A missing key returns null rather than the key itself, so callers receive null for
        // untranslated text.
        if (!dic.ContainsKey(key))
        {
            return null;
        }
        string value = null;
        dic.TryGetValue(key, out value);
        return value;
    }

    public IEnumerator Read()//读取文件的协程
    {
        UnityWebRequest request = UnityWebRequest.Get(Application.streamingAssetsPath + "/" + language);
        yield return request.SendWebRequest();
        string[] lines = request.downloadHandler.text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i] == null)
            {
                continue;
            }
            string[] strArr = lines[i].Split('=');
            // Keys already present, whether from Init or from earlier lines, are kept, so Read
            // only adds keys the dictionary lacks.
            if (strArr.Length < 2 || strArr[0] == null || dic.ContainsKey(strArr[0]))
            {
                continue;
            }
            dic.Add(strArr[0], strArr[1]);
        }
    }
}
