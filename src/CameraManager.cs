/*
 * Caches the main camera's starting position in Start and shakes the camera on request, then snaps
 * it back to that position afterwards.
 */
using UnityEngine;
using Rooster;
using DG.Tweening;

public class CameraManager : SingletonGame<CameraManager>
{
	private Transform cmr;

	private Vector3 poscmr;

	private void Start()
	{
		cmr = GameObject.FindGameObjectWithTag("MainCamera").transform;
		poscmr = cmr.position;
	}

	public void ShakeCamera(float value)
	{
		ShortcutExtensions.DOShakePosition(cmr.transform, 0.5f, value, 10, 45f).OnComplete(delegate
		{
			cmr.position = poscmr;
		});
	}
}
