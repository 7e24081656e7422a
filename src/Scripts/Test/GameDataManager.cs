/*
 * A lazily created holder for parsed game data. Each UpdateData call parses one JSON document into
 * a JsonData and appends it to jsonDataList, while UpdateStageNum replaces stageConfig. Both
 * return 0 and leave state unchanged for null or empty input, and return 1 otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameDataManager
{
    private static GameDataManager m_instance;
    [SerializeField]
    public List<JsonData> jsonDataList = new List<JsonData>();
    private JsonData jsonData = new JsonData();
    [SerializeField]
    public StageConfigData stageConfig;

    public static GameDataManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameDataManager();
            }
            return m_instance;
        }
    }
    //将stage数据解析为stageData类型并存到数组中
    public int UpdateData(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }

        this.jsonData = JsonUtility.FromJson<JsonData>(json);
        // Nothing is checked for duplicates, so parsing the same text twice adds two entries.
        this.jsonDataList.Add(jsonData);

        return 1;
    }
    public int UpdateStageNum(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }

        this.stageConfig = JsonUtility.FromJson<StageConfigData>(json);

        return 1;
    }
}
