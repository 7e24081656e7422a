/*
 * Drives one selectable entry in a section list. Init caches child widgets and reads the entry's
 * own number from the object name. ChangeSectionInfo fills in the title and name and sets the lock
 * state. Pressing the entry stores the chosen ids in UIGameManager, refreshes the intro and
 * question panels, and swaps the section list for the question view. Init has to run before either
 * of the other methods.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
	public class ZTZhangJie : MonoBehaviour
    {
        private Text content;
        private Text titleText;
        private Button sectionBtn;
        private int sectionId;
        private Image sectionImage;
        private Image lockImage;
        public int stageId;

        public void Init()
        {
            content = transform.Find("Conent").GetComponent<Text>();
            titleText = transform.Find("TitleText").GetComponent<Text>();
            sectionBtn = GetComponent<Button>(); 
            sectionImage = GetComponent<Image>(); 
            lockImage = transform.Find("LockImage").GetComponent<Image>();
            sectionBtn.onClick.AddListener(OnSectionBtn);
            // The number comes from the object name, so "Section3" gives 3; any name that leaves a
            // non-number makes int.Parse throw.
            sectionId = int.Parse(gameObject.name.Replace("Section", ""));  
        }

        private void OnSectionBtn()
        {
            UIGameManager._instance.CurrentJsonId = stageId;
            UIGameManager._instance.CurrentStageId = sectionId;
            // The ids and currentStage are stored before the dependent panels update, since
            // ZTZhangJieStrart reads CurrentStageId and currentStage.
            UIGameManager._instance.currentStage = UIGameManager._instance.GetStage(sectionId, stageId);
            UIGameManager._instance.GetObj(PanelName.StageStrart).GetComponent<ZTZhangJieStrart>().ChangeAllText();
            UIGameManager._instance.GetObj(PanelName.ShowSectionQuestionPanel).GetComponent<ZTShowQuestionPanel>().UpdateQuestion(stageId,sectionId);
            UIGameManager._instance.GetObj(PanelName.ChoiceLevelPanel).GetComponent<ZTXuanGuanPanel>().stageScrollView.SetActive(false);//关闭作品列表防止抢夺触控
            UIGameManager._instance.OpenPanel(PanelName.ShowSectionQuestionPanel);
            UIGameManager._instance.ClosePanel(PanelName.SectionPanel);
        }
    
        public void ChangeSectionInfo()
        {
            // Example: an entry named Section4 shows "Stage.4".
            titleText.text = "Stage." + sectionId;
            content.text = UIGameManager._instance.GetStage(sectionId,stageId).stageName;
            ChangeSectionImage();
        }

        public void ChangeSectionImage()
        {
            // A locked stage disables the button and leaves the lock image showing; an open one
            // hides the lock and re-enables the button.
            if(UIGameManager._instance.GetStage(sectionId,stageId).isStageOpen == false)
            {
                sectionBtn.enabled = false;
                return;
            }
            lockImage.gameObject.SetActive(false);
            sectionBtn.enabled = true;
        }
    }
}
