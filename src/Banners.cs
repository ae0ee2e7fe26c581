/*
 * Adds two StartApp banners when the scene starts: a standard one at the bottom and a 3D one at
 * the top. It then draws a full-width Back button each GUI pass. Pressing the button or releasing
 * Escape removes both banners and loads scene index 0.
 */
using UnityEngine;
using StartApp;

public class Banners : MonoBehaviour {
    // Set once the screen is left: OnGUI runs several times a frame, and the key stays up for all of them.
    bool leaving;

	void Start () {
        StartAppWrapper.addBanner(StartAppWrapper.BannerType.STANDARD, StartAppWrapper.BannerPosition.BOTTOM);
        StartAppWrapper.addBanner(StartAppWrapper.BannerType.THREED, StartAppWrapper.BannerPosition.TOP);
    }

    void OnGUI()
    {

        int fifthHeight = Screen.height / 5;

        // The button fills the middle fifth of the screen; with a height of 1000, fifthHeight is
        // 200, so the rectangle starts at y 400 and is 200 tall.
        Rect goBackRect = new Rect(0, 2 * fifthHeight, Screen.width, fifthHeight);

        GUIStyle goBackStyle = new GUIStyle(GUI.skin.button);
        // Font size follows the shorter side in portrait, e.g. a width of 720 gives 60.
        if (Screen.orientation == ScreenOrientation.Portrait)
        {
            goBackStyle.fontSize = Screen.width / 12;
        }
        else
        {
            goBackStyle.fontSize = Screen.height / 12;
        }

        if ((GUI.Button(goBackRect, @"Back", goBackStyle) || Input.GetKeyUp(KeyCode.Escape)) && !leaving)
        {
            leaving = true;
            // Banners are removed by the same positions they were added at in Start.
            StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.TOP) ;
            StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.BOTTOM);
            Application.LoadLevel(0);
        }
    }
}
