/*
 * Coroutine helper that downloads an image over the web and passes the resulting texture to a
 * callback.
 */
using UnityEngine;
using System.Collections;

public class DownloadTexture : MonoBehaviour
{
    public static IEnumerator Download(string url, System.Action<Texture2D> callback)
    {
        WWW www = new WWW(url);
        yield return www;
        Shader shader = Shader.Find("Unlit/Transparent Colored");
        // The callback runs only when this shader is found and a callback was given.
        if (shader != null && callback != null)
        {
            callback(www.texture);
        }
        www.Dispose();
    }
}
