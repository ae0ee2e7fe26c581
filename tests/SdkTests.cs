/*
 * Exercises the RenbeDor SDK: start-up filling RenbeDorContext and restoring a saved user, and the
 * Facebook wrapper with each kind of result. It also covers the message and full-screen ad panels,
 * drawn on a 1000x1000 portrait screen and driven by simulated touches and Escape. Context fields
 * are static, so tests reset or set them directly. Sdk() clears the host before handing back the
 * main object.
 */
using System.Linq;
using Facebook.Unity;
using RenbeDor;
using UnityEngine;
using Xunit;
using C = RenbeDor.RenbeDorContext;

public class SdkTests
{
	/// <summary>
	/// Exposes the protected HandleResult so each kind of result can be fed in directly.
	/// </summary>
	class Fb : RenbeDorFB { public void Handle(IResult r) { HandleResult(r); } }

	/// <summary>
	/// A hand-made result carrying the error, cancel flag and raw text that the handler inspects.
	/// </summary>
	record R(string Error, bool Cancelled, string RawResult) : IResult;

	static RenbeDorMain Sdk() { Host.Clear(); Host.SetScreen(1000, 1000, ScreenOrientation.Portrait); return RenbeDorMain.Instance; }

	[Fact]
	public void SdkStartFillsTheContextAndRestoresTheSavedUser()
	{
		Host.Clear();
		Host.SetScreen(1080, 1920, ScreenOrientation.Portrait);
		// Cleared first, so the asserts below show that start-up filled these fields.
		C.appId = 0;
		C.imei = C.deviceInfo = null;
		var d = DataManager.Instance;
		d.SetString("username", "u"); d.SetString("password", "p"); d.SetInt("usertype", 1); d.SetString("fullname", "F"); d.SetString("country", "VN");
		Host.Load(() => Scenes.Make("[RenbeDorMain]", "Untagged", 0, 0).AddComponent<RenbeDorMain>());
		Assert.Equal(3, C.appId);
		Assert.StartsWith("FB.Init completed", Host.Log.Single());
		Host.Frame();
		// After one frame, the screen size and the device id have reached the context.
		Assert.Equal((0.84375f, 1080, 1920, SystemInfo.deviceUniqueIdentifier), (RenbeDorMain.ratio, C.screenWidth, C.screenHeight, C.imei));
		Assert.StartsWith("deviceModel:", C.deviceInfo);
		bool done = false;
		BF.Init(() => done = true);
		Assert.True(done);
		Assert.Equal(("u", "p", 1, "F", "VN"), (C.username, C.password, C.type, C.fullname, C.country));
	}

	[Fact]
	public void FacebookActionsAndEveryResultReachTheCallback()
	{
		Host.Clear();
		var fb = Scenes.Make("fb", "Untagged", 0, 0).AddComponent<Fb>();
		FBActionCallBack got = null;
		fb.Login(r => got = r);
		Assert.True(FB.IsLoggedIn && got.isSuccess);
		fb.ShareFB(r => got = r);
		Assert.Contains("http://games.example/colorhit", got.message);
		fb.InviteFB(r => got = r);
		Assert.Contains("\"message\":\"" + FBUtilSettings.FriendSelectorMessage + "\",\"title\":\"" + FBUtilSettings.FriendSelectorTitle + "\"", got.message);
		fb.PostFeed("m", "n", "d", "http://l.example/", "http://p.example/", r => got = r);
		Assert.StartsWith("Success Response:\n{\"link\":\"http://l.example/\",\"title\":\"d\",\"description\":\"m\"", got.message);
		got = null;
		// A link with no scheme is not a valid URI, so both calls throw and the callback never
		// runs.
		Assert.Throws<System.UriFormatException>(() => BF.FBPostFeed("m", "n", "d", "games.example", "http://p.example/"));
		Assert.Throws<System.UriFormatException>(() => fb.PostFeed("m", "n", "d", "games.example", "http://p.example/", r => got = r));
		Assert.Null(got);
		// An error wins over a cancel, and an empty error string falls through to cancelled. Only
		// a non-empty raw result with no error succeeds; an empty one is reported as empty.
		var cases = new (IResult, bool, string)[] { (null, false, "Null Response\n"), (new R("e", true, "x"), false, "Error Response:\ne"),
			(new R("", true, "x"), false, "Cancelled Response:\nx"), (new R(null, false, "x"), true, "Success Response:\nx"), (new R(null, false, ""), false, "Empty Response\n") };
		foreach (var (r, ok, message) in cases)
		{
			fb.Handle(r);
			Assert.Equal((ok, message), (got.isSuccess, got.message));
		}
	}

