/*
 * Holds one listed game's link, id, name label and image; a click opens the link.
 */
using UnityEngine;

namespace Rooster
{
    public class MoreGameItem : MonoBehaviour
    {
        public string url;
        public string adId;
        public UILabel txtName;
        public UITexture image;

        void OnClick()
        {
            Application.OpenURL(url);
        }
    }
}
