/*
 * Drives the title screen. It registers as StartGamePanel, wires four child buttons found by path,
 * and hides itself until UIGameManager opens it. The start button enters play by opening the game
 * and question panels, and the review button opens an external page. The open button marks every
 * stage and section unlocked. The music button toggles both audio sources and keeps the icon here
 * and on ZTSheZhiPanel in step.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTStartGamePanel : BasePanel
    {

        private Button startBtn;
        private Button reviewBtn;
        private Button musicBtn;
        private Button openBtn;

        public Image music;


        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.StartGamePanel, this);
            startBtn = transform.Find("bg/StartBtn").GetComponent<Button>();
            reviewBtn = transform.Find("bg/ReviewBtn").GetComponent<Button>();
            musicBtn = transform.Find("bg/MusicBtn").GetComponent<Button>();
            openBtn = transform.Find("bg/OpenBtn").GetComponent<Button>();


            startBtn.onClick.AddListener(OnStartBtn);
            reviewBtn.onClick.AddListener(OnReviewBtn);
            musicBtn.onClick.AddListener(OnMusicBtn);
            openBtn.onClick.AddListener(OnOpenBtn);
            Hide();
        }


        public void OnStartBtn()
        {
            AdmobInterface.instance.ShowBanner();
            UIGameManager._instance.OpenPanel(PanelName.GamePanel);
            UIGameManager._instance.OpenPanel(PanelName.QuestionPanel);
            // The stage intro panel is only added when play resumes at the first section.
            if (UIGameManager._instance.CurrentSectionId == 1)
            {
                UIGameManager._instance.OpenPanel(PanelName.StageStrart);
            }
            Hide();
        }


        private void OnOpenBtn()//全解锁
        {
            foreach (JsonData json in UIGameManager._instance.jsonDataList)
            {
                foreach (StageData stage in json.stage)
                {
                    stage.isStageOpen = true;

                    foreach (SectionData section in stage.section)
                    {
                        section.isSectionOpen = true;
                    }
                }
            }
            // maxJsonId is raised to the number of loaded data sets, matching the unlock of every
            // entry above.
            UIGameManager._instance.maxJsonId = UIGameManager._instance.jsonDataList.Count;
        }


        public void OnReviewBtn()
        {
            Application.OpenURL("https://www.taptap.com/app/APP_ID");
        }

        private void OnMusicBtn()
        {
            // Either source being audible counts as on. Music at 0 with button sound at 0.5 still
            // mutes both, and only when both are 0 are both set back to 1.
            if (UIGameManager._instance.audioSource.volume > 0 || UIGameManager._instance.btnAudio.volume > 0)
            {
                UIGameManager._instance.audioSource.volume = 0;
                UIGameManager._instance.btnAudio.volume = 0;
                MusicOff();
                // The config panel's icon is switched as well, so the two music buttons show the
                // same state.
                UIGameManager._instance.GetObj(PanelName.ConfigPanel).GetComponent<ZTSheZhiPanel>().MusicOff();       
            }
            else
            {
                UIGameManager._instance.audioSource.volume = 1;
                UIGameManager._instance.btnAudio.volume = 1;
                MusicOn();
                UIGameManager._instance.GetObj(PanelName.ConfigPanel).GetComponent<ZTSheZhiPanel>().MusicOn();
            }
        }

        public void MusicOn()
        {
            // The icon sprite is loaded from Resources on every toggle, not cached.
            music.sprite = Resources.Load<Sprite>("Texture/top/btn_music_on");
        }

        public void MusicOff()
        {
            music.sprite = Resources.Load<Sprite>("Texture/top/btn_music_off");
        }

     
    }
}
