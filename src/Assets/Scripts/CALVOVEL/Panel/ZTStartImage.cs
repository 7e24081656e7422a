/*
 * Splash image, registered as StartImage and hidden at Start; a click on it hides it and opens the
 * start game panel.
 */
using UnityEngine.EventSystems;

namespace CALVOVEL
{
    public class ZTStartImage : BasePanel, IPointerClickHandler
    {
        protected override void Start()
        {
            base.Start();
            UIGameManager._instance.AddPanel(PanelName.StartImage, this);
            Hide();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Hide();
            UIGameManager._instance.OpenPanel(PanelName.StartGamePanel);
        }
    }
}
