/*
 * Enemy tank bullet. Move records the shooting tank and its tier, orients the bullet through
 * ChangeDirection and starts an endless movement coroutine. Trigger contacts then decide what the
 * bullet breaks and when it returns to the pool.
 */
using System.Collections;
using Rooster;
using UnityEngine;

public class BulletEnemy : Bullet
{
	private TierTank tierTank;

	private TankEnemy tankEnemy;

	public void Move(int direction, float bulletSpeed, TierTank tierTank, TankEnemy tankEnemy)
	{
		this.tierTank = tierTank;
		this.tankEnemy = tankEnemy;
		ChangeDirection(direction, bulletSpeed);
		StartCoroutine("BulletMove");
	}

	private IEnumerator BulletMove()
	{
		while (true)
		{
			yield return new WaitForFixedUpdate();
			if (direction == 3)
			{
				trans.Translate(Vector2.down * bulletSpeed * Time.deltaTime);
			}
			else if (direction == 0)
			{
				trans.Translate(Vector2.left * bulletSpeed * Time.deltaTime);
			}
			else if (direction == 1)
			{
				trans.Translate(Vector2.right * bulletSpeed * Time.deltaTime);
			}
			else if (direction == 2)
			{
				trans.Translate(Vector2.up * bulletSpeed * Time.deltaTime);
			}
		}
	}

	public override void OnTriggerEnter2D(Collider2D col)
	{
		// The base call despawns on Wall first, and Wall matches none of the tags below.
		base.OnTriggerEnter2D(col);
		if (col.CompareTag("Brick") || col.CompareTag("BrickCastle"))
		{
			Object.Destroy(col.gameObject);
			PoolUtils.Despawn(trans, 0.01f);
			PoolUtils.Spawn("HitBullet", col.transform.position, Quaternion.identity);
		}
		else if (col.CompareTag("Stone"))
		{
			// Stone breaks only for a FourTier shooter; any other tier just loses the bullet
			// against it.
			if (tierTank == TierTank.FourTier)
			{
				Object.Destroy(col.gameObject);
			}
			PoolUtils.Despawn(trans, 0.01f);
			PoolUtils.Spawn("HitBullet", col.transform.position, Quaternion.identity);
		}
		else if (col.CompareTag("BulletPlayer"))
		{
			// The player bullet despawns itself in its own handler, so both bullets vanish.
			PoolUtils.Despawn(trans);
		}
		else if (col.CompareTag("Player"))
		{
			// Damage is the firing tank's power, taken from the tankEnemy stored by Move.
			GameManager.TankPlayer.UpdateHP(tankEnemy.power);
			PoolUtils.Despawn(trans);
		}
		else if (col.CompareTag("Bird"))
		{
			GameManager.Instance.GameOver();
			PoolUtils.Despawn(trans);
		}
	}
}
