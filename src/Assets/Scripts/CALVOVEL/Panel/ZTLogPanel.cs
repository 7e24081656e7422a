/*
 * Builds a four-entry log of the current stage's sections, cloning textPrefab under content once
 * per section. Each Show rebuilds the entries, then HideUnanswered trims them to the player's
 * progress: solved sections show their answer, the current one shows only its question, and later
 * ones are hidden. The panel registers itself with UIGameManager as LogPanel on Start and starts
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
	public class ZTLogPanel : BasePanel
	{
        public GameObject textPrefab;
        public Transform content;
        private Button closeBtn;

        /// <summary>
        /// Holds the four entries made by Init. Index i matches section i of the current stage, so
        /// that stage needs at least four sections.
        /// </summary>
        GameObject[] gameObjects = new GameObject[4];
        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.LogPanel, this);
            closeBtn = transform.Find("bg/ShowTextBG/CloseBtn").GetComponent<Button>();
            closeBtn.onClick.AddListener(OnCloseBtn);
            Hide();
        }

        private void Init()
        {
            // A filled first slot means an earlier Show built entries, so they are destroyed first
            // and repeated opens do not stack duplicates.
            if(gameObjects[0] != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    Destroy(gameObjects[i]);
                }          
            }

            for (int i = 0; i < 4; i++)
            {
                GameObject obj = Instantiate(textPrefab, content, false);
                obj.GetComponent<Text>().text = string.Format("{0}:{1} {2}\n（{3}）\n", i+1, UIGameManager._instance.currentStage.section[i].sectionName, UIGameManager._instance.currentStage.section[i].question,UIGameManager._instance.currentStage.section[i].answer);
                gameObjects[i] = obj;
            }

            // Every entry was just built with its answer, so trimming to progress has to follow
            // the build.
            HideUnanswered();
        }

        public override void Show()
        {
            base.Show();

            if(UIGameManager._instance != null)//保证已经执行到游戏场景再执行
            {
                Init();   
            }
        }

        private void HideUnanswered()
        {
            for (int i = 0; i < 4; i++)
            {
                gameObjects[i].SetActive(true);
            }
            for (int i = 0; i < 4; i++)
            {
                // With CurrentSectionId 2, index 0 keeps its answer, index 1 is rewritten without
                // the answer, and indexes 2 and 3 are hidden.
                if (i > UIGameManager._instance.CurrentSectionId - 1)
                {
                    gameObjects[i].SetActive(false);
                }

                if(i == UIGameManager._instance.CurrentSectionId - 1)
                {
                    gameObjects[i].GetComponent<Text>().text = string.Format("{0}:{1} {2}", i+1, UIGameManager._instance.currentStage.section[i].sectionName, UIGameManager._instance.currentStage.section[i].question);
                }
            }
        }

        private void OnCloseBtn()
        {
            Hide();
        }
    }
}
