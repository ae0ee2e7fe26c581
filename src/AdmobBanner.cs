/*
 * Forwards banner creation on start, and later hide and show requests, to the shared AdmobManager
 * instance.
 */
using UnityEngine;

public class AdmobBanner : MonoBehaviour {
	void Start()
	{
		AdmobManager.Instance.CreateBanner();
	}
	
	public void HideBanner()
	{
		AdmobManager.Instance.HideBanner();
	}
	
	public void ShowBanner()
	{
		AdmobManager.Instance.ShowBanner();
	}
}
