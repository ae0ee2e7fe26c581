/*
 * Player bullet. Move stores the player's tier, orients the bullet and starts a movement loop that
 * runs once per physics step. Trigger handling breaks bricks, breaks stone only at FourTier,
 * damages enemies with the player's power and ends the game on the bird. It spawns a HitBullet
 * effect on every hit except walls.
 */
using System.Collections;
using Rooster;
using UnityEngine;

public class BulletPlayer : Bullet
{
	private TierTank tierTank;

	public void Move(int direction, float bulletSpeed, TierTank tierTank)
	{
		this.tierTank = tierTank;
		ChangeDirection(direction, bulletSpeed);
		StartCoroutine("BulletMove");
	}

	private IEnumerator BulletMove()
	{
		while (true)
		{
			// Each pass waits for the physics step, then moves once along the stored direction.
			// The continue statements make the checks exclusive, like an else-if chain.
			yield return new WaitForFixedUpdate();
			if (direction == 3)
			{
				trans.Translate(Vector2.down * bulletSpeed * Time.deltaTime);
				continue;
			}
			if (direction == 0)
			{
				trans.Translate(Vector2.left * bulletSpeed * Time.deltaTime);
				continue;
			}
			if (direction == 1)
			{
				trans.Translate(Vector2.right * bulletSpeed * Time.deltaTime);
				continue;
			}
			if (direction == 2)
			{
				trans.Translate(Vector2.up * bulletSpeed * Time.deltaTime);
			}
		}
	}

	public override void OnTriggerEnter2D(Collider2D col)
	{
		base.OnTriggerEnter2D(col);
		if (col.CompareTag("Brick") || col.CompareTag("BrickCastle"))
		{
			Object.Destroy(col.gameObject);
			PoolUtils.Despawn(trans, 0.01f);
			PoolUtils.Spawn("HitBullet", col.transform.position, Quaternion.identity);
		}
		else if (col.CompareTag("Stone"))
		{
			if (tierTank == TierTank.FourTier)
			{
				Object.Destroy(col.gameObject);
			}
			PoolUtils.Despawn(trans, 0.01f);
			PoolUtils.Spawn("HitBullet", col.transform.position, Quaternion.identity);
		}
		else if (col.CompareTag("BulletEnemy"))
		{
			PoolUtils.Despawn(trans);
			PoolUtils.Spawn("HitBullet", col.transform.position, Quaternion.identity);
		}
		else if (col.CompareTag("Enemy"))
		{
			// The enemy's TankEnemy component receives the player's power, read from
			// GameManager.TankPlayer at the moment of the hit.
			TankEnemy tankEnemy = col.GetComponent<TankEnemy>();
			tankEnemy.UpdateHP(GameManager.TankPlayer.power);
			PoolUtils.Despawn(trans);
			PoolUtils.Spawn("HitBullet", col.transform.position, Quaternion.identity);
		}
		else if (col.CompareTag("Bird"))
		{
			GameManager.Instance.GameOver();
			PoolUtils.Despawn(trans);
			PoolUtils.Spawn("HitBullet", col.transform.position, Quaternion.identity);
		}
	}
}
