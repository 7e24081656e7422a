/*
 * Runs the stage selection screen. Start registers it as ChoiceLevelPanel, loads the Stage prefab,
 * totals the possible score, builds one ZTStage per configured stage, counts perfect sections,
 * then hides. The header shows rightNum/allRightNum, and AddRigthNum bumps the count when another
 * section is solved. Show re-enables the scroll list, which ZTZhangJie hides while a question view
 * is open, and refreshes every stage entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTXuanGuanPanel : BasePanel
    {
        private Transform contentTrans;
        private GameObject stageObj;
        private Button backBtn;
        [HideInInspector]
        public int rightNum;
        /// <summary>
        /// The ceiling shown after the slash: four per section of each stage counted by
        /// AllRightNumber.
        /// </summary>
        private int allRightNum;
        private Text showRightNumText;
        [HideInInspector]
        public GameObject stageScrollView;
        [HideInInspector]
        public List<ZTStage> stageList;


        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.ChoiceLevelPanel, this);
            backBtn = transform.Find("BackBtn").GetComponent<Button>();
            backBtn.onClick.AddListener(OnBackBtn);
            contentTrans = transform.Find("Stage Scroll View/Viewport/Content");
            showRightNumText = transform.Find("RigthtNum/RightNumText").GetComponent<Text>();
            stageObj = Resources.Load<GameObject>("Prefab/Stage");

            // Created before Init, which appends one entry per stage.
            stageList = new List<ZTStage>();


            // Must run before Init, whose final ChangeRightNum prints allRightNum.
            AllRightNumber();
            Init();
            Hide();
        }

        public override void Show()
        {
            base.Show();
            // Start does not set stageScrollView, so it is looked up here on first use.
            if (stageScrollView == null)
            {
                stageScrollView = transform.Find("Stage Scroll View").gameObject;
            }
            stageScrollView.SetActive(true);
            if (stageList!=null)
            {
                foreach (var item in stageList)
                {
                    item.UpdateAllInfo();
                }
            }
        }


        public void AllRightNumber()
        {
            foreach (var item in UIGameManager._instance.stageconfig.stage)
            {
                // Example: stageNum 2, with stages of 3 and 5 sections, gives (3 + 5) * 4 = 32.
                // Stages with an id past stageNum add nothing.
                if(item.stageId <= UIGameManager._instance.stageconfig.stageNum)
                {
                    allRightNum += item.sectionNum * 4;
                }             
            }
        }

        public void Init()
        {
            for (int i = 0; i < UIGameManager._instance.stageconfig.stageNum; i++)
            {
                GameObject stageItem = Instantiate(stageObj);
                // Entries are named Stage1, Stage2 and so on in creation order.
                stageItem.name = "Stage" + (i + 1);
                stageItem.transform.SetParent(contentTrans, false);
                ZTStage stage = stageItem.GetComponent<ZTStage>();
                stage.Init();
                stage.UpdateAllInfo();
                stageList.Add(stage);
            }

            for (int i = 0; i < UIGameManager._instance.jsonDataList.Count; i++)
            {
                for (int j = 0; j < UIGameManager._instance.jsonDataList[i].stage.Count; j++)
                {
                    for (int s = 0; s < UIGameManager._instance.jsonDataList[i].stage[j].section.Count; s++)
                    {
                        // Data set i is compared against GetSectionNum(i + 1), its one-based id.
                        // Only stages within that limit add perfect sections to rightNum.
                        if (UIGameManager._instance.jsonDataList[i].stage[j].stageId <= UIGameManager._instance.GetSectionNum(i + 1))
                        {
                            if (UIGameManager._instance.jsonDataList[i].stage[j].section[s].isPrefect == true)
                            {
                                rightNum++;
                            }
                        }
                    }
                }
            }


            ChangeRightNum();
        }

        private void OnBackBtn()
        {

            // When only the question view is open, back returns to the stage list. Otherwise it
            // leaves for the start screen and closes any section list.
            if (!UIGameManager._instance.GetPanel<BasePanel>(PanelName.SectionPanel).IsShow && UIGameManager._instance.GetPanel<BasePanel>(PanelName.ShowSectionQuestionPanel).IsShow)
            {
                stageScrollView.SetActive(true);
                UIGameManager._instance.ClosePanel(PanelName.ShowSectionQuestionPanel);         
            }
            else
            {
                UIGameManager._instance.ClosePanel(PanelName.SectionPanel);
                UIGameManager._instance.OpenPanel(PanelName.StartGamePanel);
                Hide();
            }
        }

        public void AddRigthNum()
        {
            rightNum += 1;
            ChangeRightNum();
        }

        public void ChangeRightNum()
        {
            // Example: 5 perfect sections out of 32 shows "5/32".
            showRightNumText.text = string.Format("{0}/{1}", rightNum, allRightNum);
        }
    }
}
