/*
 * Keeps the Facebook invite and feed settings in a ScriptableObject asset and exposes each field
 * through a static read-only property. Every static getter goes through Instance, so the first
 * property read loads the asset from Resources and caches it. If no asset with the name in
 * FBUtilSettingsAssetName is found, a new in-memory instance holding the default field values is
 * used for the rest of the session.
 */
using UnityEngine;

public class FBUtilSettings : ScriptableObject
{
    private const string FBUtilSettingsAssetName = "FBUtilsSettings";
    private const string FBUtilSettingsPath = "RenbeDor/Facebook/Resources";
    private const string FBUtilSettingsAssetExtension = ".asset";

    /// <summary>
    /// Cached settings object, shared by every static property below.
    /// </summary>
    private static FBUtilSettings instance;

    #region PLEASE INPUT
    /// <summary>
    /// These serialized values are edited in the Inspector on the asset; the default texts are
    /// placeholders that are meant to be replaced.
    /// </summary>
    [SerializeField]
    private bool enablePublishActions = true;//No sửa

    [SerializeField]
    private bool enableUserFriends = true;//No sửa

    [SerializeField]
    private bool enableReadFriendList = true;//No sửa

    [SerializeField]
    private string friendSelectorTitle = "You have to write your invite title here";//Tiêu đề lời mời bạn bè

    [SerializeField]
    private string friendSelectorMessage = "You have to write your invite message here";//Nội dung lời mời bạn bè

    [SerializeField]
    private string friendSelectorMax = "Clear this text or You have to write max friend you want to invite here";//Số bạn tối đa 1 lần mời

    /// <summary>
    /// The feed fields are public, so code can also read or change them directly on Instance; the
    /// static getters return whatever value is current at that moment.
    /// </summary>
    [SerializeField]
    public string feedLink = "Clear this text or You have to Fill URL of link attach to this feed here";//Link dẫn đến

    [SerializeField]
    public string feedLinkName = "Clear this text or You have to write here";//Nội dung mô tả bên trên feed

    [SerializeField]
    public string feedLinkCaption = "Clear this text or You have to write here";//Nội dung mô tả

    [SerializeField]
    public string feedPicture = "Clear this text or You have to Fill URL of picture attach to this feed here";//Link hình
    #endregion

    public static FBUtilSettings Instance
    {
        get
        {
            if (instance == null)
            {
                // Resources.Load looks the asset up by name inside any Resources folder, without
                // the extension; the 'as' cast also gives null when an object of another type has
                // that name.
                instance = Resources.Load(FBUtilSettingsAssetName) as FBUtilSettings;
                if (instance == null)
                {
                    // This fallback is created in memory only and is not saved as an asset, so it
                    // keeps the defaults declared above.
                    instance = FBUtilSettings.CreateInstance<FBUtilSettings>();
                }
            }
            return instance;
        }
    }

    public static string FriendSelectorTitle
    {
        get
        {
            return Instance.friendSelectorTitle;
        }
    }

    public static string FriendSelectorMessage
    {
        get
        {
            return Instance.friendSelectorMessage;
        }
    }

    public static string FriendSelectorMax
    {
        get
        {
            return Instance.friendSelectorMax;
        }
    }

    public static string FeedLink
    {
        get
        {
            return Instance.feedLink;
        }
    }

    public static string FeedLinkName
    {
        get
        {
            return Instance.feedLinkName;
        }
    }

    public static string FeedLinkCaption
    {
        get
        {
            return Instance.feedLinkCaption;
        }
    }
    public static string FeedPicture
    {
        get
        {
            return Instance.feedPicture;
        }
    }

    public static bool EnablePublishActions
    {
        get
        {
            return Instance.enablePublishActions;
        }
    }

    public static bool EnableUserFriends
    {
        get
        {
            return Instance.enableUserFriends;
        }
    }

    public static bool EnableReadFriendList
    {
        get
        {
            return Instance.enableReadFriendList;
        }
    }
}
