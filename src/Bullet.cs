/*
 * Shared base for pooled bullets. Awake caches the transform, sprite and box collider, and
 * ChangeDirection sets the heading, speed, hitbox shape and sprite. Any bullet that touches a Wall
 * is despawned. Subclasses move by the stored direction, read as 0 left, 1 right, 2 up and 3 down.
 */
using DG.Tweening;
using Rooster;
using UnityEngine;

public class Bullet : MonoBase
{
	[HideInInspector] public Transform trans;

	private tk2dSprite bulletSprite;

	protected int direction;

	protected float bulletSpeed;

	private BoxCollider2D collider;

	private Vector2 boxDirUpDown;

	private Vector2 boxDirLeftRight;

	public virtual void Awake()
	{
		trans = transform;
		bulletSprite = GetComponent<tk2dSprite>();
		collider = GetComponent<BoxCollider2D>();
		// The hitbox is 0.15 wide by 0.26 tall for vertical travel and 0.26 by 0.15 for horizontal
		// travel, so the long side follows the bullet's path.
		boxDirUpDown = new Vector2(0.15f, 0.26f);
		boxDirLeftRight = new Vector2(0.26f, 0.15f);
	}

	public virtual void Start()
	{
	}

	public override void OnTriggerEnter2D(Collider2D col)
	{
		if (col.CompareTag("Wall"))
		{
			PoolUtils.Despawn(trans);
		}
	}

	/// <summary>
	/// Codes other than 0 to 3 still store direction and speed, but leave the collider size and
	/// sprite as they were.
	/// </summary>
	public void ChangeDirection(int direction, float bulletSpeed)
	{
		this.direction = direction;
		this.bulletSpeed = bulletSpeed;
		if (direction == 3)
		{
			collider.size = boxDirUpDown;
			bulletSprite.SetSprite("bullet/1");
		}
		else if (direction == 2)
		{
			collider.size = boxDirUpDown;
			bulletSprite.SetSprite("bullet/0");
		}
		else if (direction == 0)
		{
			collider.size = boxDirLeftRight;
			bulletSprite.SetSprite("bullet/2");
		}
		else if (direction == 1)
		{
			collider.size = boxDirLeftRight;
			bulletSprite.SetSprite("bullet/3");
		}
	}
}
