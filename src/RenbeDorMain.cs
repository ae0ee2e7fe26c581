/*
 * Persistent component created through Instance or placed in a scene. Awake copies the game id and
 * starts FB.Init, Start records screen and device details, and Init, reached through BF.Init,
 * loads the saved account values, all into RenbeDorContext. Popups and full-screen ads are added
 * as new components on this same GameObject.
 */
using Facebook.Unity;
using RenbeDor;
using Rooster;

using UnityEngine;

/// <summary>
/// Persistent object that sets up the Facebook SDK and collects device details into RenbeDorContext.
/// </summary>
public class RenbeDorMain : MonoBehaviour
{
    #region Public Static
    static RenbeDorMain _instance;
    public static RenbeDorMain Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<RenbeDorMain>();
                if (_instance == null)
                {
                    GameObject o = new GameObject("[RenbeDorMain]");
                    _instance = o.AddComponent<RenbeDorMain>();
                    DontDestroyOnLoad(o);
                }
            }
            return _instance;
        }
    }

    private string serverIP;
    private int serverPort;

    /// <summary>
    /// Screen aspect compared with a 640x960 portrait reference, computed in Start and 0 until
    /// then. At 640x960 it is 1.0; at 1080x1920 it is 1080*960/(1920*640) = 0.84375.
    /// </summary>
    public static float ratio = 0;
    #endregion

    #region Unity's events
    void Awake()
    {
        // This has to run before anything reads appId; Awake runs before any Start on this object.
        RenbeDorContext.appId = RenbeDorSettings.GameId;
        // FB.Init reports back through OnInitComplete; OnHideUnity is the SDK's hook for when the
        // game is hidden or shown.
        Facebook.Unity.FB.Init(OnInitComplete, OnHideUnity);
    }

    private void OnInitComplete()
    {
        Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? ");
    }

    // Use this for initialization
    void Start()
    {
        ratio = ((float)Screen.width * 960) / ((float)Screen.height * 640);
        RenbeDorContext.imei = SystemInfo.deviceUniqueIdentifier;

        RenbeDorContext.deviceInfo = string.Format("deviceModel:{0}, deviceName:{1}, deviceType:{2}, operatingSystem:{3}, systemMemorySize:{4}",
            SystemInfo.deviceModel,
            SystemInfo.deviceName,
            SystemInfo.deviceType,
            SystemInfo.operatingSystem,
            SystemInfo.systemMemorySize);

        RenbeDorContext.screenWidth = Screen.width;
        RenbeDorContext.screenHeight = Screen.height;
    }


    /// <summary>
    /// Missing keys give empty strings, and type becomes 0 (TYPE_LOGIN_IMEI), because PlayerPrefs
    /// returns these defaults.
    /// </summary>
    public void Init()
    {
        RenbeDorContext.username = DataManager.Instance.GetString("username");
        RenbeDorContext.password = DataManager.Instance.GetString("password");
        RenbeDorContext.type = DataManager.Instance.GetInt("usertype");
        RenbeDorContext.fullname = DataManager.Instance.GetString("fullname");
        RenbeDorContext.country = DataManager.Instance.GetString("country");
    }

    // Update is called once per frame
    void Update()
    {        
        // GetKeyDown is true only on the frame the key is pressed, so each press adds exactly one
        // more full-ad panel.
        if (Input.GetKeyDown(KeyCode.Escape) && RenbeDorContext.showNewGameOnQuit == 1)
        {      
            ShowFullAds(RenbeDorContext.url_quit_game_image, RenbeDorContext.url_quit_game_download);
        }
    }

    public void Quit()
    {
        Application.Quit();
    }
    #endregion

    #region Public Interface

    public void ShowFullAds(string url_image, string url_download)
    {
        // AddComponent creates a new panel on each call, so repeated calls stack panels on this
        // object.
        PanelFullAds panel = this.gameObject.AddComponent<PanelFullAds>();
        panel.SetParams(url_image, url_download);
    }

    public void ShowMessage(string title, string message, string url_download)
    {
        PanelPopupMessage panel = this.gameObject.AddComponent<PanelPopupMessage>();
        panel.SetParams(title, message, url_download);
    }

    public void HideMiniAds()
    {        
        // A PanelMiniAds component must already be on this GameObject, because GetComponent
        // returns null otherwise.
        GetComponent<PanelMiniAds>().DestroySelf();
    }

    #endregion
}
