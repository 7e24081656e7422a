/*
 * One stage with its id, name, illust string, list of SectionData and open flag; JsonData holds a
 * list of these.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StageData
{
    public int stageId;
    public string stageName;
    public string illust;
    [SerializeField]
    public List<SectionData> section;

    public bool isStageOpen;
}
