/*
 * Question panel, registered as QuestionPanel. Each Show resolves the saved current ids into
 * currentStage and currentSection on UIGameManager, writes the question line, and refreshes the
 * picture and the stage intro text.
 */
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTWenTiPanel : BasePanel
    {
        private Text questionText;
        private ZTYouXiImage youXiImage;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.QuestionPanel, this);
            questionText = transform.Find("QuestionText").GetComponent<Text>();
            youXiImage = transform.Find("Image").GetComponent<ZTYouXiImage>();
            Hide();
        }

        public override void Show()
        {
            base.Show();
            // Other panels, such as the solution panel, read these cached objects, so this Show
            // has to run after the current ids change.
            UIGameManager._instance.currentStage = UIGameManager._instance.GetStage(UIGameManager._instance.CurrentStageId, UIGameManager._instance.CurrentJsonId);
            UIGameManager._instance.currentSection = UIGameManager._instance.currentStage.section[UIGameManager._instance.CurrentSectionId - 1];
            questionText.text = string.Format("{0}:{1} {2}", UIGameManager._instance.CurrentSectionId, UIGameManager._instance.currentSection.sectionName, UIGameManager._instance.currentSection.question);
            youXiImage.ChangeImage();
            UIGameManager._instance.GetObj(PanelName.StageStrart).GetComponent<ZTZhangJieStrart>().ChangeAllText();
        }
    }
}
