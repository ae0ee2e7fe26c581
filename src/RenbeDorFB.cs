/*
 * Persistent component that wraps Facebook SDK login, link sharing and app requests, and turns
 * each SDK result into an FBActionCallBack. Each request stores its callback in one shared field
 * before it calls the SDK, and HandleResult reads that field when the answer arrives, so a second
 * request started before the first answers replaces the first callback. FB.Init, called in
 * RenbeDorMain.Awake, has to run before these requests. Each outcome text is also kept in a
 * private message field.
 */
using UnityEngine;

using System.Collections.Generic;
using Facebook.Unity;
using RenbeDor;


public class RenbeDorFB : MonoBehaviour
{

    #region Public Static

    static RenbeDorFB _instance;

    /// <summary>
    /// Callback of the most recent request; it may be null, and every branch of HandleResult checks
    /// for that.
    /// </summary>
    System.Action<FBActionCallBack> callback;

    public static RenbeDorFB Instance
    {
        get
        {
            if (_instance == null)
            {
                // The component is looked up in the scene first, and a new persistent object is
                // made only if none exists.
                _instance = GameObject.FindObjectOfType<RenbeDorFB>();
                if (_instance == null)
                {
                    // The object reuses the RenbeDorMain name, but it holds a separate component.
                    GameObject o = new GameObject("[RenbeDorMain]");
                    _instance = o.AddComponent<RenbeDorFB>();
                    DontDestroyOnLoad(o);
                }
            }
            return _instance;
        }
    }

    public void Login(System.Action<FBActionCallBack> callback = null)
    {
        this.callback = callback;

        var perms = new List<string>() { "public_profile", "email", "user_friends" };
        // The login result goes through HandleResult like every other request in this class.
        Facebook.Unity.FB.LogInWithReadPermissions(perms, HandleResult);
    }

    /// <summary>
    /// The result is checked in a fixed order: null, then error text, then cancelled, then a
    /// non-empty raw result, then empty. Only the raw-result branch reports success, so an error
    /// wins even when Cancelled is also set.
    /// </summary>
    protected void HandleResult(IResult result)
    {
        if (result == null)
        {
            ShowMessage("Null Response\n");

            if (callback != null)
                callback(new FBActionCallBack() { isSuccess = false, message = "Null Response\n" });

            return;
        }

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            ShowMessage("Error Response:\n" + result.Error);

            if (callback != null)
                callback(new FBActionCallBack() { isSuccess = false, message = "Error Response:\n" + result.Error });
        }
        else if (result.Cancelled)
        {
            ShowMessage("Cancelled Response:\n" + result.RawResult);

            if (callback != null)
                callback(new FBActionCallBack() { isSuccess = false, message = "Cancelled Response:\n" + result.RawResult });
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            ShowMessage("Success Response:\n" + result.RawResult);

            if (callback != null)
                callback(new FBActionCallBack() { isSuccess = true, message = "Success Response:\n" + result.RawResult });
        }
        else
        {
            ShowMessage("Empty Response\n");
            if (callback != null)
                callback(new FBActionCallBack() { isSuccess = false, message = "Empty Response\n" });
        }
    }

    /// <summary>
    /// Holds the last outcome text. ShowMessage replaces it instead of appending to it.
    /// </summary>
    private string message = string.Empty;

    void ShowMessage(string message)
    {
        this.message = message;
    }


    public void PostFeed(string message, string name, string description, string link, string picture
        , System.Action<FBActionCallBack> callback = null)
    {
        this.callback = callback;

        // The SDK receives description as the content title and message as the content
        // description. A null or malformed link or picture makes the Uri constructor throw before
        // the SDK is called, so the callback never runs.
        Facebook.Unity.FB.ShareLink(new System.Uri(link), description, message, new System.Uri(picture), HandleResult);
    }
    public void InviteFB(System.Action<FBActionCallBack> callback = null)
    {

        this.callback = callback;
        // The five nulls leave recipients, filters, excluded ids, max recipients and data unset;
        // only the configured message and title are sent.
        Facebook.Unity.FB.AppRequest(FBUtilSettings.FriendSelectorMessage, null, null, null, null, null, FBUtilSettings.FriendSelectorTitle, HandleResult);
    }

    public void ShareFB(System.Action<FBActionCallBack> callback = null)
    {
        // The callback is handed on to PostFeed, which keeps it for the result.
        this.callback = callback;
        // The fixed share text and URLs go through Instance, so the request and its stored
        // callback land on whichever component Instance resolves to.
        RenbeDorFB.Instance.PostFeed("I'm playing Color Hit, a great free game! Join me in this app.", "", "This is a game that you can play and have fun everywhere with your friends!", "http://games.example/colorhit", "http://media.example/ColorHitShareLinkImage.png", callback);
    }

    #endregion
}
