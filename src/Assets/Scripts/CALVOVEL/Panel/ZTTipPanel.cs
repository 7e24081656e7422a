/*
 * Shows the current section's hint. ChanegeHintInfo copies UIGameManager.currentSection.hint into
 * the text, so it must run after currentSection is set; the close button only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
	public class ZTTipPanel : BasePanel
	{
        private Text hintText;
        private Button closeBtn;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.HintPanel, this);
            hintText = transform.Find("bg/HintBg/ShowTextBG/HintText").GetComponent<Text>();
            closeBtn = transform.Find("bg/HintBg/ShowTextBG/CloseBtn").GetComponent<Button>();

            closeBtn.onClick.AddListener(OnCloseBtn);
            Hide();
        }

        public void ChanegeHintInfo()
        {
            hintText.text = UIGameManager._instance.currentSection.hint;
        }

        private void OnCloseBtn()
        {
            Hide();
        }


    }
}
