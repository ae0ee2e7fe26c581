// Stand-in for the Unity engine's platform services: screen, device info, saved preferences, keys,
// application, log, resources, web requests and assets. It reads this machine; nothing is drawn.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine
{
	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;

		public static int height { get; internal set; } = 720;

		public static ScreenOrientation orientation { get; internal set; } = ScreenOrientation.LandscapeLeft;
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : System.Environment.MachineName; } }

		public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " " + RuntimeInformation.FrameworkDescription; } }

		public static string deviceName { get { return System.Environment.MachineName; } }

		public static DeviceType deviceType { get { return DeviceType.Desktop; } }

		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }

		public static int systemMemorySize { get { return (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
	}

	// Kept in memory for the run; a missing key reads 0 or "".
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void DeleteKey(string key) { values.Remove(key); }
	}

	public enum KeyCode { Escape = 27 }

	// A key the host presses is down, held and up for the one frame that follows.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static void BeginFrame()
		{
			keys.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void EndFrame() { keys.Clear(); }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
	}

	public static class Application
	{
		// The level loads at the end of the frame, as in Unity.
		public static void LoadLevel(int index) { LoadLevel((object)index); }

		public static void LoadLevel(string name) { LoadLevel((object)name); }

		static void LoadLevel(object level)
		{
			Host.LevelsLoaded.Add(level.ToString());
			Engine.pendingLevel = level;
		}

		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }

		public static void Quit() { Host.QuitCalled = true; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Log.Add(message + "");
			System.Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Host.Errors.Add(message + "");
			Log(message);
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// A prefab the host registered, else a text file as TextAsset or a PNG as Texture2D from the Resources folder.
		public static Object Load(string path, System.Type type)
		{
			if (!Host.resources.TryGetValue(path, out Object found))
			{
				string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
				string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				if (file == null) return null;
				found = file.EndsWith(".png") ? (Object)Texture2D.FromBytes(File.ReadAllBytes(file)) : new TextAsset { text = File.ReadAllText(file) };
			}
			return type.IsInstanceOfType(found) ? found : null;
		}
	}

	// Fetches the URL for real when made, so it is done before the coroutine that waits for it resumes.
	public class WWW : System.IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(10) };

		public readonly string error;

		public readonly byte[] bytes = new byte[0];

		public bool isDone { get { return true; } }

		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("file:"))
				{
					bytes = File.ReadAllBytes(new System.Uri(url).LocalPath);
					return;
				}
				HttpResponseMessage response = client.GetAsync(url).Result;
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (System.Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture { get { return Texture2D.FromBytes(bytes); } }

		// The body is read whole in the constructor, so nothing is left to release.
		public void Dispose() { }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// Reads the size from a PNG header; anything else is no image.
		internal static Texture2D FromBytes(byte[] data)
		{
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return null;
			return new Texture2D(ReadInt(data, 16), ReadInt(data, 20));
		}

		static int ReadInt(byte[] data, int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }
	}

	public class Font : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
}
