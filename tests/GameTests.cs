using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	static (double, double) Near(Transform t) { return (System.Math.Round(t.position.x, 1), System.Math.Round(t.position.y, 1)); }

	[Fact]
	public void LevelStartSpawnsEnemiesAtSpawnPointsAndThePlayer()
	{
		Play.Battle();
		LevelManager level = LevelManager.Instance;
		Host.Frame();
		Assert.Equal(17, GameObject.FindGameObjectsWithTag("NumEnemy").Length);
		Host.Run(1.04f);
		var enemies = Object.FindObjectsOfType<TankEnemy>();
		Assert.Equal(level.SpawnTanks.Take(3).Select(s => Near(s.transform)), enemies.Select(e => Near(e.transform)));
		Assert.Equal(GameManager.Instance.spawnTankPlayer.transform.position, GameManager.TankPlayer.transform.position);
		Host.Run(1.5f);
		Assert.Equal(4, Object.FindObjectsOfType<TankEnemy>().Length);
		Assert.Equal(16, GameObject.FindGameObjectsWithTag("NumEnemy").Length);
		Assert.Equal(new[] { 8, 5, 4, 2, 1 }, new[] { level.tankGroup1, level.tankGroup2, level.tankGroup3, level.tankGroup4, level.tankGroup5 });
		Assert.Empty(Host.Errors);
	}
}
