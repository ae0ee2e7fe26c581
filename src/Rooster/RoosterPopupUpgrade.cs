/*
 * Update prompt filled from a GameUpdated record. Show brings it into view with the record's
 * description, Download opens the record's url, and Cancel hides the prompt.
 */
using UnityEngine;

namespace Rooster
{
    public class RoosterPopupUpgrade : SingletonGame<RoosterPopupUpgrade>
    {
        public UILabel txtDescription;
        GameData.GameUpdated gameUpdate;

        public void Show(GameData.GameUpdated gameUpdate)
        {
            this.gameUpdate = gameUpdate;
            transform.localPosition = Vector3.zero;
            txtDescription.text = gameUpdate.description;
        }

        public void OnClickDownload()
        {
            Application.OpenURL(gameUpdate.url);
        }

        public void OnClickCancel()
        {
            // With forceUpdate set, cancelling quits the app instead of hiding the prompt, so the
            // prompt cannot be dismissed.
            if (gameUpdate.forceUpdate)
            {
                Application.Quit();
            }
            else transform.localPosition = Vector3.one * 10000;
        }
    }
}
