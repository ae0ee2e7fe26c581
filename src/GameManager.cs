using Rooster;
using UnityEngine;

public class GameManager : SingletonGame<GameManager>
{
	/// <summary>
	/// The player tank on the field; set by LevelManager.SpawnTankPlayer.
	/// </summary>
	public static TankPlayer TankPlayer;

	public SpawnTank spawnTankPlayer;

	public GameObject tankPlayerPref;

	public UIGrid gridEnemy;

	/// <summary>
	/// Player tanks left, the one on the field included.
	/// </summary>
	public int life = 3;

	public bool IsEndLife()
	{
		return life <= 0;
	}

	public void GameOver()
	{
		Bird.Instance.Action();
		LevelManager.Instance.StopSpawnTank();
		JoyStickController.Instance.StopJoyStick();
	}

	public void GameWin()
	{
		int level = GameSharePref.GetCurrentLevel();
		GameSharePref.SetHighScore(level, LevelManager.Instance.totalScore);
		GameSharePref.Passlevel(level);
		JoyStickController.Instance.StopJoyStick();
	}
}
