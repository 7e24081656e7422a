/*
 * On Start, copies GameDataManager's parsed data into the two assigned ScriptableObject assets.
 * The JSON list is shared by reference, and the current stage config is appended.
 */
using System.Collections.Generic;
using UnityEngine;

public class Test : MonoBehaviour
{
    //存储消息的容器
    public JsonDataGrounp jsonData;
    public StageDataGrounp stageConfig;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    //执行各种函数，初始化
    public void Init()
    {
        JsonData();
        StageConfig();
    }

    //预存题目数据的方法
    public void JsonData()
    {
        List<JsonData> jsonDatas = GameDataManager.Instance.jsonDataList;
        this.jsonData.jsonDataGrounp = jsonDatas;
    }

    //预存列表数据的方法
    public void StageConfig()
    {
        // Every Init call adds one more entry, and the asset's list must already be non-null.
        this.stageConfig.stageConfig.Add(GameDataManager.Instance.stageConfig);
    }
}
