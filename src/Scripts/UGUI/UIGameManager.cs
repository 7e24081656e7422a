/*
 * Holds the game's shared state and panel registry. Awake picks a language from the system
 * setting, loads the stage config and each data set's JSON in that language, and marks stages and
 * sections open or solved against the saved maximum progress. Panels register by PanelName and are
 * shown, hidden or fetched through it. The current ids live in PlayerPrefs, while currentStage and
 * currentSection cache what they point at.
 */
using System.Collections.Generic;
using UnityEngine;
using CALVOVEL;

public class UIGameManager : MonoBehaviour
{
    public static UIGameManager _instance;

    /// <summary>
    /// Filled by each panel's Start; looking up a name that never registered throws
    /// KeyNotFoundException.
    /// </summary>
    public Dictionary<PanelName, BasePanel> panelList = new Dictionary<PanelName, BasePanel>();
    public StageConfigData stageconfig;
    public List<JsonData> jsonDataList;
    public StageData currentStage;
    public SectionData currentSection;
    public string language;
    public int isBuy;
    public int isShow;
    public int maxJsonId;
    public int maxStageId;
    public int maxSectionId;
    public bool openHit;
    public AudioSource audioSource;
    public AudioSource btnAudio;

    /// <summary>
    /// Ids are 1-based and default to 1, and every get and set goes straight to PlayerPrefs.
    /// </summary>
    public int CurrentJsonId
    {
        get { return PlayerPrefs.GetInt(PersonData.CurrentJsonId, 1); }
        set { PlayerPrefs.SetInt(PersonData.CurrentJsonId, value); }
    }

    public int CurrentStageId
    {
        get { return PlayerPrefs.GetInt(PersonData.CurrentStageId, 1); }
        set { PlayerPrefs.SetInt(PersonData.CurrentStageId, value); }
    }

    public int CurrentSectionId
    {
        get { return PlayerPrefs.GetInt(PersonData.CurrentSectionId, 1); }
        set { PlayerPrefs.SetInt(PersonData.CurrentSectionId, value); }
    }

    void Awake()
    {
        _instance = this;
        LocalizationManager.GetInstance.Init();
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            language = "Cn";
        }
        else if (Application.systemLanguage == SystemLanguage.Russian)
        {
            language = "Ru";
        }
        else
        {
            language = "En";
        }
        isBuy = PlayerPrefs.GetInt(PersonData.isBuy);
        isShow = PlayerPrefs.GetInt(PersonData.isShow);

        GameDataManager.Instance.UpdateStageNum(Resources.Load<TextAsset>("StageConfig").text);
        stageconfig = GameDataManager.Instance.stageConfig;
        // Cleared before loading; each data set's place in the list, in config order, is its
        // 1-based json id.
        GameDataManager.Instance.jsonDataList.Clear();
        foreach (UseStageData item in stageconfig.stage)
        {
            string path = language == "Cn" ? item.CnStagePath : language == "Ru" ? item.RuStagePath : item.EnStagePath;
            GameDataManager.Instance.UpdateData(Resources.Load<TextAsset>(path).text);
        }
        jsonDataList = GameDataManager.Instance.jsonDataList;

        maxJsonId = PlayerPrefs.GetInt(PersonData.maxJsonId, 1);
        maxStageId = PlayerPrefs.GetInt(PersonData.maxStageId, 1);
        maxSectionId = PlayerPrefs.GetInt(PersonData.maxSectionId, 1);
        // Progress key (json*100 + stage)*100 + section: max 10203 means data set 1, stage 2,
        // section 3. The order holds while stage and section ids stay below 100.
        int max = (maxJsonId * 100 + maxStageId) * 100 + maxSectionId;
        for (int i = 0; i < jsonDataList.Count; i++)
        {
            foreach (StageData stage in jsonDataList[i].stage)
            {
                // With max 10203, stages 1 and 2 of data set 1 open because their first keys are
                // within it, and stage 3 stays locked. Sections 10201 and 10202 count as solved,
                // and 10203 is open but unsolved.
                stage.isStageOpen = ((i + 1) * 100 + stage.stageId) * 100 + 1 <= max;
                foreach (SectionData section in stage.section)
                {
                    int id = ((i + 1) * 100 + stage.stageId) * 100 + section.sectionId;
                    section.isSectionOpen = id <= max;
                    section.isPrefect = id < max;
                }
            }
        }
        // The saved current ids must exist in the loaded data, or these indexes go out of range.
        currentStage = GetStage(CurrentStageId, CurrentJsonId);
        currentSection = currentStage.section[CurrentSectionId - 1];
    }

    public void AddPanel(PanelName panelName, BasePanel panel)
    {
        panelList[panelName] = panel;
    }

    public T GetPanel<T>(PanelName panelName) where T : BasePanel
    {
        return panelList[panelName] as T;
    }

    public GameObject GetObj(PanelName panelName)
    {
        return panelList[panelName].gameObject;
    }

    public void OpenPanel(PanelName panelName)
    {
        panelList[panelName].Show();
    }

    public void ClosePanel(PanelName panelName)
    {
        panelList[panelName].Hide();
    }

    /// <summary>
    /// Takes the stage id before the json id, both 1-based.
    /// </summary>
    public StageData GetStage(int stageId, int jsonId)
    {
        return jsonDataList[jsonId - 1].stage[stageId - 1];
    }

    public int GetSectionNum(int jsonId)
    {
        return stageconfig.stage[jsonId - 1].sectionNum;
    }

    /// <summary>
    /// Called together with OpenAnswer; openHit makes exactly one of the pair act.
    /// </summary>
    public void OpenHit()
    {
        if (openHit)
        {
            GetObj(PanelName.HintPanel).GetComponent<ZTTipPanel>().ChanegeHintInfo();
            OpenPanel(PanelName.HintPanel);
        }
    }

    public void OpenAnswer()
    {
        if (!openHit)
        {
            OpenPanel(PanelName.SolvePanel);
        }
    }

    public void Comment()
    {
        GetPanel<ZTStartGamePanel>(PanelName.StartGamePanel).OnReviewBtn();
    }
}
