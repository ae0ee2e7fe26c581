/*
 * Covers helpers outside the battle: saved tier, first-run and level preferences, timer text, the
 * CSV splitter, JSON from resource text, prefab loading with pooled despawn, and the StartApp and
 * AdMob banner scenes. Each test starts from Host.Clear.
 */
using System.Collections.Generic;
using PathologicalGames;
using Rooster;
using Rooster.GameData;
using UnityEngine;
using Xunit;
using static StartApp.StartAppWrapper;

public class UtilityTests
{
	[Fact]
	public void SavedTierFirstRunAndLevelAboveLimitIgnored()
	{
		Host.Clear();
		GameSharePref.SetTier(3);
		GameSharePref.ClearTier();
		// Clearing the tier falls back to 1.
		Assert.Equal(1, GameSharePref.GetTier());
		Assert.True(GameSharePref.IsFirst());
		GameSharePref.SetFirst();
		Assert.False(GameSharePref.IsFirst());
		GameSharePref.SetCurrentLevel(35);
		GameSharePref.SetCurrentLevel(36);
		// A level past 35 is ignored, so 35 stays.
		Assert.Equal(35, GameSharePref.GetCurrentLevel());
	}

	[Fact]
	public void TimerAndCsvGridWithQuotesEmptyFieldsAndCrLf()
	{
		Host.Clear();
		// 3725 s is 1 h 2 min 5 s; only minutes and seconds are shown, giving 02:05.
		Assert.Equal("02:05", StringUtils.ConvertSecondToTimer(3725));
		var grid = CSVReader.SplitCsvGrid("id,\"b,\"\"c\"\"\",\r\n,d\r\ne,,f");
		// The grid is indexed [column, row] and is one larger than the data in each direction,
		// with the extra cells null. A quoted field keeps its comma, and doubled quotes become
		// one.
		Assert.Equal((4, 4), (grid.GetLength(0), grid.GetLength(1)));
		Assert.Equal(("b,\"c\"", "", "d", "f", null), (grid[1, 0], grid[0, 1], grid[1, 1], grid[2, 2], grid[3, 0]));
		CSVReader.DebugOutputGrid(grid);
		Assert.Equal("id|b,\"c\"||\n|d||\ne||f|\n", Assert.Single(Host.Log));
	}

	[Fact]
	public void JsonFromResourceTextExportsAndParsesBack()
	{
		Host.Clear();
		var setting = JsonUtils.ParserDataFromTxtFile<AdRoosterSetting>("UtilSetting");
		// Export reproduces the resource text exactly, so parsing it back gives the same values. A
		// missing resource throws.
		Assert.Equal(JsonUtils.ParserContentDataToText("UtilSetting"), JsonUtils.ExportDataString(setting));
		setting = JsonUtils.ParserDataFromJsonString<AdRoosterSetting>(JsonUtils.ExportDataString(setting));
		Assert.Equal((1, 2.5f), (setting.displayType, setting.timeChange));
		Assert.Throws<System.NullReferenceException>(() => JsonUtils.ParserDataFromTxtFile<AdRoosterSetting>("Missing"));
	}

	[Fact]
	public void PrefabLoadsNamedAndParentedAndDespawnSkipsInactive()
	{
		Host.Clear();
		Host.AddResource("UI/Popup", Host.Prefab("Prefab"));
		Transform parent = Scenes.Make("Parent", "Untagged", 1, 1).transform;
		GameObject popup = PrefabUtils.LoadPrefab("UI/Popup", false, parent);
		// The prefab takes the last name of its path, the given parent and the given active flag.
		Assert.Equal(("Popup", parent, false), (popup.name, popup.transform.parent, popup.activeSelf));
		Assert.True(PrefabUtils.LoadPrefab("UI/Popup", true, parent).activeSelf);
		// With no pools registered, despawning still deactivates the object.
		PoolManager.Pools.Clear();
		PoolUtils.Despawn(popup.transform);
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void BannersShowUntilBackOrEscapeLoadsLevelZero()
	{
		foreach (bool escape in new[] { false, true })
		{
			Host.Clear();
			Scenes.Levels();
			var on = StartApp.StartAppWrapper.Banners;
			on.Clear();
			Host.SetScreen(500, 1000, ScreenOrientation.Portrait);
			Host.Load(() => Scenes.Make("Banners", "Untagged", 0, 0).AddComponent<Banners>());
			Host.Frame();
			var shown = new Dictionary<BannerPosition, BannerType> { [BannerPosition.BOTTOM] = BannerType.STANDARD, [BannerPosition.TOP] = BannerType.THREED };
			Assert.Equal(shown, on);
			// A touch at 250, 399 changes nothing. A touch at 250, 500 or an Escape removes the
			// banners and loads level 0, which is recorded as "0".
			Host.Touch(250, 399);
			Host.Frame();
			Assert.Equal(shown, on);
			Assert.Empty(Host.LevelsLoaded);
			if (escape) Host.PressKey(KeyCode.Escape); else Host.Touch(250, 500);
			Host.Frame();
			Assert.Empty(on);
			Assert.Equal(new[] { "0" }, Host.LevelsLoaded);
		}
	}

	[Fact]
	public void AdmobBannerShownOnStartHiddenAndShownAgain()
	{
		Host.Clear();
		AdmobBanner banner = null;
		Host.Load(() => banner = Scenes.Make("Admob", "Untagged", 0, 0).AddComponent<AdmobBanner>());
		Assert.False(AdmobManager.Instance.BannerShown);
		Host.Frame();
		// The banner shows only once the first frame runs, then follows hide and show.
		Assert.True(AdmobManager.Instance.BannerShown);
		banner.HideBanner();
		Assert.False(AdmobManager.Instance.BannerShown);
		banner.ShowBanner();
		Assert.True(AdmobManager.Instance.BannerShown);
	}
}
