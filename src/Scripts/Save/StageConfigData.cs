/*
 * An integer stageNum plus a list of UseStageData entries, parsed from JSON by
 * GameDataManager.UpdateStageNum.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StageConfigData
{
    public int stageNum;

    [SerializeField]
    public List<UseStageData> stage;
}
