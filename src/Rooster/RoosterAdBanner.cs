/*
 * Rotating cross-promotion banner. Once RoosterCrossAdManager has the banner list and this game's
 * record, it shows one banner and then moves to the next every AdRoosterSetting.timeChange
 * seconds, and a click opens the current banner's url. The position in the list is kept in
 * PlayerPrefs under "ad_index" plus id, so banners with different ids keep separate counters. Each
 * downloaded image is cached on its game record and reused on later turns.
 */
using UnityEngine;
using System.Collections;

namespace Rooster
{
    public class RoosterAdBanner : MonoBehaviour
    {
        public UITexture image;
        public GameData.Game game { get; set; }
        /// <summary>
        /// Keys this banner's counter and sets how many steps ahead it starts, so banners with ids
        /// 0 and 1 begin on different entries.
        /// </summary>
        public int id = 0;

        void Start()
        {
            StartCoroutine("CheckHasData");
        }

        /// <summary>
        /// Waits until the banner list and this game's record exist, then starts rotating if ads are
        /// enabled and there is a banner; it polls every 0.5 s until both arrive.
        /// </summary>
        IEnumerator CheckHasData()
        {
            while (true)
            {
                yield return new WaitForSeconds(0.5f);
                if (Singleton<RoosterCrossAdManager>.Instance.GameBanners != null && Singleton<RoosterCrossAdManager>.Instance.Game != null)
                {
                    if (Singleton<RoosterCrossAdManager>.Instance.Game.gameSetting.showAds && Singleton<RoosterCrossAdManager>.Instance.GameBanners.Count > 0)
                    {
                        // The counter is reset and then advanced id times. With five banners, id 2
                        // starts at index 2; with two banners it wraps, so 0 goes to 1 and back to
                        // 0.
                        PlayerPrefs.DeleteKey("ad_index" + id);
                        if (id > 0)
                        {
                            for (int i = 0; i < id; i++)
                            {
                                UpdateIndex();
                            }
                        }

                        RunAd();
                        StartCoroutine(StartLoadAd());
                    }
                    StopCoroutine("CheckHasData");
                }
            }
        }

        IEnumerator StartLoadAd()
        {
            while (true)
            {
                // timeChange is read again on each turn, so a changed setting applies from the
                // next wait.
                yield return new WaitForSeconds(Singleton<RoosterCrossAdManager>.Instance.AdRoosterSetting.timeChange);
                RunAd();
            }
        }

        void RunAd()
        {
            // The index advances only after an image is shown, so a download that gives no texture
            // retries the same entry on the next turn.
            game = Singleton<RoosterCrossAdManager>.Instance.GameBanners[GetIndexAd()];
            if (game.bannerTexture2D != null)
            {
                image.mainTexture = game.bannerTexture2D;
                UpdateIndex();
            }
            else
            {
                StartCoroutine(DownloadTexture.Download(game.bannerImageUrl, (callback) =>
                {
                    if (callback != null)
                    {
						image.mainTexture = callback;
						game.bannerTexture2D = callback;
						UpdateIndex();
                    }
                }));
            }
        }

        void OnClick()
        {
			// The game field is null until the first RunAd, so clicks before that do nothing.
			if(game == null) return;
            Application.OpenURL(game.url);
        }

        public void UpdateIndex()
        {
            var indexAd = PlayerPrefs.GetInt("ad_index" + id) + 1;
            // The index wraps to 0 at the end of the list: with three banners the stored index
            // goes 0, 1, 2, 0.
            if (indexAd >= Singleton<RoosterCrossAdManager>.Instance.GameBanners.Count)
            {
                indexAd = 0;
            }
            PlayerPrefs.SetInt("ad_index" + id, indexAd);
        }

        public int GetIndexAd()
        {
            // A missing key gives 0, the first banner.
            return PlayerPrefs.GetInt("ad_index" + id);
        }
    }
}
