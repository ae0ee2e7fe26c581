using Rooster;
using UnityEngine;

public class TankPlayer : MonoBehaviour
{
	public int power = 1;

	public int hp = 1;

	/// <summary>
	/// Distance moved on each joystick press.
	/// </summary>
	public float step = 0.16f;

	public float bulletSpeed = 4f;

	private TierTank tierTank;

	/// <summary>
	/// 0 left, 1 right, 2 up, 3 down, as Bullet numbers them.
	/// </summary>
	private int direction = 2;

	private void Start()
	{
		tierTank = (TierTank)GameSharePref.GetTier();
		// Assigned, not added, so a new tank replaces the handlers of the one before it.
		JoyStickController.Instance.OnActionLeft = delegate { Move(0); };
		JoyStickController.Instance.OnActionRight = delegate { Move(1); };
		JoyStickController.Instance.OnActionUp = delegate { Move(2); };
		JoyStickController.Instance.OnActionDown = delegate { Move(3); };
		JoyStickController.Instance.OnActionFire = Fire;
	}

	private void Move(int direction)
	{
		this.direction = direction;
		transform.localRotation = Quaternion.Euler(0f, 0f, new float[] { 90f, -90f, 0f, 180f }[direction]);
		// Moved in world space: the turn above must not change where the step goes.
		transform.position += (Vector3)(new Vector2[] { Vector2.left, Vector2.right, Vector2.up, Vector2.down }[direction] * step);
	}

	public void Fire()
	{
		PoolUtils.Spawn<BulletPlayer>("BulletPlayer", transform.position, Quaternion.identity).Move(direction, bulletSpeed, tierTank);
	}

	public void UpdateHP(int power)
	{
		hp -= power;
		if (hp <= 0)
		{
			Object.Destroy(gameObject);
			GameManager.Instance.life--;
			if (GameManager.Instance.IsEndLife())
			{
				GameManager.Instance.GameOver();
			}
			else
			{
				LevelManager.Instance.SpawnTankPlayer();
			}
		}
	}
}
