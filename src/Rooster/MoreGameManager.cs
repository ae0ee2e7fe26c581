/*
 * Fills an NGUI grid with one entry for each catalogue game flagged for the more-games list, once
 * RoosterCrossAdManager has fetched its game list. Start hides the AdMob banner and polls every
 * 0.2 seconds. When the list exists, the entries are built only if this game's settings allow it,
 * and then polling stops. Each entry uses the landscape or portrait prefab according to screenType
 * and downloads its icon in its own coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rooster
{
    public class MoreGameManager : SingletonGame<MoreGameManager>
    {
        public MoreGameItem item;
        public MoreGameItem itemP;
        public UIGrid grid;

        public ScreenType screenType;

        void Start()
        {
            StartCoroutine("CheckHasData");
            SingletonGame<AdmobManager>.Instance.HideBanner();
        }

        public void LoadMoreGame()
        {
            // Keeps only the games whose ad config sets isMoreGame, in the order of the server
            // list.
            var list = Singleton<RoosterCrossAdManager>.Instance.GameList.Where(d => d.adRoosterConfig.isMoreGame).ToList();
            ShowMoreGame(list);
        }

        IEnumerator CheckHasData()
        {
            while (true)
            {
                yield return new WaitForSeconds(0.2f);
                if (Singleton<RoosterCrossAdManager>.Instance.GameList != null)
                {
                    // The game record and the game list come from separate server requests, so
                    // this reads Game as soon as GameList exists.
                    if (Singleton<RoosterCrossAdManager>.Instance.Game.gameSetting.showMoreGame)
                    {
                        LoadMoreGame();
                    }
                    // Stopping by name works because the coroutine was started with its string
                    // name; the loop ends at its next yield.
                    StopCoroutine("CheckHasData");
                }
            }
        }

        public void ShowMoreGame(List<GameData.Game> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // AddChild instantiates the chosen prefab under the grid; Reposition after the
                // loop lays out all the new children at once.
                var obj = NGUITools.AddChild(grid.gameObject, screenType == ScreenType.Landscape ? item.gameObject : itemP.gameObject);
                var itemGame = obj.GetComponent<MoreGameItem>();
                itemGame.url = list[i].url;
                itemGame.adId = list[i]._id;
                itemGame.txtName.text = list[i].gameName;
                StartCoroutine(DownloadIcon(itemGame.image, list[i].iconUrl));
            }
            grid.Reposition();
        }

        IEnumerator DownloadIcon(UITexture icon, string url)
        {
            WWW www = new WWW(url);
            yield return www;
            Shader shader = Shader.Find("Unlit/Transparent Colored");
            // As in DownloadTexture, the icon is set only when this shader is found.
            if (shader != null)
            {
                icon.mainTexture = www.texture;
            }
            www.Dispose();
        }

        public void OnClickBack()
        {
            Application.LoadLevel(Singleton<RoosterCrossAdManager>.Instance.mScene);
        }
    }
}
