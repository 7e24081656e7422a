/*
 * Solution panel, registered as SolvePanel. Show fills in the current section's answer. Next marks
 * that section solved, steps to the following section, stage or data set, and opens it. It raises
 * the saved maximum when that position is passed and saves the new position before showing the
 * question panel again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTJieXiPanel : BasePanel
    {
        private Text answerText;
        private Button nextBtn;

        public GameObject reviewPanel;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.SolvePanel, this);
            answerText = transform.Find("bg/AnswerText").GetComponent<Text>();
            nextBtn = transform.Find("bg/NextBtn").GetComponent<Button>();
            nextBtn.onClick.AddListener(OnNextBtn);
            Hide();
        }

        public override void Show()
        {
            base.Show();
            answerText.text = UIGameManager._instance.currentSection.answer;
        }

        private void OnNextBtn()
        {
            // Counted only the first time, so viewing the solution again does not add to the right
            // count.
            if (!UIGameManager._instance.currentSection.isPrefect)
            {
                UIGameManager._instance.currentSection.isPrefect = true;
                UIGameManager._instance.GetPanel<ZTXuanGuanPanel>(PanelName.ChoiceLevelPanel).AddRigthNum();
            }

            int jsonId = UIGameManager._instance.CurrentJsonId;
            int stageId = UIGameManager._instance.CurrentStageId;
            int sectionId = UIGameManager._instance.CurrentSectionId + 1;
            // Ids are 1-based: in a stage of four sections, section 4 gives 5 > 4, so section 1 of
            // the next stage follows.
            bool isFinish = sectionId > UIGameManager._instance.currentStage.section.Count;
            if (isFinish)//下一日记
            {
                stageId++;
                sectionId = 1;
            }
            if (stageId > UIGameManager._instance.jsonDataList[jsonId - 1].stage.Count)//下一作品
            {
                jsonId++;
                stageId = 1;
            }
            if (jsonId > UIGameManager._instance.jsonDataList.Count)//已是最后一题
            {
                jsonId = UIGameManager._instance.CurrentJsonId;
                stageId = UIGameManager._instance.CurrentStageId;
                sectionId = UIGameManager._instance.CurrentSectionId;
            }

            StageData stage = UIGameManager._instance.GetStage(stageId, jsonId);
            stage.isStageOpen = true;
            stage.section[sectionId - 1].isSectionOpen = true;
            // Compares position keys: data set 2, stage 3, section 4 gives 20304. Only a key above
            // the saved maximum updates it, both in memory and in PlayerPrefs.
            if ((jsonId * 100 + stageId) * 100 + sectionId > (UIGameManager._instance.maxJsonId * 100 + UIGameManager._instance.maxStageId) * 100 + UIGameManager._instance.maxSectionId)
            {
                UIGameManager._instance.maxJsonId = jsonId;
                UIGameManager._instance.maxStageId = stageId;
                UIGameManager._instance.maxSectionId = sectionId;
                PlayerPrefs.SetInt(PersonData.maxJsonId, jsonId);
                PlayerPrefs.SetInt(PersonData.maxStageId, stageId);
                PlayerPrefs.SetInt(PersonData.maxSectionId, sectionId);
            }

            // Worked out before the current ids are overwritten; a new stage also opens the stage
            // intro panel.
            bool isNewStage = jsonId != UIGameManager._instance.CurrentJsonId || stageId != UIGameManager._instance.CurrentStageId;
            UIGameManager._instance.CurrentJsonId = jsonId;
            UIGameManager._instance.CurrentStageId = stageId;
            UIGameManager._instance.CurrentSectionId = sectionId;

            Hide();
            UIGameManager._instance.OpenPanel(PanelName.QuestionPanel);
            if (isNewStage)
            {
                UIGameManager._instance.OpenPanel(PanelName.StageStrart);
            }
            // The review panel is activated directly, not through UIGameManager, when a stage was
            // finished and isShow is 0.
            if (isFinish && UIGameManager._instance.isShow == 0)
            {
                reviewPanel.SetActive(true);
            }
        }
    }
}
