// The start. Unity does not run here: this program plays the engine's part. It builds the game's
// scenes from the real scripts, as the Unity scenes hold them, runs the frames for the seconds given
// and prints what the game logs, what it shows, the URLs opened, the levels loaded and the labels drawn.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PathologicalGames;
using Rooster;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code: Levels registers the builders with Host, and each builder
/// makes objects with Make, adds components and fills in the fields that a Unity scene would hold.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registered as a level name in Levels, and given to the cross-promotion manager as its mScene
	/// in Kept.
	/// </summary>
	public const string BattleScene = "Battle";

	/// <summary>
	/// Given to the cross-promotion manager as its gameId in Kept.
	/// </summary>
	public const string GameId = "tank-game";

	// Every level the game loads: the battle as level 0 and by name, and the more-games list.
	public static void Levels()
	{
		Host.Level(0, Battle);
		Host.Level(BattleScene, Battle);
		Host.Level("MoreGamePotrait", MoreGame);
	}

	/// <summary>
	/// The parent is set first and the position after it, in world space, so x and y are world
	/// coordinates whatever the parent is; z is always 0.
	/// </summary>
	public static GameObject Make(string name, string tag, float x, float y, Transform parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y);
		return go;
	}

	/// <summary>
	/// A size above zero first adds a square BoxCollider2D of that side, for example 0.3 for a
	/// tank; a size of 0 leaves the object without a collider.
	/// </summary>
	static T Add<T>(GameObject go, float size = 0) where T : Component
	{
		if (size > 0) go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Makes a pool prefab through Host.Prefab: the tag, a tk2dSprite, then the script T with its
	/// collider, after which set fills in the script's fields; the returned transform is what
	/// SpawnPool.prefabs holds.
	/// </summary>
	static Transform Prefab<T>(string name, string tag, float size, System.Action<T> set = null) where T : Component
	{
		GameObject go = Host.Prefab(name);
		go.tag = tag;
		go.AddComponent<tk2dSprite>();
		T script = Add<T>(go, size);
		if (set != null) set(script);
		return go.transform;
	}

	// Bullets and bonuses pass through what they meet and are told of it.
	static Transform Trigger(Transform prefab)
	{
		// Only prefabs made with a size above zero have the collider this reads; every caller
		// passes 0.15 or 0.3.
		prefab.GetComponent<BoxCollider2D>().isTrigger = true;
		return prefab;
	}

	/// <summary>
	/// The spawn point gets an inactive child named appear that spins at speed 6, and that child is
	/// handed to SpawnTank as its appear object.
	/// </summary>
	static SpawnTank SpawnPoint(string name, string tag, float x, float y)
	{
		GameObject go = Make(name, tag, x, y);
		GameObject appear = Make("appear", "Untagged", x, y, go.transform);
		appear.AddComponent<Rotate>().speed = 6;
		appear.SetActive(false);
		SpawnTank spawn = go.AddComponent<SpawnTank>();
		spawn.appear = appear;
		return spawn;
	}

	// The battle level: a field 4.8 wide and 4.8 high, walled round, the bird at the bottom in its castle.
	public static void Battle()
	{
		Add<CameraManager>(Make("Main Camera", "MainCamera", 0, 0));
		// The four arrows sit 0.2 from the joystick's centre at y -3, and fire sits 1.6 to its
		// right; all of them are children of the joystick.
		JoyStickController joyStick = Add<JoyStickController>(Make("JoyStick", "Untagged", 0, -3));
		joyStick.buttonUp = Add<tk2dButton>(Make("Up", "Untagged", 0, -2.8f, joyStick.transform));
		joyStick.buttonDown = Add<tk2dButton>(Make("Down", "Untagged", 0, -3.2f, joyStick.transform));
		joyStick.buttonLeft = Add<tk2dButton>(Make("Left", "Untagged", -0.2f, -3, joyStick.transform));
		joyStick.buttonRight = Add<tk2dButton>(Make("Right", "Untagged", 0.2f, -3, joyStick.transform));
		joyStick.buttonFire = Add<tk2dButton>(Make("Fire", "Untagged", 1.6f, -3, joyStick.transform));

		var pool = Add<SpawnPool>(Make("Pools", "Untagged", 0, 0));
		// The prefab names are the ones the scripts spawn by, such as "BulletPlayer" in
		// TankPlayer.Fire and "BulletEnemy" in TankEnemy.AutoFire.
		pool.prefabs.Add(Trigger(Prefab<BulletPlayer>("BulletPlayer", "BulletPlayer", 0.15f)));
		pool.prefabs.Add(Trigger(Prefab<BulletEnemy>("BulletEnemy", "BulletEnemy", 0.15f)));
		pool.prefabs.Add(Prefab<Explosion>("HitBullet", "Untagged", 0, e => e.time = 0.3f));
		pool.prefabs.Add(Prefab<Explosion>("BirdDestroy", "Untagged", 0, e => e.time = 1f));
		// Each bonus is named "[Bonus]" plus its kind, for example "[Bonus]Star", and keeps time
		// 10, the seconds Bonus.Action waits before it despawns the bonus.
		foreach (string bonus in new[] { "Bomb", "Clock", "Gun", "Life", "ProtectCastle", "ProtectTank", "Ship", "Star" })
			pool.prefabs.Add(Trigger(Prefab<Bonus>("[Bonus]" + bonus, "Bonus", 0.3f, b => b.time = 10f)));

		// One enemy prefab a group; the level's 20 tanks are 8, 5, 4, 2 and 1 of them, and group 3 carries a bonus.
		var level = Add<LevelManager>(Make("LevelManager", "Untagged", 0, 0));
		level.tanks = new List<TankEnemy>();
		int[] count = { 8, 5, 4, 2, 1 };
		for (int group = 0; group < 5; group++)
		{
			TankEnemy tank = Prefab<TankEnemy>("TankEnemy" + (group + 1), "Enemy", 0.3f, t =>
			{
				// The group's index also picks the kill score in TankEnemy.UpdateHP.
				t.tankGroup = (TankGroup)group;
				// Integer division gives hp 1, 1, 2, 2, 3 and speed 0.2, 0.25, 0.3, 0.35, 0.4 for
				// groups 1 to 5; group 4, at index 3, has hp 3 / 2 + 1 = 2.
				t.hp = group / 2 + 1;
				t.speed = 0.2f + 0.05f * group;
				t.isBonus = group == 2;
				// In Unity a 2D contact is reported only when one of the two colliders has a
				// Rigidbody2D; in this scene only the tanks get one.
				t.gameObject.AddComponent<Rigidbody2D>();
			}).GetComponent<TankEnemy>();
			// The same prefab goes in count times, so the list holds 8 + 5 + 4 + 2 + 1 = 20
			// entries, in group order.
			level.tanks.AddRange(Enumerable.Repeat(tank, count[group]));
		}
		SpawnPoint("SpawnTank0", "SpawnTank", -2, 2.2f);
		SpawnPoint("SpawnTank1", "SpawnTank", 0, 2.2f);
		SpawnPoint("SpawnTank2", "SpawnTank", 2, 2.2f);

		var game = Add<GameManager>(Make("GameManager", "Untagged", 0, 0));
		game.spawnTankPlayer = SpawnPoint("SpawnTankPlayer", "Untagged", -0.8f, -2.2f);
		game.tankPlayerPref = Prefab<TankPlayer>("TankPlayer", "Player", 0.3f, p => p.gameObject.AddComponent<Rigidbody2D>()).gameObject;
		game.gridEnemy = Add<UIGrid>(Make("GridEnemy", "Untagged", 2.8f, 2.2f));
		game.gridEnemy.cellWidth = game.gridEnemy.cellHeight = 0.2f;
		game.gridEnemy.maxPerLine = 2;
		// Twenty icons, one per entry in level.tanks, are laid out two to a row 0.2 apart, which
		// makes ten rows; Status counts them by their NumEnemy tag.
		for (int i = 0; i < 20; i++) Make("NumEnemy", "NumEnemy", 0, 0, game.gridEnemy.transform);
		game.gridEnemy.Reposition();

		var bird = Add<Bird>(Make("Bird", "Bird", 0, -2.2f), 0.3f);
		bird.BirdSprite = bird.gameObject.AddComponent<tk2dSprite>();
		bird.BirdSprite.SetSprite("bird/0");
		Make("LimitBegin", "LimitBegin", -2, -2);
		Make("LimitEnd", "LimitEnd", 2, 2);

		GameObject castle = Make("Castle", "BrickCastleParent", 0, -2.2f);
		// Five bricks of side 0.25 ring the bird at y -2.2: one on each side and three across the
		// row above, all parented to Castle.
		foreach (var at in new[] { (-0.25f, -2.2f), (-0.25f, -1.95f), (0, -1.95f), (0.25f, -1.95f), (0.25f, -2.2f) })
			Make("BrickCastle", "BrickCastle", at.Item1, at.Item2, castle.transform).AddComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.25f);
		// Eight bricks run across y 0.6, 0.5 apart, from x -1.75 to -1.75 + 0.5 * 7 = 1.75.
		for (int i = 0; i < 8; i++)
			Make("Brick", "Brick", -1.75f + 0.5f * i, 0.6f).AddComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.25f);
		Make("Stone", "Stone", -1, -0.6f).AddComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.25f);
		Make("Stone", "Stone", 1, -0.6f).AddComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.25f);
		// Each wall is centred 2.6 out and is 0.2 thick, so its inner face lies at 2.5; at 5.2
		// long, the four walls overlap at the corners.
		Make("Wall", "Wall", 0, 2.6f).AddComponent<BoxCollider2D>().size = new Vector2(5.2f, 0.2f);
		Make("Wall", "Wall", 0, -2.6f).AddComponent<BoxCollider2D>().size = new Vector2(5.2f, 0.2f);
		Make("Wall", "Wall", -2.6f, 0).AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 5.2f);
		Make("Wall", "Wall", 2.6f, 0).AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 5.2f);
	}

	// The objects kept across levels: the SDK, the ad server's client, the cross-promotion manager and its popups and banner.
	public static void Kept(string adServerUrl)
	{
		// Given a component, DontDestroyOnLoad keeps its whole GameObject across level loads.
		Object.DontDestroyOnLoad(Make("[RenbeDorMain]", "Untagged", 0, 0).AddComponent<RenbeDorMain>());
		Object.DontDestroyOnLoad(Make("HTTPClientMain", "Untagged", 0, 0).AddComponent<HTTPClientMain>());
		// This must be set before any request, since GET builds each URL as serverUrl plus path;
		// Main trims the trailing slash so that a path starting with a slash joins without a
		// double slash.
		HTTPClientMain.Instance.serverUrl = adServerUrl;
		var manager = Make("RoosterCrossAdManager", "Untagged", 0, 0).AddComponent<RoosterCrossAdManager>();
		manager.gameId = GameId;
		manager.mScene = BattleScene;
		manager.gameVersion = 1;
		manager.adServiceUrl = "http://plus.example/tank-game";
		// The banner starts at the origin, while the three popups below start 10000 out on every
		// axis; Main prints the new-game popup's position at the end.
		var banner = Popup<RoosterAdBanner>("RoosterAdBanner", Vector3.zero);
		banner.image = Add<UITexture>(Make("image", "Untagged", 0, 0, banner.transform));
		Popup<RoosterPopupExit>("RoosterPopupExit", Vector3.one * 10000).ad = banner;
		var newGame = Popup<RoosterPopupNewGame>("RoosterPopupNewGame", Vector3.one * 10000);
		newGame.image = Add<UITexture>(Make("image", "Untagged", 0, 0, newGame.transform));
		var upgrade = Popup<RoosterPopupUpgrade>("RoosterPopupUpgrade", Vector3.one * 10000);
		upgrade.txtDescription = Add<UILabel>(Make("description", "Untagged", 0, 0, upgrade.transform));
	}

	/// <summary>
	/// Make places the object at the origin with no parent, so the local position is set
	/// afterwards; every popup is kept across level loads.
	/// </summary>
	static T Popup<T>(string name, Vector3 at) where T : Component
	{
		GameObject go = Make(name, "Untagged", 0, 0);
		go.transform.localPosition = at;
		Object.DontDestroyOnLoad(go);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// The item prefab carries "name" and "image" child prefabs, which hold the UILabel and
	/// UITexture that MoreGameItem shows.
	/// </summary>
	static MoreGameItem Item(string name)
	{
		GameObject go = Host.Prefab(name);
		MoreGameItem item = go.AddComponent<MoreGameItem>();
		item.txtName = Host.Prefab("name", go.transform).AddComponent<UILabel>();
		item.image = Host.Prefab("image", go.transform).AddComponent<UITexture>();
		return item;
	}

	// The more-games level: a grid filled from the catalogue with the portrait item.
	public static void MoreGame()
	{
		var manager = Make("MoreGameManager", "Untagged", 0, 0).AddComponent<MoreGameManager>();
		manager.item = Item("MoreGameItem");
		manager.itemP = Item("MoreGameItemP");
		manager.screenType = ScreenType.Portrait;
		manager.grid = Make("Grid", "Untagged", 0, 0).AddComponent<UIGrid>();
	}
}

