/*
 * Drives one pooled enemy tank: every frame it moves straight on in its current direction, and
 * every fireTime seconds it picks a random new direction and fires a BulletEnemy that way. Each
 * spawn from the pool restores the hp the tank had at Awake and restarts the firing loop. When
 * UpdateHP takes hp to zero or below, the tank adds its group's score, drops a bonus if isBonus is
 * set, asks LevelManager for another tank and a count update, and despawns itself.
 */
using System.Collections;
using Rooster;
using UnityEngine;

public class TankEnemy : MonoBehaviour
{
	public int power = 1;

	public int hp = 1;

	public TankGroup tankGroup;

	public TierTank tierTank = TierTank.OneTier;

	public float speed = 0.5f;

	public float bulletSpeed = 3f;

	/// <summary>
	/// Seconds between two shots.
	/// </summary>
	public float fireTime = 2f;

	/// <summary>
	/// A bonus tank drops a bonus when it is killed.
	/// </summary>
	public bool isBonus;

	private int fullHp;

	/// <summary>
	/// Starts at 3, which is down, until the first shot picks another direction; Random.Range(0, 4)
	/// gives 0 to 3.
	/// </summary>
	private int direction = 3;

	private void Awake()
	{
		fullHp = hp;
	}

	private void OnEnable()
	{
		// Runs on every spawn from the pool; despawning stops the coroutine.
		hp = fullHp;
		StartCoroutine("AutoFire");
	}

	private IEnumerator AutoFire()
	{
		while (true)
		{
			yield return new WaitForSeconds(fireTime);
			direction = Random.Range(0, 4);
			PoolUtils.Spawn<BulletEnemy>("BulletEnemy", transform.position, Quaternion.identity).Move(direction, bulletSpeed, tierTank, this);
		}
	}

	private void Update()
	{
		transform.Translate(new Vector2[] { Vector2.left, Vector2.right, Vector2.up, Vector2.down }[direction] * speed * Time.deltaTime);
	}

	public void UpdateHP(int power)
	{
		hp -= power;
		if (hp <= 0)
		{
			LevelManager.Instance.totalScore += new int[] { Constants.TankGroupScore1, Constants.TankGroupScore2, Constants.TankGroupScore3, Constants.TankGroupScore4, Constants.TankGroupScore5 }[(int)tankGroup];
			if (isBonus)
			{
				LevelManager.Instance.SpawnBonus();
			}
			LevelManager.Instance.SpawnTankRandom();
			LevelManager.Instance.UpdateTotalTank();
			PoolUtils.Despawn(transform);
		}
	}
}
