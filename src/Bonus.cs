using System.Collections;
using Rooster;
using UnityEngine;

public class Bonus : MonoBehaviour
{
	public float time;

	/// <summary>
	/// Keeps the bonus on the field for `time` seconds, then returns it to the pool.
	/// </summary>
	public void Action()
	{
		StartCoroutine("DestroyBonus");
	}

	private IEnumerator DestroyBonus()
	{
		yield return new WaitForSeconds(time);
		PoolUtils.Despawn(transform);
	}
}
