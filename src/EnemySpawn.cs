using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Spawns the enemy waves that GameManager's level setup sets. Each of the four waves spawns its
/// Amount of enemies, one every SpawnTime seconds, and holds back while MaxEnemysOnScreen of them
/// are on screen. Its SpawnTypeWave says which type each one is: 1 the wave's EnemyIndex, 2 one of
/// Numbers01 (RandomSelection 1) or Numbers02 (RandomSelection 2), 3 any of the first
/// EnemysTypeAvailable types. Enemy type n comes from the pool EnemyControllers[n].
/// </summary>
[Serializable]
public class EnemySpawn : MonoBehaviour
{
    public int Amount01;
    public int Amount02;
    public int Amount03;
    public int Amount04;
    public int SpawnTypeWave01;
    public int SpawnTypeWave02;
    public int SpawnTypeWave03;
    public int SpawnTypeWave04;
    public int EnemyIndex01;
    public int EnemyIndex02;
    public int EnemyIndex03;
    public int EnemyIndex04;
    public int RandomSelection01;
    public int RandomSelection02;
    public int RandomSelection03;
    public int RandomSelection04;
    public int EnemysTypeAvailable01;
    public int EnemysTypeAvailable02;
    public int EnemysTypeAvailable03;
    public int EnemysTypeAvailable04;
    public int MaxEnemysOnScreen01;
    public int MaxEnemysOnScreen02;
    public int MaxEnemysOnScreen03;
    public int MaxEnemysOnScreen04;
    public int SpawnTime01;
    public int SpawnTime02;
    public int SpawnTime03;
    public int SpawnTime04;
    public UnityScript.Lang.Array Numbers01;
    public UnityScript.Lang.Array Numbers02;
    /// <summary>
    /// A spawn takes a point from SpawnPointStart up to, not with, SpawnPointEnd (LobbySet moves
    /// the range with the player). An end of 0 means all the points.
    /// </summary>
    public int SpawnPointStart;
    public int SpawnPointEnd;
    public Transform[] SpawnPoints;
    public CentralController[] EnemyControllers;
    private GameManager manager;

    public virtual void Awake()
    {
        manager = (GameManager)FindObjectOfType(typeof(GameManager));
        if (SpawnPointEnd == 0) SpawnPointEnd = SpawnPoints.Length;
    }

    /// <summary>
    /// The waves run one after the other; StopSpawn ends them.
    /// </summary>
    public virtual IEnumerator Spawn()
    {
        yield return StartCoroutine(Wave(Amount01, SpawnTypeWave01, EnemyIndex01, RandomSelection01, EnemysTypeAvailable01, MaxEnemysOnScreen01, SpawnTime01));
        yield return StartCoroutine(Wave(Amount02, SpawnTypeWave02, EnemyIndex02, RandomSelection02, EnemysTypeAvailable02, MaxEnemysOnScreen02, SpawnTime02));
        yield return StartCoroutine(Wave(Amount03, SpawnTypeWave03, EnemyIndex03, RandomSelection03, EnemysTypeAvailable03, MaxEnemysOnScreen03, SpawnTime03));
        yield return StartCoroutine(Wave(Amount04, SpawnTypeWave04, EnemyIndex04, RandomSelection04, EnemysTypeAvailable04, MaxEnemysOnScreen04, SpawnTime04));
    }

    public virtual IEnumerator Wave(int Amount, int SpawnTypeWave, int EnemyIndex, int RandomSelection, int EnemysTypeAvailable, int MaxEnemysOnScreen, int SpawnTime)
    {
        for (int i = 0; i < Amount; i++)
        {
            yield return new WaitForSeconds(SpawnTime);
            // A full screen holds the wave until a kill takes one off.
            while (manager.EnemysOnScreen >= MaxEnemysOnScreen) yield return null;
            SpawnType01(EnemyType(SpawnTypeWave, EnemyIndex, RandomSelection, EnemysTypeAvailable));
        }
    }

    public virtual int EnemyType(int SpawnTypeWave, int EnemyIndex, int RandomSelection, int EnemysTypeAvailable)
    {
        if (SpawnTypeWave == 2)
        {
            UnityScript.Lang.Array numbers = RandomSelection == 2 ? Numbers02 : Numbers01;
            return RuntimeServices.UnboxInt32(numbers[UnityEngine.Random.Range(0, numbers.length)]);
        }
        if (SpawnTypeWave == 3) return UnityEngine.Random.Range(0, EnemysTypeAvailable);
        return EnemyIndex;
    }

    /// <summary>
    /// One enemy of the type from its pool at a spawn point. It counts on screen until its death
    /// takes it off, and towards the next trash thrower (GameManager.LevelCompleted).
    /// </summary>
    public virtual void SpawnType01(int EnemyType)
    {
        Transform point = SpawnPoints[UnityEngine.Random.Range(SpawnPointStart, SpawnPointEnd)];
        // Where the point is an elevator (its door is its child), the door opens for the enemy, as
        // for LobbySet's own spawns; a corridor's pool lets the enemy out 0.3 s later.
        if (point.childCount > 0)
        {
            point.GetChild(0).gameObject.active = true;
            ElevatorOpen();
        }
        CentralController pool = EnemyControllers[EnemyType];
        pool.StartCoroutine(pool.SpawnPrefab(point.position, point.rotation));
        manager.EnemysOnScreen++;
        manager.EnemysSpawned++;
        manager.TrashCount--;
    }

    public virtual void StopSpawn()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Opens the elevator doors that are switched on; a door already open stays open longer.
    /// </summary>
    public virtual void ElevatorOpen()
    {
        foreach (SpriteElevatorLobby door in FindObjectsOfType(typeof(SpriteElevatorLobby)))
            door.StartCoroutine(door.ElavatorOpen());
    }
}
