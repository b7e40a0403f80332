using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns the enemy waves that GameManager's level setup sets.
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
    public int SpawnPointStart;
    public int SpawnPointEnd;

    public virtual IEnumerator Spawn()
    {
        yield break;
    }

    public virtual void SpawnType01(int EnemyType)
    {
    }

    public virtual void StopSpawn()
    {
    }

    public virtual void ElevatorOpen()
    {
    }
}
