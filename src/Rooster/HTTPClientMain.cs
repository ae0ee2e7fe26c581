/*
 * Turns a path and optional query fields into a GET on the ad server, and hands the body to the
 * callback once the request ends. Each key and value is percent-escaped and joined in the order
 * given, so a field gameId=tank-game on path "/GetGameById" gives serverUrl +
 * "/GetGameById?gameId=tank-game". The request runs as a coroutine on this singleton, and on any
 * error the callback gets an empty body instead.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

namespace Rooster
{
    /// <summary>
    /// Sends GET requests to the ad server at serverUrl, which the scene sets.
    /// </summary>
    public class HTTPClientMain : Singleton<HTTPClientMain>
    {
        public string serverUrl;

        public void GET(string path, System.Action<HTTPResponse> callback)
        {
            GET(path, null, callback);
        }

        public void GET(string path, HTTPData data, System.Action<HTTPResponse> callback)
        {
            string url = serverUrl + path;
            if (data != null)
            {
                url += "?" + string.Join("&", data.fields.Select(d => System.Uri.EscapeDataString(d.Key) + "=" + System.Uri.EscapeDataString(d.Value)));
            }
            StartCoroutine(Request(url, callback));
        }

        IEnumerator Request(string url, System.Action<HTTPResponse> callback)
        {
            WWW www = new WWW(url);
            yield return www;
            // A failed request hands on an empty body.
            callback(new HTTPResponse() { json = string.IsNullOrEmpty(www.error) ? www.text : string.Empty });
            www.Dispose();
        }
    }

    public class HTTPResponse
    {
        public string json;
    }
}
