/*
 * Removes only this component when asked, and leaves its GameObject in place.
 */
using UnityEngine;

public class PanelMiniAds : MonoBehaviour
{
	public void DestroySelf()
	{
		Object.Destroy(this);
	}
}
