using UnityEngine;

namespace Rooster.GameData
{
    // Answers of the ad server; the field names are those of its JSON.

    public class SettingDataResponse
    {
        public SettingData data;
    }

    public class SettingData
    {
        public AdRoosterSetting adRoosterSetting;
    }

    public class AdRoosterSetting
    {
        /// <summary>
        /// 1 shows the banners in random order, any other value by priority.
        /// </summary>
        public int displayType;
        /// <summary>
        /// Seconds between two banners.
        /// </summary>
        public float timeChange;
    }

    public class GameDataResponse
    {
        public Game data;
    }

    public class AllGameResponse
    {
        public Game[] data;
    }

    public class Game
    {
        public string _id;
        public string gameName;
        public string url;
        public string iconUrl;
        public string bannerImageUrl;
        public int priority;
        public bool googlePlus;
        public AdNewGame adNewGame;
        public GameUpdated gameUpdated;
        public AdRoosterConfig adRoosterConfig;
        public GameSetting gameSetting;
        /// <summary>
        /// The banner once downloaded; kept in memory, not in the JSON.
        /// </summary>
        public Texture2D bannerTexture2D;
    }

    public class AdNewGame
    {
        public bool status;
        public string interImageUrl;
        public string url;
    }

    public class GameUpdated
    {
        public int version;
        public string description;
        public string url;
        public bool forceUpdate;
    }

    public class AdRoosterConfig
    {
        public bool bannerShow;
        public bool isMoreGame;
    }

    public class GameSetting
    {
        public bool showMoreGame;
        public bool showAds;
    }
}
