/*
 * Exit popup. Escape brings it into view at the local origin, and Hide moves it 10000 units away
 * on each axis. From the popup the player can open the linked banner's game, quit or close it.
 */
using UnityEngine;

namespace Rooster
{
    public class RoosterPopupExit : SingletonGame<RoosterPopupExit>
    {
        public RoosterAdBanner ad;

        public void Show()
        {
            transform.localPosition = Vector3.zero;
        }

        public void Hide()
        {
            transform.localPosition = Vector3.one * 10000;
        }

        public void OnClickTry()
        {
    		// ad.game is null until the linked banner has shown its first ad.
    		if(ad.game  == null) return;
            Application.OpenURL(ad.game.url);
        }

        public void OnClickExit()
        {
            Application.Quit();
        }

        public void OnClickCancel()
        {
            Hide();
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Show();
            }
        }
    }
}
