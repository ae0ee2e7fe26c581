/*
 * Popup that announces another game. Show stores the ad record, brings the popup into view and
 * starts downloading its image. Download opens the record's url, and Cancel moves the popup 10000
 * units away on each axis.
 */
using UnityEngine;

namespace Rooster
{
    public class RoosterPopupNewGame : SingletonGame<RoosterPopupNewGame>
    {
        public UITexture image;
        GameData.AdNewGame adNewGame;

        public void Show(GameData.AdNewGame adNewGame)
        {
            this.adNewGame = adNewGame;
            transform.localPosition = Vector3.zero;
            // The popup is shown before the image arrives; the texture is set only when the
            // download calls back with one.
            StartCoroutine(DownloadTexture.Download(adNewGame.interImageUrl, (callback) =>
            {
                if (callback != null)
                {
                    image.mainTexture = callback;
                }
            }));
        }

        public void OnClickDownload()
        {
            // Show has to run first, because adNewGame stays null until then.
            Application.OpenURL(adNewGame.url);
        }

        public void OnClickCancel()
        {
            transform.localPosition = Vector3.one * 10000;
        }
    }
}
