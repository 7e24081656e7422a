/*
 * In-game toolbar panel, registered as GamePanel. Its buttons go back to the start screen or open
 * the level list, log or settings. The hint and answer buttons set UIGameManager.openHit to choose
 * which of the two to show. If isBuy is 1 the chosen panel opens at once; otherwise the ad wait
 * panel shows and a rewarded ad is requested.
 */
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTYouXiPanel : BasePanel
    {
        private Button backBtn;
        private Button choiceBtn;
        private Button logBtn;
        private Button configBtn;
        private Button hintBtn;
        private Button answerBtn;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.GamePanel, this);
            backBtn = transform.Find("BackBtn").GetComponent<Button>();
            choiceBtn = transform.Find("ChoiceBtn").GetComponent<Button>();
            logBtn = transform.Find("LogBtn").GetComponent<Button>();
            configBtn = transform.Find("ConfigBtn").GetComponent<Button>();
            hintBtn = transform.Find("HintBtn").GetComponent<Button>();
            answerBtn = transform.Find("AnswerBtn").GetComponent<Button>();

            backBtn.onClick.AddListener(OnBackBtn);
            choiceBtn.onClick.AddListener(OnChoiceBtn);
            logBtn.onClick.AddListener(OnLogBtn);
            configBtn.onClick.AddListener(OnConfigBtn);
            hintBtn.onClick.AddListener(OnHintBtn);
            answerBtn.onClick.AddListener(OnAnswerBtn);
            Hide();
        }

        private void OnBackBtn()
        {
            // Leaving closes both the toolbar and the question panel and removes the banner ad
            // before the start panel opens.
            UIGameManager._instance.ClosePanel(PanelName.GamePanel);
            UIGameManager._instance.ClosePanel(PanelName.QuestionPanel);
            AdmobInterface.instance.RemoveBanner();
            UIGameManager._instance.OpenPanel(PanelName.StartGamePanel);
        }

        private void OnChoiceBtn()
        {
            UIGameManager._instance.OpenPanel(PanelName.ChoiceLevelPanel);
        }

        private void OnLogBtn()
        {
            UIGameManager._instance.OpenPanel(PanelName.LogPanel);
        }

        private void OnConfigBtn()
        {
            UIGameManager._instance.OpenPanel(PanelName.ConfigPanel);
        }

        private void OnHintBtn()
        {
            UIGameManager._instance.openHit = true;
            ShowReward();
        }

        private void OnAnswerBtn()
        {
            UIGameManager._instance.openHit = false;
            ShowReward();
        }

        private void ShowReward()//已去广告直接打开，否则看激励广告
        {
            // Both are called, but openHit lets only one act: true opens the hint panel, false the
            // solution panel.
            if (UIGameManager._instance.isBuy == 1)
            {
                UIGameManager._instance.OpenHit();
                UIGameManager._instance.OpenAnswer();
            }
            else
            {
                Ads.Instance.ShowWaitPanel();
                Ads.Instance.ShowRewardedAd();
            }
        }
    }
}
