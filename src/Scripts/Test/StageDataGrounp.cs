/*
 * A ScriptableObject asset holding a list of StageConfigData, to which Test appends
 * GameDataManager's current config.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageDataGrounp : ScriptableObject
{
    [SerializeField]
    public List<StageConfigData> stageConfig;

}
