/*
 * Sets up one play stage per method. Each method writes the kill goal, the ammo drop count and the
 * five Enemys..Max caps on GameManager. It then fills the EnemySpawner's two number pools and its
 * four numbered wave slots, and starts the spawner's Spawn coroutine. From Level25 on, and in
 * SurvivalLevel, the StageNight, Street and StreetNight flags choose which pools are written;
 * SurvivalLevel also reads ZombieMode. Every assignment must come before StartCoroutine_Auto,
 * because Unity runs a newly started coroutine at once, up to its first yield.
 */
using Boo.Lang;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Stage settings for level 20. The four wave amounts, 4 + 30 + 22 + 4, add up to exactly the
    /// KillsNeeded of 60, and every numbered level in this group keeps that equality. A change to
    /// one Amount therefore needs a matching change to KillsNeeded or to another wave to keep the
    /// numbers in step.
    /// </summary>
    public virtual void Level20()
    {
        this.KillsNeeded = 60;
        this.AmmoDropInLevel = 4;
        // Every level stage uses this cap with 10 for the next one and zero for the rest.
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        // Level20 through Level24 write both pools without checking StageNight, Street or
        // StreetNight, so these values apply whatever environment is active.
        this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 3, 4 });
        this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4 });
        // Waves one and four share amount, spawn type, enemy index, random selection, on-screen
        // limit and spawn time. They differ only in EnemysTypeAvailable, 4 against 5.
        this.EnemySpawner.Amount01 = 4;
        this.EnemySpawner.SpawnTypeWave01 = 1;
        this.EnemySpawner.EnemyIndex01 = 5;
        this.EnemySpawner.RandomSelection01 = 1;
        this.EnemySpawner.EnemysTypeAvailable01 = 4;
        this.EnemySpawner.MaxEnemysOnScreen01 = 3;
        this.EnemySpawner.SpawnTime01 = 2;
        // Wave two carries half of the stage's kills: 30 of 60.
        this.EnemySpawner.Amount02 = 30;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 2;
        this.EnemySpawner.RandomSelection02 = 2;
        this.EnemySpawner.EnemysTypeAvailable02 = 3;
        this.EnemySpawner.MaxEnemysOnScreen02 = 8;
        this.EnemySpawner.SpawnTime02 = 2;
        this.EnemySpawner.Amount03 = 22;
        this.EnemySpawner.SpawnTypeWave03 = 2;
        this.EnemySpawner.EnemyIndex03 = 1;
        this.EnemySpawner.RandomSelection03 = 1;
        this.EnemySpawner.EnemysTypeAvailable03 = 5;
        this.EnemySpawner.MaxEnemysOnScreen03 = 8;
        this.EnemySpawner.SpawnTime03 = 1;
        this.EnemySpawner.Amount04 = 4;
        this.EnemySpawner.SpawnTypeWave04 = 1;
        this.EnemySpawner.EnemyIndex04 = 5;
        this.EnemySpawner.RandomSelection04 = 1;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        this.EnemySpawner.MaxEnemysOnScreen04 = 3;
        this.EnemySpawner.SpawnTime04 = 2;
        // The coroutine belongs to the spawner component, not to GameManager, so it stops if the
        // spawner's GameObject is disabled or destroyed. Nothing here stops a Spawn run started by
        // an earlier Level call.
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// Same kill goal, ammo drop and caps as Level20. The waves, 20 + 20 + 10 + 10, again total 60.
    /// </summary>
    public virtual void Level21()
    {
        this.KillsNeeded = 60;
        this.AmmoDropInLevel = 4;
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        // Level20 used no pool value above 4, while both pools here include 6.
        this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 4, 6 });
        this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 1, 2, 3, 4, 6 });
        this.EnemySpawner.Amount01 = 20;
        this.EnemySpawner.SpawnTypeWave01 = 2;
        this.EnemySpawner.EnemyIndex01 = 5;
        this.EnemySpawner.RandomSelection01 = 2;
        this.EnemySpawner.EnemysTypeAvailable01 = 5;
        this.EnemySpawner.MaxEnemysOnScreen01 = 8;
        this.EnemySpawner.SpawnTime01 = 3;
        this.EnemySpawner.Amount02 = 20;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 2;
        this.EnemySpawner.RandomSelection02 = 1;
        this.EnemySpawner.EnemysTypeAvailable02 = 3;
        this.EnemySpawner.MaxEnemysOnScreen02 = 8;
        this.EnemySpawner.SpawnTime02 = 2;
        this.EnemySpawner.Amount03 = 10;
        this.EnemySpawner.SpawnTypeWave03 = 1;
        this.EnemySpawner.EnemyIndex03 = 6;
        this.EnemySpawner.RandomSelection03 = 1;
        this.EnemySpawner.EnemysTypeAvailable03 = 5;
        this.EnemySpawner.MaxEnemysOnScreen03 = 8;
        this.EnemySpawner.SpawnTime03 = 3;
        this.EnemySpawner.Amount04 = 10;
        // Wave four uses spawn type 3. Only Level21, Level24 and SurvivalLevel assign 3 to any
        // wave in this group.
        this.EnemySpawner.SpawnTypeWave04 = 3;
        this.EnemySpawner.EnemyIndex04 = 5;
        this.EnemySpawner.RandomSelection04 = 1;
        this.EnemySpawner.EnemysTypeAvailable04 = 6;
        this.EnemySpawner.MaxEnemysOnScreen04 = 8;
        this.EnemySpawner.SpawnTime04 = 2;
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// The goal rises to 70, and the waves, 20 + 10 + 30 + 10, match it.
    /// </summary>
    public virtual void Level22()
    {
        this.KillsNeeded = 70;
        this.AmmoDropInLevel = 4;
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        // Numbers01 has just two entries here, 5 and 6.
        this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 5, 6 });
        this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 1, 2, 3, 4, 6 });
        this.EnemySpawner.Amount01 = 20;
        this.EnemySpawner.SpawnTypeWave01 = 2;
        this.EnemySpawner.EnemyIndex01 = 5;
        this.EnemySpawner.RandomSelection01 = 2;
        this.EnemySpawner.EnemysTypeAvailable01 = 5;
        this.EnemySpawner.MaxEnemysOnScreen01 = 8;
        this.EnemySpawner.SpawnTime01 = 2;
        this.EnemySpawner.Amount02 = 10;
        // Wave two is a short group of 10 with an on-screen limit of 5, using spawn type 1 and
        // enemy index 6.
        this.EnemySpawner.SpawnTypeWave02 = 1;
        this.EnemySpawner.EnemyIndex02 = 6;
        this.EnemySpawner.RandomSelection02 = 2;
        this.EnemySpawner.EnemysTypeAvailable02 = 3;
        this.EnemySpawner.MaxEnemysOnScreen02 = 5;
        this.EnemySpawner.SpawnTime02 = 2;
        this.EnemySpawner.Amount03 = 30;
        this.EnemySpawner.SpawnTypeWave03 = 2;
        this.EnemySpawner.EnemyIndex03 = 1;
        this.EnemySpawner.RandomSelection03 = 2;
        this.EnemySpawner.EnemysTypeAvailable03 = 5;
        this.EnemySpawner.MaxEnemysOnScreen03 = 8;
        this.EnemySpawner.SpawnTime03 = 2;
        this.EnemySpawner.Amount04 = 10;
        this.EnemySpawner.SpawnTypeWave04 = 2;
        this.EnemySpawner.EnemyIndex04 = 5;
        this.EnemySpawner.RandomSelection04 = 1;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        this.EnemySpawner.MaxEnemysOnScreen04 = 4;
        this.EnemySpawner.SpawnTime04 = 1;
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// AmmoDropInLevel falls to 3, the lowest value in this group, while the goal stays at 70 (5 +
    /// 25 + 25 + 15).
    /// </summary>
    public virtual void Level23()
    {
        this.KillsNeeded = 70;
        this.AmmoDropInLevel = 3;
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        // Level23 puts 7 into both pools without checking the environment flags; from Level25 on,
        // 7 is written only in the branch for StreetNight with Street. In Numbers01, 7 is listed
        // twice, so any pick by position from this four-entry array lands on 7 in two of four
        // slots.
        this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 4, 7, 7 });
        this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6, 7 });
        this.EnemySpawner.Amount01 = 5;
        this.EnemySpawner.SpawnTypeWave01 = 1;
        this.EnemySpawner.EnemyIndex01 = 5;
        this.EnemySpawner.RandomSelection01 = 1;
        this.EnemySpawner.EnemysTypeAvailable01 = 5;
        this.EnemySpawner.MaxEnemysOnScreen01 = 3;
        this.EnemySpawner.SpawnTime01 = 2;
        // Waves two and three are both 25 here.
        this.EnemySpawner.Amount02 = 25;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 5;
        this.EnemySpawner.RandomSelection02 = 1;
        this.EnemySpawner.EnemysTypeAvailable02 = 5;
        this.EnemySpawner.MaxEnemysOnScreen02 = 8;
        this.EnemySpawner.SpawnTime02 = 2;
        this.EnemySpawner.Amount03 = 25;
        this.EnemySpawner.SpawnTypeWave03 = 2;
        this.EnemySpawner.EnemyIndex03 = 1;
        this.EnemySpawner.RandomSelection03 = 2;
        this.EnemySpawner.EnemysTypeAvailable03 = 5;
        this.EnemySpawner.MaxEnemysOnScreen03 = 8;
        this.EnemySpawner.SpawnTime03 = 2;
        this.EnemySpawner.Amount04 = 15;
        this.EnemySpawner.SpawnTypeWave04 = 2;
        this.EnemySpawner.EnemyIndex04 = 5;
        this.EnemySpawner.RandomSelection04 = 1;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        // Wave four allows 9 on screen, more than any earlier wave in this method.
        this.EnemySpawner.MaxEnemysOnScreen04 = 9;
        this.EnemySpawner.SpawnTime04 = 1;
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// The goal is 80, matched by 25 + 20 + 25 + 10.
    /// </summary>
    public virtual void Level24()
    {
        this.KillsNeeded = 80;
        this.AmmoDropInLevel = 4;
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 3, 5 });
        // The other stages' Numbers02 is a run starting at 0 or 1; here it is the three values 2,
        // 4 and 5.
        this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 2, 4, 5 });
        // 25 is the wave size most later stages use.
        this.EnemySpawner.Amount01 = 25;
        this.EnemySpawner.SpawnTypeWave01 = 3;
        this.EnemySpawner.EnemyIndex01 = 5;
        this.EnemySpawner.RandomSelection01 = 1;
        this.EnemySpawner.EnemysTypeAvailable01 = 5;
        this.EnemySpawner.MaxEnemysOnScreen01 = 8;
        this.EnemySpawner.SpawnTime01 = 2;
        this.EnemySpawner.Amount02 = 20;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 5;
        this.EnemySpawner.RandomSelection02 = 1;
        this.EnemySpawner.EnemysTypeAvailable02 = 5;
        this.EnemySpawner.MaxEnemysOnScreen02 = 8;
        this.EnemySpawner.SpawnTime02 = 1;
        this.EnemySpawner.Amount03 = 25;
        this.EnemySpawner.SpawnTypeWave03 = 2;
        this.EnemySpawner.EnemyIndex03 = 1;
        this.EnemySpawner.RandomSelection03 = 2;
        this.EnemySpawner.EnemysTypeAvailable03 = 5;
        this.EnemySpawner.MaxEnemysOnScreen03 = 9;
        this.EnemySpawner.SpawnTime03 = 2;
        this.EnemySpawner.Amount04 = 10;
        this.EnemySpawner.SpawnTypeWave04 = 1;
        // Wave four starts from enemy index 4 instead of the 5 used by waves one and two. Most
        // later stages keep 4 for wave four.
        this.EnemySpawner.EnemyIndex04 = 4;
        this.EnemySpawner.RandomSelection04 = 1;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        this.EnemySpawner.MaxEnemysOnScreen04 = 8;
        this.EnemySpawner.SpawnTime04 = 1;
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// The goal is 90 = 30 + 15 + 30 + 15. This is the first stage that picks its pools by
    /// environment.
    /// </summary>
    public virtual void Level25()
    {
        this.KillsNeeded = 90;
        this.AmmoDropInLevel = 5;
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        // The first branch applies only when none of the three flags is set.
        if (!this.StageNight && !this.Street && !this.StreetNight)
        {
            // Each step down the branches adds one value to Numbers02 (0–5, then 0–6, then 0–7),
            // and Numbers01 lists that added value twice.
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 4, 5 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5 });
        }
        else if ((this.Street && !this.StreetNight) || this.StageNight)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 4, 6, 6 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6 });
        }
        else if (this.StreetNight && this.Street)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 4, 6, 7, 7 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6, 7 });
        }
        // Wave one opens with 30 enemies and SpawnTime 1, the lowest SpawnTime value used in the
        // numbered stages.
        this.EnemySpawner.Amount01 = 30;
        this.EnemySpawner.SpawnTypeWave01 = 2;
        this.EnemySpawner.EnemyIndex01 = 5;
        this.EnemySpawner.RandomSelection01 = 2;
        this.EnemySpawner.EnemysTypeAvailable01 = 5;
        this.EnemySpawner.MaxEnemysOnScreen01 = 8;
        this.EnemySpawner.SpawnTime01 = 1;
        this.EnemySpawner.Amount02 = 15;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 5;
        this.EnemySpawner.RandomSelection02 = 1;
        this.EnemySpawner.EnemysTypeAvailable02 = 5;
        this.EnemySpawner.MaxEnemysOnScreen02 = 7;
        this.EnemySpawner.SpawnTime02 = 2;
        this.EnemySpawner.Amount03 = 30;
        this.EnemySpawner.SpawnTypeWave03 = 2;
        this.EnemySpawner.EnemyIndex03 = 1;
        this.EnemySpawner.RandomSelection03 = 2;
        this.EnemySpawner.EnemysTypeAvailable03 = 5;
        this.EnemySpawner.MaxEnemysOnScreen03 = 8;
        this.EnemySpawner.SpawnTime03 = 1;
        this.EnemySpawner.Amount04 = 15;
        this.EnemySpawner.SpawnTypeWave04 = 2;
        this.EnemySpawner.EnemyIndex04 = 4;
        this.EnemySpawner.RandomSelection04 = 1;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        this.EnemySpawner.MaxEnemysOnScreen04 = 9;
        this.EnemySpawner.SpawnTime04 = 2;
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// The goal reaches 100, which every later numbered stage keeps, and each of the four waves
    /// carries 25.
    /// </summary>
    public virtual void Level30()
    {
        this.KillsNeeded = 100;
        this.AmmoDropInLevel = 4;
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        if (!this.StageNight && !this.Street && !this.StreetNight)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 3, 4, 5 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5 });
        }
        else if ((this.Street && !this.StreetNight) || this.StageNight)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 3, 4, 5, 6, 6 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6 });
        }
        else if (this.StreetNight && this.Street)
        {
            // The entries are not sorted (6 comes before 5), and 7 is listed twice while every
            // other value appears once.
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 3, 4, 6, 5, 7, 7 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6, 7 });
        }
        this.EnemySpawner.Amount01 = 25;
        this.EnemySpawner.SpawnTypeWave01 = 2;
        this.EnemySpawner.EnemyIndex01 = 5;
        this.EnemySpawner.RandomSelection01 = 2;
        // EnemysTypeAvailable01 rises to 6 from this stage on, while most other waves keep 5.
        this.EnemySpawner.EnemysTypeAvailable01 = 6;
        this.EnemySpawner.MaxEnemysOnScreen01 = 8;
        this.EnemySpawner.SpawnTime01 = 2;
        this.EnemySpawner.Amount02 = 25;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 5;
        this.EnemySpawner.RandomSelection02 = 1;
        this.EnemySpawner.EnemysTypeAvailable02 = 5;
        this.EnemySpawner.MaxEnemysOnScreen02 = 8;
        this.EnemySpawner.SpawnTime02 = 1;
        this.EnemySpawner.Amount03 = 25;
        this.EnemySpawner.SpawnTypeWave03 = 2;
        this.EnemySpawner.EnemyIndex03 = 1;
        this.EnemySpawner.RandomSelection03 = 2;
        this.EnemySpawner.EnemysTypeAvailable03 = 5;
        this.EnemySpawner.MaxEnemysOnScreen03 = 7;
        this.EnemySpawner.SpawnTime03 = 1;
        this.EnemySpawner.Amount04 = 25;
        this.EnemySpawner.SpawnTypeWave04 = 2;
        this.EnemySpawner.EnemyIndex04 = 4;
        this.EnemySpawner.RandomSelection04 = 2;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        // Wave four allows 10 on screen, the highest on-screen limit set anywhere in this group.
        this.EnemySpawner.MaxEnemysOnScreen04 = 10;
        this.EnemySpawner.SpawnTime04 = 2;
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// Same goal, ammo drop and caps as Level30; only the pools and some wave settings differ.
    /// </summary>
    public virtual void Level35()
    {
        this.KillsNeeded = 100;
        this.AmmoDropInLevel = 4;
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        if (!this.StageNight && !this.Street && !this.StreetNight)
        {
            // The daytime Numbers01 holds only 2 and 5.
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 5 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5 });
        }
        else if ((this.Street && !this.StreetNight) || this.StageNight)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 5, 6, 6 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6 });
        }
        else if (this.StreetNight && this.Street)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 5, 7, 7 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6, 7 });
        }
        this.EnemySpawner.Amount01 = 25;
        this.EnemySpawner.SpawnTypeWave01 = 2;
        this.EnemySpawner.EnemyIndex01 = 5;
        this.EnemySpawner.RandomSelection01 = 1;
        this.EnemySpawner.EnemysTypeAvailable01 = 6;
        this.EnemySpawner.MaxEnemysOnScreen01 = 8;
        this.EnemySpawner.SpawnTime01 = 2;
        this.EnemySpawner.Amount02 = 25;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 5;
        this.EnemySpawner.RandomSelection02 = 2;
        this.EnemySpawner.EnemysTypeAvailable02 = 5;
        this.EnemySpawner.MaxEnemysOnScreen02 = 10;
        this.EnemySpawner.SpawnTime02 = 1;
        this.EnemySpawner.Amount03 = 25;
        // Wave three uses spawn type 1 with enemy index 3. It is the only wave in this group given
        // a fixed index of 3.
        this.EnemySpawner.SpawnTypeWave03 = 1;
        this.EnemySpawner.EnemyIndex03 = 3;
        this.EnemySpawner.RandomSelection03 = 2;
        this.EnemySpawner.EnemysTypeAvailable03 = 5;
        this.EnemySpawner.MaxEnemysOnScreen03 = 7;
        this.EnemySpawner.SpawnTime03 = 1;
        this.EnemySpawner.Amount04 = 25;
        this.EnemySpawner.SpawnTypeWave04 = 2;
        this.EnemySpawner.EnemyIndex04 = 4;
        this.EnemySpawner.RandomSelection04 = 2;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        this.EnemySpawner.MaxEnemysOnScreen04 = 10;
        this.EnemySpawner.SpawnTime04 = 2;
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// This is the first stage whose wave settings are partly drawn at random. Each draw happens
    /// once, when this method runs, and the value is stored in the spawner field before Spawn
    /// starts.
    /// </summary>
    public virtual void Level36()
    {
        this.KillsNeeded = 100;
        this.AmmoDropInLevel = 5;
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        if (!this.StageNight && !this.Street && !this.StreetNight)
        {
            // The daytime Numbers01 includes 1, which no other numbered stage's Numbers01
            // contains.
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 1, 3, 4, 5 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5 });
        }
        else if ((this.Street && !this.StreetNight) || this.StageNight)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 3, 4, 5, 6, 6 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6 });
        }
        else if (this.StreetNight && this.Street)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 3, 4, 5, 7, 7 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6, 7 });
        }
        this.EnemySpawner.Amount01 = 25;
        // UnityEngine.Random.Range with int arguments excludes the upper bound, so this yields 1
        // or 2.
        this.EnemySpawner.SpawnTypeWave01 = UnityEngine.Random.Range(1, 3);
        // Range(2, 5) gives 2, 3 or 4.
        this.EnemySpawner.EnemyIndex01 = UnityEngine.Random.Range(2, 5);
        // Range(1, 2) can only return 1, so RandomSelection01 always ends up 1.
        this.EnemySpawner.RandomSelection01 = UnityEngine.Random.Range(1, 2);
        this.EnemySpawner.EnemysTypeAvailable01 = 6;
        this.EnemySpawner.MaxEnemysOnScreen01 = 8;
        this.EnemySpawner.SpawnTime01 = 1;
        this.EnemySpawner.Amount02 = 25;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 5;
        this.EnemySpawner.RandomSelection02 = 2;
        this.EnemySpawner.EnemysTypeAvailable02 = 5;
        this.EnemySpawner.MaxEnemysOnScreen02 = 10;
        // Range(1, 2) again always returns 1, so SpawnTime02 is 1.
        this.EnemySpawner.SpawnTime02 = UnityEngine.Random.Range(1, 2);
        this.EnemySpawner.Amount03 = 25;
        this.EnemySpawner.SpawnTypeWave03 = 2;
        // An integer from 1 to 4 inclusive.
        this.EnemySpawner.EnemyIndex03 = UnityEngine.Random.Range(1, 5);
        this.EnemySpawner.RandomSelection03 = 1;
        this.EnemySpawner.EnemysTypeAvailable03 = 6;
        this.EnemySpawner.MaxEnemysOnScreen03 = 8;
        this.EnemySpawner.SpawnTime03 = 2;
        this.EnemySpawner.Amount04 = 25;
        this.EnemySpawner.SpawnTypeWave04 = 2;
        this.EnemySpawner.EnemyIndex04 = 4;
        this.EnemySpawner.RandomSelection04 = 2;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        this.EnemySpawner.MaxEnemysOnScreen04 = 10;
        // As with SpawnTime02, Range(1, 2) always returns 1.
        this.EnemySpawner.SpawnTime04 = UnityEngine.Random.Range(1, 2);
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// The goal is 100 (four waves of 25), and the ammo drop is 5, as in Level36.
    /// </summary>
    public virtual void Level40()
    {
        this.KillsNeeded = 100;
        this.AmmoDropInLevel = 5;
        this.Enemys00Max = 25;
        this.Enemys01Max = 10;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        if (!this.StageNight && !this.Street && !this.StreetNight)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 3, 4 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5 });
        }
        else if ((this.Street && !this.StreetNight) || this.StageNight)
        {
            // Outside daytime, Numbers01 drops the middle values and becomes {0, 6, 6} here or {0,
            // 7, 7} below. A pick by position from either array gives the doubled value two times
            // in three.
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 6, 6 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6 });
        }
        else if (this.StreetNight && this.Street)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 7, 7 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6, 7 });
        }
        this.EnemySpawner.Amount01 = 25;
        this.EnemySpawner.SpawnTypeWave01 = 2;
        // Range(0, 5) gives 0 to 4 inclusive. Enemy index 0 can occur only here and in
        // SurvivalLevel's wave one.
        this.EnemySpawner.EnemyIndex01 = UnityEngine.Random.Range(0, 5);
        this.EnemySpawner.RandomSelection01 = 1;
        this.EnemySpawner.EnemysTypeAvailable01 = 6;
        this.EnemySpawner.MaxEnemysOnScreen01 = 10;
        this.EnemySpawner.SpawnTime01 = 2;
        this.EnemySpawner.Amount02 = 25;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 2;
        this.EnemySpawner.RandomSelection02 = 2;
        this.EnemySpawner.EnemysTypeAvailable02 = 5;
        this.EnemySpawner.MaxEnemysOnScreen02 = 9;
        this.EnemySpawner.SpawnTime02 = 1;
        this.EnemySpawner.Amount03 = 25;
        this.EnemySpawner.SpawnTypeWave03 = 2;
        // 1 to 4 inclusive, the same range as wave four below.
        this.EnemySpawner.EnemyIndex03 = UnityEngine.Random.Range(1, 5);
        this.EnemySpawner.RandomSelection03 = 1;
        this.EnemySpawner.EnemysTypeAvailable03 = 6;
        this.EnemySpawner.MaxEnemysOnScreen03 = 8;
        this.EnemySpawner.SpawnTime03 = 1;
        this.EnemySpawner.Amount04 = 25;
        this.EnemySpawner.SpawnTypeWave04 = 1;
        this.EnemySpawner.EnemyIndex04 = UnityEngine.Random.Range(1, 5);
        this.EnemySpawner.RandomSelection04 = 2;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        this.EnemySpawner.MaxEnemysOnScreen04 = 10;
        this.EnemySpawner.SpawnTime04 = 1;
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }

    /// <summary>
    /// Sets up survival play. Unlike the numbered stages, it zeroes all five caps and also writes
    /// AmmoCount. Its wave amounts, 10 + 30 + 50 + 10000 = 10090, do not match the kill goal.
    /// </summary>
    public virtual void SurvivalLevel()
    {
        // 100000 kills is a goal set high enough that survival does not end by reaching it.
        this.KillsNeeded = 100000;
        this.AmmoDropInLevel = 50;
        // This is the only method in this group that writes AmmoCount, setting it to 50 alongside
        // a drop count of 50.
        this.AmmoCount = 50;
        // All five caps are 0 here, unlike the 25 and 10 of the numbered stages.
        this.Enemys00Max = 0;
        this.Enemys01Max = 0;
        this.Enemys02Max = 0;
        this.Enemys03Max = 0;
        this.Enemys04Max = 0;
        // ZombieMode does not change the daytime pools; only the two other branches check it.
        if (!this.StageNight && !this.Street && !this.StreetNight)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 1, 2, 3 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5 });
        }
        else if ((this.Street && !this.StreetNight) || this.StageNight)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 6, 6 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6 });
            // With ZombieMode on, both pools just set are replaced, so each holds only 6 and every
            // pick yields 6.
            if (this.ZombieMode)
            {
                this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 6, 6 });
                this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 6, 6 });
            }
        }
        else if (this.StreetNight && this.Street)
        {
            this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 2, 7, 7 });
            this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3, 4, 5, 6, 7 });
            // The same override for this branch: with ZombieMode on, both pools hold only 7.
            if (this.ZombieMode)
            {
                this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 7, 7 });
                this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 7, 7 });
            }
        }
        this.EnemySpawner.Amount01 = 10;
        // The default of 3 is written first and replaced by 2 when ZombieMode is on. The override
        // must stay after this line, or the default would overwrite it.
        this.EnemySpawner.SpawnTypeWave01 = 3;
        if (this.ZombieMode)
        {
            this.EnemySpawner.SpawnTypeWave01 = 2;
        }
        // 0 to 4 inclusive.
        this.EnemySpawner.EnemyIndex01 = UnityEngine.Random.Range(0, 5);
        this.EnemySpawner.RandomSelection01 = 1;
        // Wave one offers only 2 enemy types with at most 4 on screen, the smallest values for
        // these settings in this group.
        this.EnemySpawner.EnemysTypeAvailable01 = 2;
        this.EnemySpawner.MaxEnemysOnScreen01 = 4;
        this.EnemySpawner.SpawnTime01 = 3;
        this.EnemySpawner.Amount02 = 30;
        this.EnemySpawner.SpawnTypeWave02 = 2;
        this.EnemySpawner.EnemyIndex02 = 5;
        this.EnemySpawner.RandomSelection02 = 1;
        this.EnemySpawner.EnemysTypeAvailable02 = 4;
        this.EnemySpawner.MaxEnemysOnScreen02 = 5;
        this.EnemySpawner.SpawnTime02 = 2;
        this.EnemySpawner.Amount03 = 50;
        this.EnemySpawner.SpawnTypeWave03 = 2;
        // Range(1, 4) yields 1, 2 or 3.
        this.EnemySpawner.EnemyIndex03 = UnityEngine.Random.Range(1, 4);
        this.EnemySpawner.RandomSelection03 = 2;
        this.EnemySpawner.EnemysTypeAvailable03 = 6;
        this.EnemySpawner.MaxEnemysOnScreen03 = 8;
        this.EnemySpawner.SpawnTime03 = 2;
        // Wave four's 10000 is most of the run. Even the full total of 10090 stays below the kill
        // goal of 100000.
        this.EnemySpawner.Amount04 = 10000;
        this.EnemySpawner.SpawnTypeWave04 = 2;
        this.EnemySpawner.EnemyIndex04 = 4;
        this.EnemySpawner.RandomSelection04 = 2;
        this.EnemySpawner.EnemysTypeAvailable04 = 5;
        this.EnemySpawner.MaxEnemysOnScreen04 = 10;
        this.EnemySpawner.SpawnTime04 = 1;
        this.EnemySpawner.StartCoroutine_Auto(this.EnemySpawner.Spawn());
    }
}
