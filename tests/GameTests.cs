using System.Linq;
using Rooster;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Rounds to one decimal so spawn-point and tank positions compare equal despite float drift.
	/// The result is a tuple that Assert.Equal can compare as a sequence.
	/// </summary>
	static (double, double) Near(Transform t) { return (System.Math.Round(t.position.x, 1), System.Math.Round(t.position.y, 1)); }

	[Fact]
	public void LevelStartSpawnsEnemiesAtSpawnPointsAndThePlayer()
	{
		Play.Battle();
		LevelManager level = LevelManager.Instance;
		Host.Frame();
		// The group counts asserted below add to 20 (8 + 5 + 4 + 2 + 1): these 17 icons plus the
		// three tanks placed a second later.
		Assert.Equal(17, GameObject.FindGameObjectsWithTag("NumEnemy").Length);
		Host.Run(1.04f);
		var enemies = Object.FindObjectsOfType<TankEnemy>();
		// The first three tanks appear at the first three spawn points, in that order.
		Assert.Equal(level.SpawnTanks.Take(3).Select(s => Near(s.transform)), enemies.Select(e => Near(e.transform)));
		Assert.Equal(GameManager.Instance.spawnTankPlayer.transform.position, GameManager.TankPlayer.transform.position);
		Host.Run(1.5f);
		// At 2.54 s a fourth tank has arrived and one more icon is gone, so 16 + 4 is still 20.
		Assert.Equal(4, Object.FindObjectsOfType<TankEnemy>().Length);
		Assert.Equal(16, GameObject.FindGameObjectsWithTag("NumEnemy").Length);
		Assert.Equal(new[] { 8, 5, 4, 2, 1 }, new[] { level.tankGroup1, level.tankGroup2, level.tankGroup3, level.tankGroup4, level.tankGroup5 });
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Rounds to two decimals, fine enough for the 0.16 tank steps and the 0.04 bullet moves
	/// checked below.
	/// </summary>
	static (double, double) At(Vector3 v) { return (System.Math.Round(v.x, 2), System.Math.Round(v.y, 2)); }

	/// <summary>
	/// Spawns a player bullet from the pool and starts it at once. d is the direction index: 0
	/// left, 1 right, 2 up, 3 down, matching the way array in the bullet test.
	/// </summary>
	static BulletPlayer Shot(Vector3 at, int d, float speed = 0, TierTank tier = TierTank.OneTier)
	{
		BulletPlayer b = PoolUtils.Spawn<BulletPlayer>("BulletPlayer", at, Quaternion.identity);
		b.Move(d, speed, tier);
		return b;
	}

	/// <summary>
	/// Works as Shot does, for the enemy side. from names the tank credited with the shot, and its
	/// power sets the damage in the player-hp test.
	/// </summary>
	static BulletEnemy EnemyShot(Vector3 at, int d, TankEnemy from = null, float speed = 0, TierTank tier = TierTank.OneTier)
	{
		BulletEnemy b = PoolUtils.Spawn<BulletEnemy>("BulletEnemy", at, Quaternion.identity);
		b.Move(d, speed, tier, from);
		return b;
	}

	[Fact]
	public void JoystickTurnsAndMovesThePlayerWhoFiresThatWayWithTheSavedTier()
	{
		Play.Battle();
		// The tier is saved before the first second of play, in which the player appears. Tier
		// four is the tier whose shot breaks stone.
		GameSharePref.SetTier(4);
		Host.Run(1.04f);
		JoyStickController js = JoyStickController.Instance;
		TankPlayer p = GameManager.TankPlayer;
		js.StopJoyStick();
		js.buttonDown.Press();
		js.PlayJoyStick();
		// Each press turns the tank and moves it 0.16, so right, down, left and up trace a square
		// back to (-0.8, -2.2). Each shot starts on the tank with the sprite of its direction.
		foreach (var (b, x, y, z, sprite) in new[] { (js.buttonRight, -0.64, -2.2, -90f, "bullet/3"), (js.buttonDown, -0.64, -2.36, 180f, "bullet/1"), (js.buttonLeft, -0.8, -2.36, 90f, "bullet/2"), (js.buttonUp, -0.8, -2.2, 0f, "bullet/0") })
		{
			b.Press();
			Assert.Equal((x, y), At(p.transform.position));
			// Expected z angles: up 0, left 90, down 180, right -90.
			Assert.Equal(z, p.transform.localRotation.eulerAngles.z);
			js.buttonFire.Press();
			BulletPlayer shot = Object.FindObjectsOfType<BulletPlayer>().Last();
			Assert.Equal((x, y), At(shot.transform.position));
			Assert.Equal(sprite, shot.GetComponent<tk2dSprite>().CurrentSpriteName);
		}
		// A step left, so the shot up meets the stone at x = -1.
		js.buttonLeft.Press();
		js.buttonUp.Press();
		js.buttonFire.Press();
		Host.Run(0.5f);
		// The castle's four bricks survive and only the stone at x = 1 remains, so the tier-four
		// shot broke the stone at -1.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("BrickCastle").Length);
		Assert.Equal(1f, Assert.Single(GameObject.FindGameObjectsWithTag("Stone")).transform.position.x);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TanksStopAtWalls()
	{
		Play.Battle();
		Host.Run(1.04f);
		TankPlayer p = GameManager.TankPlayer;
		// Each press is followed by a frame. The twelve presses are meant to drive the tank into
		// the wall, and -2.24 is where it is held.
		for (int i = 0; i < 12; i++)
		{
			JoyStickController.Instance.buttonLeft.Press();
			Host.Frame();
		}
		Assert.Equal(-2.24, At(p.transform.position).Item1);
		TankEnemy e = Object.FindObjectsOfType<TankEnemy>().First();
		// From y = -2 the tank has 0.35 to cover before the wall at -2.35 within the 0.6 s run.
		e.transform.position = new Vector3(2.2f, -2);
		e.speed = 1;
		Host.Run(0.6f);
		// Stopped within a step of where the wall begins, at -2.35.
		Assert.InRange(e.transform.position.y, -2.37f, -2.33f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BulletsMoveBySpeedEachStepWithTheHitboxAndSpriteOfTheirDirection()
	{
		Play.Battle();
		Vector3[] way = { Vector3.left, Vector3.right, Vector3.up, Vector3.down };
		for (int d = 0; d < 4; d++)
		{
			// Each direction gets its own column, from x = -1.5 to 1.5. The enemy shot sits one
			// unit lower, so the two shots do not collide in the single frame that runs.
			Vector3 at = new Vector3(d - 1.5f, 0);
			Bullet[] b = { Shot(at, d, 2), EnemyShot(at + Vector3.down, d, null, 3) };
			Host.Frame();
			// One frame moves a bullet by its speed times 0.02: speed 2 gives 0.04 and speed 3
			// gives 0.06.
			Assert.Equal(At(at + way[d] * 0.04f), At(b[0].transform.position));
			Assert.Equal(At(at + Vector3.down + way[d] * 0.06f), At(b[1].transform.position));
			foreach (Bullet x in b)
			{
				// Left and right bullets are wide and short; up and down bullets are tall and
				// narrow.
				Assert.Equal(d < 2 ? new Vector2(0.26f, 0.15f) : new Vector2(0.15f, 0.26f), x.GetComponent<BoxCollider2D>().size);
				// "2301"[d] maps left, right, up and down to sprites 2, 3, 0 and 1.
				Assert.Equal("bullet/" + "2301"[d], x.GetComponent<tk2dSprite>().CurrentSpriteName);
			}
		}
	}

	[Fact]
	public void BulletsLeaveOnWallsBreakBricksStopOnStoneUnlessFourTierAndCancelEachOther()
	{
		Play.Battle();
		// Eight shots aimed at walls, bricks and stone. The player shot and the enemy shot both at
		// (-1, 1.5) meet and cancel. The only tier-four shot is the one moving left at (-1, -0.6).
		var gone = new System.Collections.Generic.List<Bullet> { Shot(new Vector3(0, 2.45f), 2), Shot(new Vector3(-1.75f, 0.6f), 0), EnemyShot(new Vector3(-1.25f, 0.6f), 0), EnemyShot(new Vector3(0.4f, -1.9f), 1),
			Shot(new Vector3(1, -0.6f), 0), EnemyShot(new Vector3(-1, -0.6f), 0, null, 0, TierTank.FourTier), Shot(new Vector3(-1, 1.5f), 0) };
		gone.Add(EnemyShot(new Vector3(-1, 1.5f), 0));
		Host.Run(0.04f);
		Assert.All(gone, b => Assert.False(b.gameObject.activeSelf));
		Assert.Equal(6, Object.FindObjectsOfType<Explosion>().Length);
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("Brick").Length);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("BrickCastle").Length);
		Assert.Equal(1f, Assert.Single(GameObject.FindGameObjectsWithTag("Stone")).transform.position.x);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemiesFireAtTheirIntervalAndPlayerBulletsKillThemForScoreBonusAndTheNextEnemy()
	{
		Play.Battle();
		Host.Run(2.6f);
		// Every opening tank is removed, so the hand-placed tank 13 is the only shooter and the
		// only target.
		foreach (TankEnemy e in Object.FindObjectsOfType<TankEnemy>()) PoolUtils.Despawn(e.transform);
		LevelManager level = LevelManager.Instance;
		TankEnemy t = PoolUtils.Spawn<TankEnemy>(level.tanks[13].transform, Vector3.zero, Quaternion.identity);
		// It fires two seconds after spawning: no bullet at 1.98 s, one bullet a frame later.
		Host.Run(1.98f);
		Assert.Empty(Object.FindObjectsOfType<BulletEnemy>());
		Host.Frame();
		Assert.Single(Object.FindObjectsOfType<BulletEnemy>());
		Host.Run(0.2f);
		t.hp = 3;
		// Power 2 against hp 3 leaves 1 hp and no score. The second hit kills the tank for 300
		// points, drops a bonus and leaves 15 icons.
		GameManager.TankPlayer.power = 2;
		Shot(t.transform.position, 2);
		Host.Run(0.04f);
		Assert.Equal((1, 0), (t.hp, level.totalScore));
		Shot(t.transform.position, 2);
		Host.Frame();
		Assert.False(t.gameObject.activeSelf);
		Assert.Equal(300, level.totalScore);
		Assert.Single(Object.FindObjectsOfType<Bonus>());
		Assert.Equal(15, GameObject.FindGameObjectsWithTag("NumEnemy").Length);
		// Just over a second later, the next enemy takes the place of the killed one.
		Host.Run(1.02f);
		Assert.Single(Object.FindObjectsOfType<TankEnemy>());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheTwentiethKillWinsTheLevelOneSecondLater()
	{
		Play.Battle();
		// 1.56 s plus five waves of 1.04 s lets all 20 tanks arrive. UpdateHP with a tank's whole
		// hp serves as the kill.
		Host.Run(1.56f);
		for (int wave = 0; wave < 5; wave++)
		{
			Host.Run(1.04f);
			foreach (TankEnemy e in Object.FindObjectsOfType<TankEnemy>()) e.UpdateHP(e.hp);
		}
		Assert.Empty(GameObject.FindGameObjectsWithTag("NumEnemy"));
		Vector3 p = GameManager.TankPlayer.transform.position;
		// The win is not saved at 0.96 s. By 1.02 s the high score of 4300 for level 0 and a max
		// level of 1 are stored, and the player no longer moves.
		Host.Run(0.96f);
		Assert.Empty(Object.FindObjectsOfType<TankEnemy>());
		Assert.Equal(0, GameSharePref.GetMaxLevel());
		Host.Run(0.06f);
		Assert.Equal((4300, 1), (GameSharePref.GetHighScore(0), GameSharePref.GetMaxLevel()));
		JoyStickController.Instance.buttonUp.Press();
		Assert.Equal(p, GameManager.TankPlayer.transform.position);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemyBulletsTakeThePlayersHpAndLivesUntilGameOver()
	{
		Play.Battle();
		Host.Run(1.04f);
		TankEnemy foe = Object.FindObjectOfType<TankEnemy>();
		foreach (TankEnemy e in Object.FindObjectsOfType<TankEnemy>()) PoolUtils.Despawn(e.transform);
		foe.power = 2;
		// The foe's power 2 takes hp 3 down to 1. Each later shot costs a life, leaving 2, then 1,
		// then 0.
		GameManager.TankPlayer.hp = 3;
		EnemyShot(GameManager.TankPlayer.transform.position, 2, foe);
		Host.Run(0.04f);
		Assert.Equal(1, GameManager.TankPlayer.hp);
		for (int life = 2; life >= 0; life--)
		{
			EnemyShot(GameManager.TankPlayer.transform.position, 2, foe);
			Host.Frame();
			Assert.Equal(life, GameManager.Instance.life);
			// The dead tank is gone within 0.96 s. While lives remain, it is back at the spawn
			// point by 1.04 s.
			Host.Run(0.96f);
			Assert.True(GameManager.TankPlayer == null);
			Host.Run(0.08f);
			if (life > 0) Assert.Equal(GameManager.Instance.spawnTankPlayer.transform.position, GameManager.TankPlayer.transform.position);
		}
		Assert.True(GameManager.TankPlayer == null);
		// Losing the last life ends the game, with the bird shown as sprite bird/1.
		Assert.Equal("bird/1", Bird.Instance.BirdSprite.CurrentSpriteName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ABulletOfEitherSideOnTheBirdEndsTheGame()
	{
		foreach (bool enemy in new[] { false, true })
		{
			Play.Battle();
			Host.Run(1.6f);
			Vector3 at = new Vector3(0, -2.3f);
			// Direction 1 moves right from (0, -2.3) into the bird, for a player bullet and an
			// enemy bullet alike.
			if (enemy) EnemyShot(at, 1); else Shot(at, 1);
			Host.Frame();
			Transform cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
			// The hit shakes the camera off its origin, and it settles back to zero within half a
			// second.
			Assert.NotEqual(Vector3.zero, cam.position);
			Assert.Equal("bird/1", Bird.Instance.BirdSprite.CurrentSpriteName);
			Assert.Single(Object.FindObjectsOfType<Explosion>(), x => x.name == "BirdDestroy(Clone)");
			Vector3 p = GameManager.TankPlayer.transform.position;
			// Checked a second later: once the game has ended, the up button no longer moves the
			// player.
			JoyStickController.Instance.buttonUp.Press();
			Host.Run(0.5f);
			Assert.Equal(Vector3.zero, cam.position);
			Host.Run(0.5f);
			Assert.Equal(p, GameManager.TankPlayer.transform.position);
			Assert.Equal(3, Object.FindObjectsOfType<TankEnemy>().Length);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void WinningSavesOnlyAHigherScoreAndAdvancesTheMaxLevelOnlyFromTheFurthestUpTo35()
	{
		Play.Battle();
		// Level 5 is the furthest reached, with a best score of 700. A score of 600 keeps 700 but
		// still lifts the max level to 6. A score of 800 replaces the best, yet the max stays 6
		// because level 5 is no longer the furthest.
		GameSharePref.SetCurrentLevel(5);
		PlayerPrefs.SetInt("max_level", 5);
		GameSharePref.SetHighScore(5, 700);
		foreach (var (score, high, max) in new[] { (600, 700, 6), (800, 800, 6) })
		{
			LevelManager.Instance.totalScore = score;
			GameManager.Instance.GameWin();
			Assert.Equal((high, max), (GameSharePref.GetHighScore(5), GameSharePref.GetMaxLevel()));
		}
		// At level 35, winning leaves the max level at 35.
		GameSharePref.SetCurrentLevel(35);
		PlayerPrefs.SetInt("max_level", 35);
		GameManager.Instance.GameWin();
		Assert.Equal(35, GameSharePref.GetMaxLevel());
	}

	[Fact]
	public void SpawnBonusPutsOneOfTheEightBonusesInsideTheLimitsForItsTime()
	{
		Play.Battle();
		// Forty spawns are expected to cover all eight kinds, each within 2 of the centre.
		for (int i = 0; i < 40; i++) LevelManager.Instance.SpawnBonus();
		Bonus[] all = Object.FindObjectsOfType<Bonus>();
		Assert.Equal(8, all.Select(b => b.name).Distinct().Count());
		Assert.All(all, b => Assert.True(System.Math.Abs(b.transform.position.x) <= 2 && System.Math.Abs(b.transform.position.y) <= 2));
		// Bonuses last ten seconds: all 40 are present at 9.98 s and gone by 10.02 s.
		Host.Run(9.98f);
		Assert.Equal(40, Object.FindObjectsOfType<Bonus>().Length);
		Host.Run(0.04f);
		Assert.Empty(Object.FindObjectsOfType<Bonus>());
	}

	[Fact]
	public void ExplosionsLeaveAfterTheirTimeRotateTurnsClockwiseAndSpawnTankCallsBackAfterASecond()
	{
		Play.Battle();
		SpawnTank s = GameManager.Instance.spawnTankPlayer;
		Transform r = s.appear.transform;
		Host.Frame();
		// The spawn effect turns clockwise by 6 degrees each frame after the first, so z reads 0
		// and then -6.
		Assert.Equal(0f, r.localRotation.eulerAngles.z);
		Host.Frame();
		Assert.Equal(-6f, r.localRotation.eulerAngles.z);
		Host.Run(1.04f);
		int[] got = null;
		// The callback gets back the two values passed in, only after a full second, and the
		// effect hides as it fires.
		s.ShowAppear(7, 2, a => got = a);
		Assert.True(s.appear.activeSelf);
		Host.Run(0.98f);
		Assert.Null(got);
		Host.Frame();
		Assert.Equal(new[] { 7, 2 }, got);
		Assert.False(s.appear.activeSelf);
		// Runs twice so a pooled hit effect is shown to keep its lifetime on reuse: alive at 0.28
		// s, gone one frame later.
		for (int i = 0; i < 2; i++)
		{
			GameObject hit = PoolUtils.Spawn("HitBullet", Vector3.zero, Quaternion.identity).gameObject;
			Host.Run(0.28f);
			Assert.True(hit.activeSelf);
			Host.Frame();
			Assert.False(hit.activeSelf);
		}
	}
}
