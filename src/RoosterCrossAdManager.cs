/*
 * Persistent manager that fetches cross-promotion data from the ad server at start and holds it
 * for banners, popups and the more-games scene. The settings request comes first, and only when
 * its answer parses are the game-record and all-games requests made, each filling its own
 * properties when its answer arrives. The properties stay null until then, which is why
 * RoosterAdBanner and MoreGameManager poll them. AdsManager.LoadAds is called when the settings
 * answer is empty or fails, and after a game record parses.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Rooster;

public class RoosterCrossAdManager : Singleton<RoosterCrossAdManager>
{
    /// <summary>
    /// Sent as the gameId parameter of both follow-up requests.
    /// </summary>
    public string gameId;

    /// <summary>
    /// mScene is the scene that MoreGameManager.OnClickBack loads.
    /// </summary>
    [Header("MoreGame Scene")]
    public string mScene;


    /// <summary>
    /// Passed to GooglePlus2x.setupUrl at start, but only when load is true.
    /// </summary>
    public string adServiceUrl;
    [Header("Dịch vụ quảng cáo")]
    public bool load = true;

    public Rooster.GameData.AdRoosterSetting AdRoosterSetting { get; set; }
    public Rooster.GameData.Game Game { get; set; }
    public List<Rooster.GameData.Game> GameList { get; set; }
    public List<Rooster.GameData.Game> GameBanners { get; set; }

    /// <summary>
    /// Compared with the server's gameUpdated.version: a server value of 3 against 1 here opens the
    /// upgrade popup.
    /// </summary>
    public int gameVersion = 1;

    public override void Awake()
    {
        // base.Awake runs Singleton's duplicate check; DontDestroyOnLoad keeps this scene-placed
        // object across scene loads, which Singleton.Instance does only for objects it creates
        // itself.
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        LoadConfigFromServer();
    }

    void LoadConfigFromServer()
    {
        Rooster.HTTPClientMain.Instance.GET("/GetSettings/", settingCallback =>
        {
            // An empty settings answer goes to the else branch below.
            if (!string.IsNullOrEmpty(settingCallback.json))
            {
                try
                {
                    // Any exception in this block, including one thrown while starting the two
                    // nested requests, goes to the catch below, which still loads the house ads.
                    var rs = JsonUtils.ParserDataFromJsonString<Rooster.GameData.SettingDataResponse>(settingCallback.json);
                    AdRoosterSetting = rs.data.adRoosterSetting;
                    Rooster.HTTPClientMain.Instance.GET("/GetGameById/", Rooster.HTTPData.CreateData(new string[] { "gameId" }, new string[] { gameId }), gameCallback =>
                    {
                        if (!string.IsNullOrEmpty(gameCallback.json))
                        {
                            try
                            {
                                var rs1 = JsonUtils.ParserDataFromJsonString<Rooster.GameData.GameDataResponse>(gameCallback.json);
                                Game = rs1.data;
                                // Ads are loaded before the popups, so an exception thrown while
                                // showing a popup is only logged and does not stop them.
                                SingletonGame<AdsManager>.Instance.LoadAds();
                                // The new-game popup comes first: the upgrade popup opens only
                                // when no new-game ad is active.
                                if (Game.adNewGame.status)
                                {
                                    SingletonGame<RoosterPopupNewGame>.Instance.Show(Game.adNewGame);
                                }
                                else if (Game.gameUpdated.version > gameVersion)
                                {
                                    SingletonGame<RoosterPopupUpgrade>.Instance.Show(Game.gameUpdated);
                                }
                            }
                            catch (Exception)
                            {
                                Debug.LogError("[FAIL] - Get HTTPData Failed");
                            }

                        }
                    });

                    Rooster.HTTPClientMain.Instance.GET("/GetAllGames/", Rooster.HTTPData.CreateData(new string[] { "gameId" }, new string[] { gameId }), allGameCallback =>
                    {
                        if (!string.IsNullOrEmpty(allGameCallback.json))
                        {
                            try
                            {
                                var rs2 = JsonUtils.ParserDataFromJsonString<Rooster.GameData.AllGameResponse>(allGameCallback.json);
                                GameList = rs2.data.ToList();
                                // Only games flagged for banners are kept, and their order is set
                                // next by displayType: 1 shuffles, and any other value sorts by
                                // priority in ascending order.
                                GameBanners = GameList.Where(d => d.adRoosterConfig.bannerShow).ToList();

                                //BANNER
                                if (AdRoosterSetting.displayType == 1)
                                {
                                    // Sorting by fresh random Guids gives a new random order on
                                    // each start.
                                    GameBanners = GameBanners.OrderBy(d => Guid.NewGuid()).ToList();
                                }
                                else
                                {
                                    // OrderBy is stable, so games with equal priority keep their
                                    // server order.
                                    GameBanners = GameBanners.OrderBy(d => d.priority).ToList();
                                }
                            }
                            catch (Exception)
                            {
                                Debug.LogError("[FAIL] - Get HTTPData Failed");
                            }
                        }
                    });

                }
                catch (Exception)
                {
                    Debug.LogError("[FAIL] No connect to server");
                    SingletonGame<AdsManager>.Instance.LoadAds();
                }
            }
            else
            {
                // With an empty or unreadable settings response, house ads are still loaded, but no
                // catalogue is fetched.
                SingletonGame<AdsManager>.Instance.LoadAds();
            }
        });

        // This runs once the settings GET call has been made, whatever the outcome of that
        // request.
        if (load)
        {
            GooglePlus2x.setupUrl(adServiceUrl);
        }
    }

    #region GUI FUNCTION

    public void More()
    {
        // Loads the portrait more-games scene by its fixed name, not by mScene.
        Application.LoadLevel("MoreGamePotrait");
    }

    public void ShowGooglePlus()
    {
		// Game is null until the game record arrives, so this does nothing before then.
		if(Game == null) return;
        if (Game.googlePlus)
        {
            GooglePlus2x.showGooglePlus();
        }
    }
    #endregion
}
