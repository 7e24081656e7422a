/*
 * A per-stage entry in StageConfigData that holds one path string for each language and an integer
 * sectionNum.
 */
using UnityEngine;

[System.Serializable]
public class UseStageData 
{
    public int stageId;
    public string CnStagePath;
    public string EnStagePath;
    public string RuStagePath;
    public int sectionNum;
}
