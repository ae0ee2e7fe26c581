// Stand-ins for the ad and social plug-ins the scripts call (StartApp, AdMob, the ads manager,
// Google+): plain, they keep what shows and log it; nothing reaches a network.
using System.Collections.Generic;
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { STANDARD, THREED }

		public enum BannerPosition { BOTTOM, TOP }

		public static readonly Dictionary<BannerPosition, BannerType> Banners = new Dictionary<BannerPosition, BannerType>();

		public static void addBanner(BannerType type, BannerPosition position)
		{
			Banners[position] = type;
			Debug.Log("StartApp banner " + type + " at " + position);
		}

		public static void removeBanner(BannerPosition position)
		{
			Banners.Remove(position);
			Debug.Log("StartApp banner removed from " + position);
		}
	}
}

public static class GooglePlus2x
{
	static string url;

	public static void setupUrl(string url) { GooglePlus2x.url = url; }

	public static void showGooglePlus() { Application.OpenURL(url); }
}

public class AdmobManager : MonoBehaviour
{
	static AdmobManager instance;

	public static AdmobManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<AdmobManager>();
				if (instance == null) instance = new GameObject("(singleton) AdmobManager").AddComponent<AdmobManager>();
			}
			return instance;
		}
	}

	public bool BannerShown { get; private set; }

	public void CreateBanner() { ShowBanner(); }

	public void ShowBanner()
	{
		BannerShown = true;
		Debug.Log("AdMob banner shown");
	}

	public void HideBanner()
	{
		BannerShown = false;
		Debug.Log("AdMob banner hidden");
	}
}

public class AdsManager : MonoBehaviour
{
	public bool AdsLoaded { get; private set; }

	public void LoadAds()
	{
		AdsLoaded = true;
		Debug.Log("Ads loaded");
	}
}
