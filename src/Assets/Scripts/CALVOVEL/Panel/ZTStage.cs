/*
 * One entry of the level list, standing for a whole data set. Init reads its id from the object
 * name and hooks the click. UpdateAllInfo shows solved sections against a total and locks the
 * entry beyond the saved maximum. A click fills and opens the section panel for that id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTStage : MonoBehaviour
    {
        private Text numText;
        private Text rightText;
        private Image lockImage;
        private Button stageBtn;
        private int jsonId;

        public void Init()
        {
            numText = transform.Find("NumText").GetComponent<Text>();
            rightText = transform.Find("RightText").GetComponent<Text>();
            lockImage = transform.Find("LockImage").GetComponent<Image>();
            stageBtn = GetComponent<Button>();
            stageBtn.onClick.AddListener(OnStageBtn);
            // The name must be "Stage" plus a number, so Stage3 gives 3; any other name makes
            // int.Parse throw.
            jsonId = int.Parse(gameObject.name.Replace("Stage", ""));
        }

        public void UpdateAllInfo()
        {
            int rightNum = 0;
            foreach (StageData stage in UIGameManager._instance.jsonDataList[jsonId - 1].stage)
            {
                foreach (SectionData section in stage.section)
                {
                    if (section.isPrefect)
                    {
                        rightNum++;
                    }
                }
            }
            numText.text = jsonId.ToString();
            // The total is the configured section number times four, not a count of the loaded
            // sections.
            rightText.text = string.Format("{0}/{1}", rightNum, UIGameManager._instance.GetSectionNum(jsonId) * 4);

            bool isLock = jsonId > UIGameManager._instance.maxJsonId;
            stageBtn.enabled = !isLock;
            lockImage.gameObject.SetActive(isLock);
        }

        private void OnStageBtn()
        {
            UIGameManager._instance.GetObj(PanelName.SectionPanel).GetComponent<ZTZhangJiePanel>().UpdateSection(jsonId);
            UIGameManager._instance.OpenPanel(PanelName.SectionPanel);
        }
    }
}
