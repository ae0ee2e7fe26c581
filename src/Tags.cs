/*
 * Keeps the tag names as constants so that every tag check in the game uses one spelling.
 */
using UnityEngine;

public class Tags 
{
	/// <summary>
	/// Each value must match a tag defined in the Unity project exactly, including case, for tag
	/// comparisons to succeed.
	/// </summary>
	public const string Player = "Player";
	public const string Enemy = "Enemy";
	public const string Brick = "Brick";
	public const string BrickCastle = "BrickCastle";
	public const string Stone = "Stone";
	public const string Wall = "Wall";
	public const string BulletPlayer = "BulletPlayer";
	public const string BulletEnemy = "BulletEnemy";
	public const string Bonus = "Bonus";
	public const string BrickCastleParent = "BrickCastleParent";
	public const string BrickParent = "BrickParent";
	public const string SpawnTank = "SpawnTank";
	public const string LimitBegin = "LimitBegin";
	public const string LimitEnd = "LimitEnd";
	public const string Ice = "Ice";
	public const string Bird = "Bird";
	public const string NumEnemy = "NumEnemy";
}
