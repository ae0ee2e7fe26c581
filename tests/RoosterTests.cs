using System.Linq;
using Rooster;
using UnityEngine;
using Xunit;

public class RoosterTests
{
	static readonly Vector3 Away = Vector3.one * 10000;

	// The kept objects against the ad server stand-in; the manager's gameId and gameVersion may be set before the load runs.
	static RoosterCrossAdManager Load(string id = "tank-game", int version = 1, string url = Play.AdServer)
	{
		Play.Kept(url);
		var m = RoosterCrossAdManager.Instance;
		m.gameId = id;
		m.gameVersion = version;
		Host.Run(0.1f);
		return m;
	}

	static string[] Ids(System.Collections.Generic.IEnumerable<Rooster.GameData.Game> games) { return games.Select(g => g._id).ToArray(); }

	[Fact]
	public void LoadBringsSettingsGameCatalogueAndBannersByPriority()
	{
		var m = Load();
		// GameList holds four other games, and the banners come in priority order with game-3
		// first.
		Assert.Equal((0, 3f), (m.AdRoosterSetting.displayType, m.AdRoosterSetting.timeChange));
		Assert.Equal("Tank Game", m.Game.gameName);
		Assert.Equal(new[] { "game-2", "game-3", "game-4", "game-5" }, Ids(m.GameList));
		Assert.Equal(new[] { "game-3", "game-2", "game-5" }, Ids(m.GameBanners));
		Play.Kept();
		Host.Run(0.04f);
		// With display type 1 the same three banners come back in another order, so they are
		// compared sorted.
		RoosterCrossAdManager.Instance.AdRoosterSetting.displayType = 1;
		Host.Frame();
		Assert.Equal(new[] { "game-2", "game-3", "game-5" }, Ids(RoosterCrossAdManager.Instance.GameBanners).OrderBy(i => i));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FailedSettingsOnlyLoadAdsAndUnknownGameLogsError()
	{
		// Nothing answers on port 5999, so the settings fail, yet ads still load and no game data
		// is set.
		var m = Load(url: "http://127.0.0.1:5999");
		Assert.True(SingletonGame<AdsManager>.Instance.AdsLoaded);
		Assert.Null(m.Game);
		Assert.Null(m.GameList);
		m = Load("no-game");
		Assert.Null(m.Game);
		// An unknown game id leaves Game null and logs this single error, and no new-game popup
		// shows.
		Assert.Equal(new[] { "[FAIL] - Get HTTPData Failed" }, Host.Errors);
		Assert.Equal(Away, RoosterPopupNewGame.Instance.transform.localPosition);
	}

	[Fact]
	public void NewGamePromoWinsOverUpgrade()
	{
		Load();
		var p = RoosterPopupNewGame.Instance;
		// The new-game popup wins over the upgrade: it shows with its 16x10 image while the
		// upgrade popup stays parked.
		Assert.Equal(Vector3.zero, p.transform.localPosition);
		Assert.Equal((16, 10), (p.image.mainTexture.width, p.image.mainTexture.height));
		Assert.Equal(Away, RoosterPopupUpgrade.Instance.transform.localPosition);
		p.OnClickDownload();
		Assert.Equal(new[] { "http://games.example/new-game" }, Host.OpenedUrls);
		p.OnClickCancel();
		Assert.Equal(Away, p.transform.localPosition);
	}

	[Fact]
	public void UpgradeShowsOnlyAboveGameVersionAndForcedUpgradeQuits()
	{
		// With gameVersion 1 no upgrade shows. With 0 it does, with an empty description.
		Load("game-2");
		Assert.Equal(Away, RoosterPopupUpgrade.Instance.transform.localPosition);
		var m = Load("game-2", 0);
		var u = RoosterPopupUpgrade.Instance;
		Assert.Equal((Vector3.zero, ""), (u.transform.localPosition, u.txtDescription.text));
		Assert.Equal(Away, RoosterPopupNewGame.Instance.transform.localPosition);
		u.OnClickDownload();
		Assert.Equal(new[] { "http://games.example/game-2" }, Host.OpenedUrls);
		u.OnClickCancel();
		Assert.Equal((Away, false), (u.transform.localPosition, Host.QuitCalled));
		// Cancel quits only once the update is forced.
		m.Game.gameUpdated.forceUpdate = true;
		u.OnClickCancel();
		Assert.True(Host.QuitCalled);
	}

	[Fact]
	public void BannerSlotsRotateKeepTexturesAndOpenTheirGame()
	{
		Play.Kept();
		var a = RoosterPopupExit.Instance.ad;
		var b = new GameObject("banner1").AddComponent<RoosterAdBanner>();
		b.id = 1;
		b.image = b.gameObject.AddComponent<UITexture>();
		// After one second, slot 0 shows the top banner, game-3, and slot 1 the next, game-2.
		// Three seconds later, with timeChange 3, each slot has moved one step along the list, to
		// game-2 and game-5.
		Host.Run(1);
		Assert.Equal(("game-3", "game-2"), (a.game._id, b.game._id));
		Assert.Equal(16, a.image.mainTexture.width);
		Assert.Same(a.image.mainTexture, a.game.bannerTexture2D);
		Host.Click(a.gameObject);
		Assert.Equal(new[] { "http://games.example/game-3" }, Host.OpenedUrls);
		Host.Run(3);
		Assert.Equal(("game-2", "game-5"), (a.game._id, b.game._id));
		Assert.Same(b.image.mainTexture, b.game.bannerTexture2D);
	}

	[Fact]
	public void NoBannerWithoutShowAds()
	{
		// With showAds off, no slot gets a game or a texture, and a click opens nothing.
		Load().Game.gameSetting.showAds = false;
		var a = RoosterPopupExit.Instance.ad;
		Host.Run(1);
		Host.Click(a.gameObject);
		Assert.Equal((null, null), (a.game, a.image.mainTexture));
		Assert.Empty(Host.OpenedUrls);
	}

	[Fact]
	public void MoreGamesListsMoreGameEntriesAndGoesBack()
	{
		var m = Load();
		m.More();
		Host.Run(0.5f);
		var items = Object.FindObjectsOfType<MoreGameItem>();
		Assert.Equal(new[] { "Stone Puzzle", "Brick Farm", "Night Racer" }, items.Select(i => i.txtName.text));
		Assert.All(items, i => Assert.Equal("MoreGameItemP(Clone)", i.name));
		// Three entries are listed without game-3, and clicking the second opens game-4.
		Assert.Equal(new[] { "game-2", "game-4", "game-5" }, items.Select(i => i.adId));
		Assert.Equal(new[] { 8, 4, 16 }, items.Select(i => i.image.mainTexture.width));
		Host.Click(items[1].gameObject);
		MoreGameManager.Instance.OnClickBack();
		// Of the three Google+ calls, only the first opens a page; with googlePlus off or Game
		// null, nothing opens.
		m.ShowGooglePlus();
		m.Game.googlePlus = false;
		m.ShowGooglePlus();
		m.Game = null;
		m.ShowGooglePlus();
		Assert.Equal(new[] { "http://games.example/game-4", "http://plus.example/tank-game" }, Host.OpenedUrls);
		Assert.Equal(new[] { "MoreGamePotrait", "Battle" }, Host.LevelsLoaded);
	}

	[Fact]
	public void EscapeShowsExitPopupWithItsButtons()
	{
		Play.Kept();
		var e = RoosterPopupExit.Instance;
		Host.Frame();
		// Try does nothing until Escape brings the popup up; after that it opens the top banner's
		// game.
		e.OnClickTry();
		Assert.Empty(Host.OpenedUrls);
		Assert.Equal(Away, e.transform.localPosition);
		Host.PressKey(KeyCode.Escape);
		Host.Run(1);
		Assert.Equal(Vector3.zero, e.transform.localPosition);
		e.OnClickTry();
		Assert.Equal(new[] { "http://games.example/game-3" }, Host.OpenedUrls);
		e.OnClickCancel();
		Assert.Equal(Away, e.transform.localPosition);
		e.OnClickExit();
		Assert.True(Host.QuitCalled);
	}
}