	[Fact]
	public void MessagePopupDrawsOpensTheLinkAndCloses()
	{
		var main = Sdk();
		bool Open() { return main.GetComponent<PanelPopupMessage>() != null; }
		// 1000x1000: panel (50,300,900,400), close (903,277,70,70), OK (132,619,327,65), Cancel (541,619,327,65).
		BF.ShowMessage("T", "M", "http://dl.example/");
		Host.Frame();
		Assert.Equal(new[] { "T", "M" }, Host.Labels);
		// 295, 650 is the middle of OK (132 + 327/2, 619 + 65/2); the touch opens the link and
		// closes the popup.
		Host.Touch(295, 650);
		Host.Frame();
		Assert.Equal(new[] { "http://dl.example/" }, Host.OpenedUrls);
		Assert.False(Open());
		// Cancel at 705, 650 and the close box at 938, 311 both close the popup without opening a
		// link.
		foreach (var (x, y) in new[] { (705, 650), (938, 311) })
		{
			BF.ShowMessage("T", "M", "http://dl.example/");
			Host.Touch(x, y);
			Host.Frame();
			Assert.False(Open());
		}
		// The link "ab" is not opened and the popup stays up until Escape closes it.
		BF.ShowMessage("T", "M", "ab");
		Host.Touch(295, 650);
		Host.Frame();
		Assert.True(Open());
		Assert.Single(Host.OpenedUrls);
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(Open());
	}

	[Fact]
	public void FullAdShowsTheImageOpensTheLinkAndComesOnQuit()
	{
		var main = Sdk();
		bool Open() { return main.GetComponent<PanelFullAds>() != null; }
		string image = "file://" + System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources/RenbeDor/Sprites/Topup/bg.png");
		// 1000x1000: the 16x10 image fills (50,219,900,563), close (903,195,70,70).
		main.ShowFullAds(image, "http://dl.example/");
		// At 16:10, 900 wide gives 562.5 high, centred from 218.75, so the touch at 500, 500 lands
		// inside and opens the link.
		Host.Run(0.04f);
		Assert.Contains(Host.Textures, t => t.width == 16 && t.height == 10);
		Host.Touch(500, 500);
		Host.Frame();
		Assert.Equal(new[] { "http://dl.example/" }, Host.OpenedUrls);
		Assert.False(Open());
		main.ShowFullAds(image, "http://dl.example/");
		Host.Run(0.04f);
		Host.Touch(938, 230);
		Host.Frame();
		Assert.False(Open());
		(C.showNewGameOnQuit, C.url_quit_game_image, C.url_quit_game_download) = (1, image, "http://quit.example/");
		// With showNewGameOnQuit set, Escape brings up the quit ad, and touching it opens the quit
		// link. Once the flag is 0, Escape opens nothing.
		Host.PressKey(KeyCode.Escape);
		Host.Run(0.06f);
		Host.Touch(500, 500);
		Host.Frame();
		Assert.Equal("http://quit.example/", Host.OpenedUrls.Last());
		C.showNewGameOnQuit = 0;
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.False(Open());
		main.gameObject.AddComponent<PanelMiniAds>();
		// HideMiniAds removes the mini-ad component.
		main.HideMiniAds();
		Assert.Null(main.GetComponent<PanelMiniAds>());
	}

	[Fact]
	public void DataManagerKeepsValuesAndNotificationsAreLogged()
	{
		Host.Clear();
		var d = DataManager.Instance;
		d.SetString("s", "v"); d.SetInt("i", 7); d.SetFloat("f", 1.5f); d.SetString("e", "");
		Assert.Equal(("v", 7, 1.5f), (d.GetString("s"), d.GetInt("i"), d.GetFloat("f")));
		// HasKeyValue is false both for a missing key and for an empty string.
		Assert.Equal(new[] { false, false, true }, new[] { "none", "e", "s" }.Select(d.HasKeyValue));
		BF.ShowNotification(3, "hi");
		Assert.Equal(new[] { "hi" }, Host.Log);
	}
}
