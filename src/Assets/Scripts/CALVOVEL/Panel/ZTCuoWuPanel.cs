/*
 * Wrong-answer panel: registers as NotPanel on Start, starts hidden, and hides again when its
 * close button is clicked.
 */
using UnityEngine.UI;

namespace CALVOVEL
{
    public class ZTCuoWuPanel : BasePanel
    {
        private Button closeBtn;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.NotPanel, this);
            closeBtn = transform.Find("CloseBtn").GetComponent<Button>();
            closeBtn.onClick.AddListener(OnCloseBtn);
            Hide();
        }

        private void OnCloseBtn()
        {
            Hide();
        }
    }
}
