// The host's part of the Unity engine stand-in, called only by the example and the tests: it builds
// levels, runs frames, presses keys, touches the screen and reads what the game did.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;

		internal static readonly Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();

		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

		public static readonly List<string> OpenedUrls = new List<string>();

		public static readonly List<string> LevelsLoaded = new List<string>();

		public static readonly List<string> Log = new List<string>();

		public static readonly List<string> Errors = new List<string>();

		public static List<string> Labels { get; internal set; } = new List<string>();

		public static List<Texture> Textures { get; internal set; } = new List<Texture>();

		public static bool QuitCalled { get; internal set; }

		public static void SetScreen(int width, int height, ScreenOrientation orientation)
		{
			Screen.width = width;
			Screen.height = height;
			Screen.orientation = orientation;
		}

		// A level for Application.LoadLevel, by index or name.
		public static void Level(object level, System.Action build) { levels[level.ToString()] = build; }

		// Builds objects into the scene as a scene load does: Awake and OnEnable once all exist.
		public static void Load(System.Action build) { Engine.Build(build); }

		// An object outside the scene: not found, started or updated; Instantiate copies it in.
		public static GameObject Prefab(string name, Transform parent = null)
		{
			var go = new GameObject(name, false);
			go.transform.parent = parent;
			return go;
		}

		public static void AddResource(string path, Object asset) { resources[path] = asset; }

		public static void Frame() { Engine.Frame(Step); }

		public static void Run(float seconds)
		{
			for (double end = Engine.time + seconds - Step / 2; Engine.time < end;) Frame();
		}

		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

		// A touch at a point in GUI coordinates (y downward), taken by the next frame's OnGUI.
		public static void Touch(float x, float y) { GUI.touch = new Vector2(x, y); }

		// The click NGUI's camera sends to the scripts of the object touched.
		public static void Click(GameObject go)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, "OnClick");
		}

		// Destroys everything, kept objects too, and forgets all that was recorded.
		public static void Clear(int seed = 1)
		{
			Engine.Clear();
			levels.Clear();
			resources.Clear();
			PlayerPrefs.values.Clear();
			OpenedUrls.Clear();
			LevelsLoaded.Clear();
			Log.Clear();
			Errors.Clear();
			Labels = new List<string>();
			Textures = new List<Texture>();
			QuitCalled = false;
			GUI.touch = null;
			Input.pressed.Clear();
			Random.random = new System.Random(seed);
		}
	}
}
