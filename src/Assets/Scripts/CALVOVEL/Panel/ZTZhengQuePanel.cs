/*
 * Shows the panel for a correct answer. Closing it may show ads, then opens the solution panel and
 * hides this one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CALVOVEL
{
	public class ZTZhengQuePanel : BasePanel
    {
        private Button closeBtn;
        private GameObject ad;
        public int AdOnSuccess;

        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.RigthtPanel, this);
            closeBtn = transform.Find("CloseBtn").GetComponent<Button>();
            ad = transform.Find("AdBG").gameObject;
            closeBtn.onClick.AddListener(OnCloseBtn);
            Hide();
        }


        private void OnCloseBtn()
        {
            // Ad calls are skipped only when isBuy equals 1, but HideRect below runs either way.
            if (UIGameManager._instance.isBuy != 1)
            {
                AdmobInterface.instance.ShowRect();
                // Random.Range with ints excludes the upper bound, so the roll is 1 to 6 and the
                // interstitial shows on about one close in six.
                if (Random.Range(1, 7) >= 6)
                {
                    AdmobInterface.instance.ShowInterstitialIE();
                }               
            }

            UIGameManager._instance.OpenPanel(PanelName.SolvePanel);//打开解析
            AdmobInterface.instance.HideRect();
            Hide();
        }

        public void CloseADS()
        {
            // Hides the AdBG child only; the panel itself stays open.
            ad.SetActive(false);
        }

        public override void Hide()
        {
            base.Hide();
        }

  
    }
}
