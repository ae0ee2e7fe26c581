/*
 * Static facade that routes game calls to the RenbeDorMain and RenbeDorFB singletons, so callers
 * never have to find or create those objects themselves.
 */
using UnityEngine;

namespace RenbeDor
{
    public class BF
    {
        /// <summary>
        /// Callback type for Init; it takes no arguments and returns nothing.
        /// </summary>
        public delegate void InitComplete();

        /// <summary>
        /// Runs RenbeDorMain.Init and then invokes the callback synchronously; the callback must not
        /// be null.
        /// </summary>
        public static void Init(InitComplete OnInitComplete)
        {
            // Reading Instance creates a persistent RenbeDorMain when none is in the scene; Init
            // then copies the saved account values into RenbeDorContext.
            RenbeDorMain.Instance.Init();
            OnInitComplete();
        }

        public static void RequestFullAds()
        {
        }

        public static void RequestTopup()
        {
        }

        public static void ShowMessage(string title,
            string message,
            string url_download)
        {
            RenbeDorMain.Instance.ShowMessage(title, message, url_download);
        }

        public static void LoginFB()
        {
            // No callback is passed, so the login outcome is kept only in RenbeDorFB's message
            // text.
            RenbeDorFB.Instance.Login();
        }

        public static void ShareFB()
        {
            RenbeDorFB.Instance.ShareFB();
        }

        /// <summary>
        /// The callback gets the success flag and outcome text built by RenbeDorFB.HandleResult.
        /// </summary>
        public static void InviteFB(System.Action<FBActionCallBack> callback)
        {
            RenbeDorFB.Instance.InviteFB(callback);

        }

        public static void FBPostFeed(string message, string name, string description, string link, string picture)
        {
            // No callback is passed here either, so the caller is not told whether the post
            // succeeded.
            RenbeDorFB.Instance.PostFeed(message, name, description, link, picture);
        }

        public static void ShowNotification(float time, string text)
        {
            Debug.Log(text);
        }
    }
}
