/*
 * Tests the game's data layer, running the real game code under the host: saved progress restored
 * at launch, the works data chosen by language, localization from resources and from streaming
 * assets, JSON parsing and saving, the data groups, and the event center's typed listeners. Each
 * test starts from Fresh's reset state and reads the game's static instances after Program.Start.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests : Fresh
{
    [Fact]
    public void SavedProgressOpensAndSolvesUpToItAndSetsTheCurrentQuestion()
    {
        // With max 2/3 and current 2/2 saved, launch should mark stage 1 and the earlier questions
        // of stage 2 as solved, leave index 2 of stage 2 open but unsolved, lock index 3, and make
        // list index 1 the current question.
        PlayerPrefs.SetInt(PersonData.maxStageId, 2);
        PlayerPrefs.SetInt(PersonData.maxSectionId, 3);
        PlayerPrefs.SetInt(PersonData.CurrentStageId, 2);
        PlayerPrefs.SetInt(PersonData.CurrentSectionId, 2);
        Program.Start(640, 1136);
        UIGameManager game = UIGameManager._instance;
        List<SectionData> stage2 = game.GetStage(2, 1).section;
        Assert.True(game.GetStage(1, 1).isStageOpen && game.GetStage(2, 1).isStageOpen);
        Assert.False(game.GetStage(1, 2).isStageOpen);
        Assert.True(game.GetStage(1, 1).section[3].isPrefect && stage2[1].isPrefect);
        Assert.True(stage2[2].isSectionOpen && !stage2[2].isPrefect);
        Assert.False(stage2[3].isSectionOpen);
        Assert.Same(stage2[1], game.currentSection);
        Assert.Equal(1, game.GetSectionNum(2));
    }

    [Fact]
    public void LanguageChoosesTheWorksPathAndASecondLoadAddsNoCopies()
    {
        // Russian selects the Ru works and Japanese falls back to En; the second launch reloads
        // the data, and the counts show that the list was replaced, not appended to.
        Application.systemLanguage = SystemLanguage.Russian;
        Program.Start(640, 1136);
        Assert.Equal("Ru", UIGameManager._instance.language);
        Application.systemLanguage = SystemLanguage.Japanese;
        Program.Start(640, 1136);
        Assert.Equal("En", UIGameManager._instance.language);
        Assert.Equal(2, UIGameManager._instance.jsonDataList.Count);
        Assert.Equal(2, UIGameManager._instance.jsonDataList[0].stage.Count);
    }

    [Fact]
    public void LocalizationReadsResourcesAndStreamingAssets()
    {
        LocalizationManager.GetInstance.Init();
        Assert.Equal("Chinese", LocalizationManager.GetInstance.language);
        Assert.Equal("开始游戏", LocalizationManager.GetInstance.GetValue("start"));
        Assert.Null(LocalizationManager.GetInstance.GetValue("missing"));

        LocalizationManager fromFile = new LocalizationManager { language = "Chinese" };
        // Read is a coroutine enumerator, so stepping it by hand runs it to the end without any
        // frames.
        IEnumerator read = fromFile.Read();
        while (read.MoveNext())
        {
        }
        Assert.Equal("网络未连接", fromFile.GetValue("nonet"));
    }

    [Fact]
    public void DataToolsParseSaveLoadAndStoreIntoTheGroups()
    {
        // Empty or null text returns 0, while the shipped StageConfig returns 1 and holds two
        // stages.
        Assert.Equal(0, GameDataManager.Instance.UpdateData(""));
        Assert.Equal(0, GameDataManager.Instance.UpdateStageNum(null));
        Assert.Equal(1, GameDataManager.Instance.UpdateStageNum(Resources.Load<TextAsset>("StageConfig").text));
        Assert.Equal(2, GameDataManager.Instance.stageConfig.stageNum);

        string path = Path.Combine(Path.GetTempPath(), "gametool-test.json");
        // File.Delete ignores a missing file; deleting first keeps a file left by an earlier run
        // from passing the read-back.
        File.Delete(path);
        GameTool.Save(path, GameDataManager.Instance.stageConfig);
        Assert.Equal("Stage/Stage2", GameTool.GetData<StageConfigData>(path).stage[1].CnStagePath);

        Test test = new GameObject("Test").AddComponent<Test>();
        test.jsonData = ScriptableObject.CreateInstance<JsonDataGrounp>();
        test.stageConfig = ScriptableObject.CreateInstance<StageDataGrounp>();
        test.Init();
        // Same checks identity, so Init must hand the groups the manager's own objects, not
        // copies.
        Assert.Same(GameDataManager.Instance.jsonDataList, test.jsonData.jsonDataGrounp);
        Assert.Same(GameDataManager.Instance.stageConfig, test.stageConfig.stageConfig[0]);
    }

    [Fact]
    public void EventCenterAddsBroadcastsRemovesAndRefusesMismatchedDelegates()
    {
        EventType type = (EventType)1;
        int heard = 0;
        CallBack<int> add = n => heard += n;
        EventCenter.AddListener(type, add);
        EventCenter.BroadCast(type, 5);
        Assert.Equal(5, heard);
        // The type now holds an int handler, so a handler without parameters is refused, a
        // broadcast without an argument throws, and removing a mismatched or already removed
        // handler throws; heard staying at 5 shows that the removal took effect.
        Assert.Throws<System.Exception>(() => EventCenter.AddListener(type, () => heard++));
        Assert.Throws<System.Exception>(() => EventCenter.BroadCast(type));
        Assert.Throws<System.Exception>(() => EventCenter.RemoveListener(type, () => heard++));
        EventCenter.RemoveListener(type, add);
        EventCenter.BroadCast(type, 5);
        Assert.Equal(5, heard);
        Assert.Throws<System.Exception>(() => EventCenter.RemoveListener(type, add));
    }
}
