/*
 * Each time this pooled effect is enabled, it waits time seconds and then despawns itself back to
 * the pool.
 */
using System.Collections;
using Rooster;
using UnityEngine;

public class Explosion : MonoBase
{
	public float time;

	private void OnEnable()
	{
		StartCoroutine("DestroyExplosion");
	}

	private void OnDisable()
	{
	}

	private IEnumerator DestroyExplosion()
	{
		yield return new WaitForSeconds(time);
		PoolUtils.Despawn(transform);
	}
}
