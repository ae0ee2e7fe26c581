/*
 * Runs a level's enemy and player spawning. Start gathers castle positions, enemy spawn points and
 * the NumEnemy markers, then starts the opening wave, spawns the player and counts the enemy
 * prefabs per group. Each enemy spawn consumes one marker through UpdateNumEnemy, and the number
 * of markers already consumed picks which entry of tanks spawns next. UpdateTotalTank counts down
 * from the size of tanks and declares the win once it reaches zero.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Rooster;
using UnityEngine;

public class LevelManager : SingletonGame<LevelManager>
{
    public List<Vector3> CastlePositions { get; set; }

    /// <summary>
    /// Enemy tank prefabs in spawn order; an entry is picked by how many NumEnemy markers have
    /// already been consumed.
    /// </summary>
    public List<TankEnemy> tanks;

    public List<SpawnTank> SpawnTanks { get; set; }

    public List<GameObject> NumEnemies { get; set; }

    public int tankGroup1 { get; set; }

    public int tankGroup2 { get; set; }

    public int tankGroup3 { get; set; }

    public int tankGroup4 { get; set; }

    public int tankGroup5 { get; set; }

    public int totalScore { get; set; }

    private int totalTanks;

    private string[] bonusStrs = new string[8] { "[Bonus]Bomb", "[Bonus]Clock", "[Bonus]Gun", "[Bonus]Life", "[Bonus]ProtectCastle", "[Bonus]ProtectTank", "[Bonus]Ship", "[Bonus]Star" };

    private void Start()
    {
        CastlePositions = (from d in GameObject.FindGameObjectsWithTag("BrickCastleParent")
                           select d.transform.position).ToList();
        SpawnTanks = (from d in Object.FindObjectsOfType<SpawnTank>()
                      where d.tag == "SpawnTank"
                      select d).ToList();
        NumEnemies = GameObject.FindGameObjectsWithTag("NumEnemy").ToList();
        // UpdateNumEnemy hides the last list entry, so reversing the list makes markers disappear
        // starting from the first one found.
        NumEnemies.Reverse();
        BeginSpawnTank();
        SpawnTankPlayer();
        tankGroup1 = Enumerable.Count(tanks.Where((TankEnemy d) => d.tankGroup == TankGroup.Group1));
        tankGroup2 = Enumerable.Count(tanks.Where((TankEnemy d) => d.tankGroup == TankGroup.Group2));
        tankGroup3 = Enumerable.Count(tanks.Where((TankEnemy d) => d.tankGroup == TankGroup.Group3));
        tankGroup4 = Enumerable.Count(tanks.Where((TankEnemy d) => d.tankGroup == TankGroup.Group4));
        tankGroup5 = Enumerable.Count(tanks.Where((TankEnemy d) => d.tankGroup == TankGroup.Group5));
        totalTanks = tanks.Count;
    }

    private void BeginSpawnTank()
    {
        // Indices 0 to 2 are used directly, so the level needs at least three spawn points.
        for (int i = 0; i < 3; i++)
        {
            // The index is computed now, before UpdateNumEnemy runs below. With 20 markers the
            // first call passes 0, the second 1 and the third 2, and each callback later spawns
            // tanks[0], tanks[1] and so on at the spawn point whose index it received.
            SpawnTanks[i].ShowAppear(20 - NumEnemies.Count, i, delegate (int[] arr)
            {
                PoolUtils.Spawn<TankEnemy>(tanks[arr[0]].transform, SpawnTanks[arr[1]].transform.position, Quaternion.identity);
            });
            UpdateNumEnemy();
        }
        // A fourth enemy follows 1.5 seconds later at a random spawn point.
        DOTween.Sequence().AppendInterval(1.5f).AppendCallback(delegate
        {
            int rnd = Random.Range(0, this.SpawnTanks.Count);
            SpawnTanks[rnd].ShowAppear(20 - NumEnemies.Count, rnd, delegate (int[] arr)
            {
                PoolUtils.Spawn<TankEnemy>(tanks[arr[0]].transform, SpawnTanks[arr[1]].transform.position, Quaternion.identity);
            });
            UpdateNumEnemy();
        });
    }

    public void SpawnTankRandom()
    {
        SpawnTank(Random.Range(0, SpawnTanks.Count));
    }

    public void SpawnTank(int i)
    {
        // Once every marker has been consumed, no more enemies spawn.
        if (Enumerable.Count(NumEnemies) != 0)
        {
            SpawnTanks[i].ShowAppear(20 - NumEnemies.Count, i, delegate (int[] arr)
            {
                PoolUtils.Spawn<TankEnemy>(tanks[arr[0]].transform, SpawnTanks[arr[1]].transform.position, Quaternion.identity);
            });
            UpdateNumEnemy();
        }
    }

    public void SpawnTankPlayer()
    {
        if (!GameManager.Instance.IsEndLife())
        {
            GameManager.Instance.spawnTankPlayer.ShowAppear(0, 0, delegate
            {
                GameObject tankPlayer = Object.Instantiate(GameManager.Instance.tankPlayerPref, GameManager.Instance.spawnTankPlayer.transform.position, Quaternion.identity) as GameObject;
                GameManager.TankPlayer = tankPlayer.GetComponent<TankPlayer>();
            });
        }
    }

    public void StopSpawnTank()
    {
        foreach (SpawnTank spawnTank in SpawnTanks)
        {
            // Stopping these coroutines cancels any pending appearances, so their spawn callbacks
            // never run.
            spawnTank.StopAllCoroutines();
        }
    }

    private void UpdateNumEnemy()
    {
        // Hides the last active marker, rebuilds the list from the markers still active and lets
        // the grid lay them out again. The list must hold at least one marker.
        NumEnemies[-1 + NumEnemies.Count].SetActive(false);
        NumEnemies = NumEnemies.Where((GameObject d) => d.activeSelf).ToList();
        GameManager.Instance.gridEnemy.Reposition();
    }

    public void SpawnBonus()
    {
        Transform limitBegin = GameObject.FindGameObjectWithTag("LimitBegin").transform;
        Transform limitEnd = GameObject.FindGameObjectWithTag("LimitEnd").transform;
        // The float Random.Range picks a point inside the rectangle spanned by the LimitBegin and
        // LimitEnd objects.
        Vector3 position = new Vector3(Random.Range(limitBegin.position.x, limitEnd.position.x), Random.Range(limitBegin.position.y, limitEnd.position.y));
        // The int overload excludes its upper bound, so the index runs from 0 to 7.
        Bonus bonus = PoolUtils.Spawn<Bonus>(this.bonusStrs[Random.Range(0, this.bonusStrs.Length)], position, Quaternion.identity);
        bonus.Action();
    }

    public void UpdateTotalTank()
    {
        totalTanks--;
        if (totalTanks <= 0)
        {
            DOTween.Sequence().AppendInterval(1f).AppendCallback(delegate
            {
                GameManager.Instance.GameWin();
            });
        }
    }
}
