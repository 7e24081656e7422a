/*
 * Shows an intro card at the start of a stage, and any click on it hides it. ChangeAllText builds
 * a numbered title from CurrentStageId and the content from currentStage.stageName, so both must
 * be set beforehand.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CALVOVEL
{
	public class ZTZhangJieStrart : BasePanel,IPointerClickHandler
    {

        private Text contentText;
        private Text titleText;
        private Image startStageImage;
        private string str;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.StageStrart, this);
            titleText = transform.Find("ShowText/Title").GetComponent<Text>();
            contentText = transform.Find("ShowText/Content").GetComponent<Text>();
            Hide();
        }


        public void OnPointerClick(PointerEventData eventData)
        {
            Hide();
        }

        public void ChangeAllText()
        {
            // Only the exact value "Cn" gives the Chinese prefix; any other language uses the
            // English one.
            if(UIGameManager._instance.language == "Cn")
            {
                str = "日记.";
            }
            else
            {
                str = "Diary.";
            }
            // Ids below 10 get a leading zero: 7 becomes "Diary.07", while 12 stays "Diary.12".
            if (UIGameManager._instance.CurrentStageId < 10)
            {
                titleText.text = str + "0" + UIGameManager._instance.CurrentStageId;
            }
            else
            {
                titleText.text = str + UIGameManager._instance.CurrentStageId;
            }

            ChangeContext();
        }

        public void ChangeContext()
        {
            contentText.text = UIGameManager._instance.currentStage.stageName;
        }

    }
}
