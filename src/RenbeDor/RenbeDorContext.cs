/*
 * Process-wide static values for the account, device and quit screen. RenbeDorMain fills the
 * device and account fields, and its Update reads the quit-screen fields. Nothing here is saved by
 * itself.
 */
using UnityEngine;
using System.Collections;

namespace RenbeDor
{

    public class RenbeDorContext
    {
        /// <summary>
        /// Overwritten in RenbeDorMain.Awake with RenbeDorSettings.GameId.
        /// </summary>
        public static int appId = 3;
        public static int version = 11;
        public static string username = string.Empty;
        public static string password = string.Empty;
        public static string fullname = string.Empty;
        /// <summary>
        /// The type field takes one of these two constants; RenbeDorMain.Init overwrites it with
        /// the saved usertype value.
        /// </summary>
        public const int TYPE_LOGIN_IMEI = 0;
        public const int TYPE_LOGIN_FB = 1;
        public static int type = TYPE_LOGIN_IMEI;
        /// <summary>
        /// Stays null until RenbeDorMain.Start fills it from SystemInfo.deviceUniqueIdentifier.
        /// </summary>
        public static string imei;
        public static string country = string.Empty;
        public static string deviceInfo;

        /// <summary>
        /// Copied from Screen.width and Screen.height in RenbeDorMain.Start; both stay 0 before
        /// that.
        /// </summary>
        public static int screenWidth;
        public static int screenHeight;

        public static System.Collections.ArrayList listMI = new System.Collections.ArrayList();

        /// <summary>
        /// RenbeDorMain.Update opens the full-screen ad with the two URLs below on Escape only when
        /// this is exactly 1.
        /// </summary>
        public static int showNewGameOnQuit = 0;
        public static string url_quit_game_image = string.Empty;
        public static string url_quit_game_download = string.Empty;
    }

}