/// <summary>
/// Runs the game without Unity: the first argument is the number of seconds to run, 20 by default,
/// and the second is the ad server's base URL, port 5080 on the local host by default.
/// </summary>
public static class Program
{
	static void Main(string[] args)
	{
		// The value is parsed with the invariant culture, so "7.5" reads the same in any locale;
		// the loop below runs whole seconds while second <= seconds, so 7.5 gives 7 steps and 0
		// gives none.
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 20f;
		string server = (args.Length > 1 ? args[1] : "http://127.0.0.1:5080").TrimEnd('/');
		Host.SetScreen(720, 1280, ScreenOrientation.Portrait);
		// Levels are registered before the first Load, whose delegate makes the kept objects and
		// then the battle.
		Scenes.Levels();
		Host.Load(delegate
		{
			Scenes.Kept(server);
			Scenes.Battle();
		});
		for (int second = 1; second <= seconds; second++)
		{
			Host.Run(1f);
			Status(second);
		}
		// Each part prints "none" while its data is still null, for example when the ad server
		// never answered.
		RoosterCrossAdManager ads = RoosterCrossAdManager.Instance;
		System.Console.WriteLine("cross-promotion: settings " + (ads.AdRoosterSetting == null ? "none" : "displayType " + ads.AdRoosterSetting.displayType + ", timeChange " + ads.AdRoosterSetting.timeChange)
			+ "; this game " + (ads.Game == null ? "none" : ads.Game.gameName) + "; catalogue " + (ads.GameList == null ? "none" : string.Join(", ", ads.GameList.Select(g => g.gameName)))
			+ "; banners " + (ads.GameBanners == null ? "none" : string.Join(", ", ads.GameBanners.Select(g => g.gameName))));
		Texture popupImage = RoosterPopupNewGame.Instance.image.mainTexture;
		System.Console.WriteLine("new-game popup at " + RoosterPopupNewGame.Instance.transform.localPosition + ", image " + (popupImage == null ? "none" : popupImage.width + "x" + popupImage.height));
		System.Console.WriteLine("URLs opened: " + string.Join(", ", Host.OpenedUrls));
		System.Console.WriteLine("levels loaded: " + string.Join(", ", Host.LevelsLoaded));
		System.Console.WriteLine("labels drawn: " + string.Join(" | ", Host.Labels));
	}

	// What shows on the field each second.
	static void Status(int second)
	{
		string enemies = string.Join(" ", Object.FindObjectsOfType<TankEnemy>().Select(t => t.transform.position.ToString()));
		int bullets = Object.FindObjectsOfType<Bullet>().Length;
		// The brick count adds the field bricks and the castle bricks, found by their two tags.
		int bricks = GameObject.FindGameObjectsWithTag("Brick").Length + GameObject.FindGameObjectsWithTag("BrickCastle").Length;
		string player = GameManager.TankPlayer == null ? "none" : GameManager.TankPlayer.transform.position.ToString();
		System.Console.WriteLine(second + " s: icons " + GameObject.FindGameObjectsWithTag("NumEnemy").Length + ", enemies " + enemies + ", player " + player
			+ ", bullets " + bullets + ", bricks " + bricks + ", score " + LevelManager.Instance.totalScore + ", bird " + Bird.Instance.BirdSprite.CurrentSpriteName);
	}
}
