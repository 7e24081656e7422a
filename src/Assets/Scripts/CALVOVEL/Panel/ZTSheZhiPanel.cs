/*
 * Settings panel, registered as ConfigPanel and hidden until opened. MusicOn and MusicOff only
 * swap the music image between the on and off sprites from Resources, and the close button hides
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTSheZhiPanel : BasePanel
    {
        private Button closeBtn;

        public Image music;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.ConfigPanel, this);
            closeBtn = transform.Find("bg/CloseBtn").GetComponent<Button>();
            closeBtn.onClick.AddListener(OnCloseBtn);
            Hide();
        }

        public void MusicOn()
        {
            music.sprite = Resources.Load<Sprite>("Texture/top/btn_music_on");
        }

        public void MusicOff()
        {
            music.sprite = Resources.Load<Sprite>("Texture/top/btn_music_off");
        }

        private void OnCloseBtn()
        {
            Hide();
        }
    }
}
