/*
 * Shows a spawn point's appear object and waits Constants.TimeAppearTank seconds. It then passes
 * [stt, indexSpawn] to the callback and hides the object again.
 */
using Rooster;
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class SpawnTank : MonoBase
{
    public GameObject appear;

    public void ShowAppear(int stt, int indexSpawn, Action<int[]> callback)
    {
        appear.SetActive(true);
        StartCoroutine(HideAppear(stt, indexSpawn, callback));
    }

    private IEnumerator HideAppear(int stt, int indexSpawn, Action<int[]> callback)
    {
        yield return new WaitForSeconds(Constants.TimeAppearTank);
        // With a null callback, the object is simply shown and then hidden.
        if (callback != null)
        {
            callback(new int[2] { stt, indexSpawn });
        }
        appear.SetActive(false);
    }
}
