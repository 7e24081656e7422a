/*
 * Panel registered as ShowSectionQuestionPanel that lists one stage's questions: the title is the
 * stage name, and the content is rebuilt from empty on each UpdateQuestion.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTShowQuestionPanel : BasePanel
    {
        private Text titleText;
        private Text contentText;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.ShowSectionQuestionPanel, this);
            titleText = transform.Find("bg/TitleText").GetComponent<Text>();
            contentText = transform.Find("bg/ContentText").GetComponent<Text>();
            Hide();
        }

        public void UpdateQuestion(int jsonId, int stageId)
        {
            StageData stage = UIGameManager._instance.GetStage(stageId, jsonId);
            titleText.text = stage.stageName;
            contentText.text = "";
            for (int i = 0; i < stage.section.Count; i++)
            {
                // Solved sections add their answer in parentheses on a second line, and open ones
                // show only number, name and question. Locked ones are skipped but keep their
                // number, so 1 and 3 can appear without 2.
                if (stage.section[i].isPrefect)
                {
                    contentText.text += string.Format("{0}:{1} {2}\n（{3}）\n", i + 1, stage.section[i].sectionName, stage.section[i].question, stage.section[i].answer);
                }
                else if (stage.section[i].isSectionOpen)
                {
                    contentText.text += string.Format("{0}:{1} {2}\n", i + 1, stage.section[i].sectionName, stage.section[i].question);
                }
            }
        }
    }
}
