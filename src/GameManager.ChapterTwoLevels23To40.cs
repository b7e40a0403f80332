/*
 * Sets up enemy waves for chapter-two levels 23 to 40 and for two survival modes, and holds two
 * generator classes that run as coroutines. Each level method first sets this manager's kill
 * target and ammo drops. It then fills the EnemySpawner's two number lists and its four numbered
 * sets of wave fields: amount, spawn type, enemy index, random selection, types available,
 * on-screen cap and spawn time. It starts EnemySpawner.Spawn as a coroutine only as its last step.
 * Night stages use longer number lists, later levels draw some wave values at random, and
 * PerkAmountDecay checks a stored perk count against a hash and lowers it by one.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using Object = UnityEngine.Object;
using Array = UnityScript.Lang.Array;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using Boo.Lang;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Level 23 uses fixed values only, and its number lists do not change when StageNight is set.
	/// </summary>
	public virtual void ChapterTwoLevel23()
	{
		// Both values are stored on this manager rather than on the spawner, so they stay until
		// another level method overwrites them.
		KillsNeeded = 65;
		AmmoDropInLevel = 3;
		// Numbers01 and Numbers02 are replaced with new Array objects on every call, so nothing
		// from the previously loaded level carries over into these lists.
		EnemySpawner.Numbers01 = new Array(new object[]{6, 9, 11});
		EnemySpawner.Numbers02 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 7, 9, 10});
		EnemySpawner.Amount01 = 20;
		EnemySpawner.Amount02 = 10;
		EnemySpawner.Amount03 = 15;
		EnemySpawner.Amount04 = 20;
		// The fields ending in 01 to 04 make up four parallel wave configurations; a new level
		// should set every one of them, or the spawner keeps the value left by whichever level ran
		// before.
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 5;
		EnemySpawner.EnemyIndex02 = 7;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 5;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 5;
		EnemySpawner.MaxEnemysOnScreen02 = 8;
		EnemySpawner.MaxEnemysOnScreen03 = 9;
		EnemySpawner.MaxEnemysOnScreen04 = 9;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		// Every wave field is set before the coroutine starts, so Spawn sees this level's values
		// from its first step; each call to this method starts another Spawn coroutine through
		// StartCoroutine.
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn());
	}

	public virtual void ChapterTwoLevel24()
	{
		KillsNeeded = 70;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new Array(new object[]{9, 10, 11});
		EnemySpawner.Numbers02 = new Array(new object[]{3, 4, 5, 6, 7, 10});
		EnemySpawner.Amount01 = 15;
		EnemySpawner.Amount02 = 20;
		EnemySpawner.Amount03 = 25;
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave01 = 3;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 5;
		EnemySpawner.EnemyIndex02 = 9;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 11;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 7;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 10;
		EnemySpawner.MaxEnemysOnScreen02 = 9;
		EnemySpawner.MaxEnemysOnScreen03 = 11;
		EnemySpawner.MaxEnemysOnScreen04 = 12;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 1;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn());
	}

	public virtual void ChapterTwoLevel25()
	{
		KillsNeeded = 80;
		AmmoDropInLevel = 5;
		EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 9, 10});
		EnemySpawner.Numbers02 = new Array(new object[]{2, 4, 5, 9, 10});
		// The night lists are set after the day lists and replace both of them; each one is its
		// day list with 7 and 11 added, for example {2, 4, 5, 9, 10} becomes {2, 4, 5, 7, 9, 10,
		// 11}.
		if (StageNight)
		{
			EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 7, 9, 10, 11});
			EnemySpawner.Numbers02 = new Array(new object[]{2, 4, 5, 7, 9, 10, 11});
		}
		EnemySpawner.Amount01 = 25;
		EnemySpawner.Amount02 = 15;
		EnemySpawner.Amount03 = 15;
		EnemySpawner.Amount04 = 25;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 5;
		EnemySpawner.EnemyIndex02 = 9;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 10;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable01 = 7;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 10;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 8;
		EnemySpawner.MaxEnemysOnScreen04 = 11;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn());
	}

	public virtual void ChapterTwoLevel30()
	{
		KillsNeeded = 90;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 9, 10});
		EnemySpawner.Numbers02 = new Array(new object[]{1, 2, 4, 9, 10});
		// This follows the same pattern as level 25: the day lists are replaced by the same lists
		// with 7 and 11 added.
		if (StageNight)
		{
			EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 7, 9, 10, 11});
			EnemySpawner.Numbers02 = new Array(new object[]{1, 2, 4, 7, 9, 10, 11});
		}
		EnemySpawner.Amount01 = 20;
		EnemySpawner.Amount02 = 25;
		EnemySpawner.Amount03 = 25;
		EnemySpawner.Amount04 = 20;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 5;
		EnemySpawner.EnemyIndex02 = 9;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 10;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable01 = 7;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 10;
		EnemySpawner.MaxEnemysOnScreen02 = 10;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.MaxEnemysOnScreen04 = 11;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn());
	}

	public virtual void ChapterTwoLevel35()
	{
		KillsNeeded = 100;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 9, 10});
		EnemySpawner.Numbers02 = new Array(new object[]{3, 5, 9, 10});
		// Here too the night Numbers02 is the day list {3, 5, 9, 10} with 7 and 11 added.
		if (StageNight)
		{
			EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 7, 9, 10, 11});
			EnemySpawner.Numbers02 = new Array(new object[]{3, 5, 7, 9, 10, 11});
		}
		EnemySpawner.Amount01 = 25;
		EnemySpawner.Amount02 = 25;
		EnemySpawner.Amount03 = 25;
		EnemySpawner.Amount04 = 25;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 1;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 5;
		EnemySpawner.EnemyIndex02 = 9;
		EnemySpawner.EnemyIndex03 = 3;
		EnemySpawner.EnemyIndex04 = 10;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable01 = 7;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 10;
		EnemySpawner.MaxEnemysOnScreen02 = 10;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.MaxEnemysOnScreen04 = 11;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.SpawnTime02 = 1;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn());
	}

	public virtual void ChapterTwoLevel36()
	{
		KillsNeeded = 100;
		AmmoDropInLevel = 5;
		EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 9, 10});
		EnemySpawner.Numbers02 = new Array(new object[]{3, 4, 5, 6, 9, 10});
		if (StageNight)
		{
			EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 7, 9, 10, 11});
			EnemySpawner.Numbers02 = new Array(new object[]{3, 4, 5, 6, 7, 9, 10, 11});
		}
		EnemySpawner.Amount01 = 25;
		EnemySpawner.Amount02 = 25;
		EnemySpawner.Amount03 = 25;
		EnemySpawner.Amount04 = 25;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.SpawnTypeWave02 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = UnityEngine.Random.Range(1, 2);
		// list01 holds the same values as Numbers01, including the night version, so the enemy
		// indices below are drawn from the pool this level spawns from.
		var list01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 9, 10});
		if (StageNight) list01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 7, 9, 10, 11});
		var arrayLength = list01.length;
		// With int arguments, UnityEngine.Random.Range leaves out the upper bound, so the index
		// always falls inside the list: 0 to 8 for the 9-entry day list and 0 to 10 for the
		// 11-entry night list.
		var random01 = UnityEngine.Random.Range(0, arrayLength);
		var random02 = UnityEngine.Random.Range(0, arrayLength);
		// Waves 01 to 03 all read list01[random01], so they share one enemy index, while wave 04
		// uses random02, which can turn out to be the same position.
		EnemySpawner.EnemyIndex01 = RuntimeServices.UnboxInt32(list01[random01]);
		EnemySpawner.EnemyIndex02 = RuntimeServices.UnboxInt32(list01[random01]);
		EnemySpawner.EnemyIndex03 = RuntimeServices.UnboxInt32(list01[random01]);
		EnemySpawner.EnemyIndex04 = RuntimeServices.UnboxInt32(list01[random02]);
		EnemySpawner.RandomSelection01 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.RandomSelection02 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.RandomSelection03 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.RandomSelection04 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.EnemysTypeAvailable01 = 7;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		// The exclusive upper bound limits the caps: Range(9, 12) gives 9, 10 or 11, Range(8, 10)
		// gives 8 or 9, and Range(11, 14) gives 11, 12 or 13.
		EnemySpawner.MaxEnemysOnScreen01 = UnityEngine.Random.Range(9, 12);
		EnemySpawner.MaxEnemysOnScreen02 = UnityEngine.Random.Range(9, 12);
		EnemySpawner.MaxEnemysOnScreen03 = UnityEngine.Random.Range(8, 10);
		EnemySpawner.MaxEnemysOnScreen04 = UnityEngine.Random.Range(11, 14);
		EnemySpawner.SpawnTime01 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.SpawnTime02 = 1;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn());
	}

	public virtual void ChapterTwoLevel40()
	{
		KillsNeeded = 100;
		AmmoDropInLevel = 5;
		EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 9, 10});
		EnemySpawner.Numbers02 = new Array(new object[]{3, 5, 6, 9, 10});
		if (StageNight)
		{
			EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 7, 9, 10, 11});
			EnemySpawner.Numbers02 = new Array(new object[]{3, 5, 6, 7, 9, 10, 11});
		}
		EnemySpawner.Amount01 = 25;
		EnemySpawner.Amount02 = 25;
		EnemySpawner.Amount03 = 25;
		EnemySpawner.Amount04 = 25;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.SpawnTypeWave04 = 2;
		// Level 40 draws its enemy indices from a smaller pool, {5, 6, 9, 10} by day and {5, 6, 7,
		// 9, 10, 11} at night, so random01 falls between 0 and 3, or between 0 and 5 at night.
		var list01 = new Array(new object[]{5, 6, 9, 10});
		if (StageNight) list01 = new Array(new object[]{5, 6, 7, 9, 10, 11});
		var arrayLength = list01.length;
		var random01 = UnityEngine.Random.Range(0, arrayLength);
		var random02 = UnityEngine.Random.Range(0, arrayLength);
		// Waves 01, 02 and 04 share the value at random01, and only wave 03 uses random02.
		EnemySpawner.EnemyIndex01 = RuntimeServices.UnboxInt32(list01[random01]);
		EnemySpawner.EnemyIndex02 = RuntimeServices.UnboxInt32(list01[random01]);
		EnemySpawner.EnemyIndex03 = RuntimeServices.UnboxInt32(list01[random02]);
		EnemySpawner.EnemyIndex04 = RuntimeServices.UnboxInt32(list01[random01]);
		EnemySpawner.RandomSelection01 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.RandomSelection02 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.RandomSelection03 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.RandomSelection04 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.EnemysTypeAvailable01 = 7;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		// Range(9, 13) gives a cap from 9 to 12, and Range(12, 14) gives 12 or 13.
		EnemySpawner.MaxEnemysOnScreen01 = UnityEngine.Random.Range(9, 12);
		EnemySpawner.MaxEnemysOnScreen02 = UnityEngine.Random.Range(9, 13);
		EnemySpawner.MaxEnemysOnScreen03 = UnityEngine.Random.Range(8, 10);
		EnemySpawner.MaxEnemysOnScreen04 = UnityEngine.Random.Range(12, 14);
		EnemySpawner.SpawnTime01 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.SpawnTime02 = 1;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn());
	}

	public virtual void SurvivalLevelChapterTwo()
	{
		// Setting KillsNeeded and the wave 04 amount to 100000 keeps the survival run going far
		// past any normal level length.
		KillsNeeded = 100000;
		AmmoDropInLevel = 50;
		// Unlike the story levels above, this method also sets the starting AmmoCount.
		AmmoCount = 50;
		EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 9, 10});
		EnemySpawner.Numbers02 = new Array(new object[]{1, 6, 9, 10});
		if (StageNight)
		{
			EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6, 7, 9, 10, 11});
			EnemySpawner.Numbers02 = new Array(new object[]{1, 6, 7, 9, 10, 11});
		}
		// The zombie check comes after the night check, so when both flags are set the zombie
		// lists {7, 11} replace the night lists.
		if (ZombieMode)
		{
			EnemySpawner.Numbers01 = new Array(new object[]{7, 11});
			EnemySpawner.Numbers02 = new Array(new object[]{7, 11});
		}
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 30;
		EnemySpawner.Amount03 = 50;
		EnemySpawner.Amount04 = 100000;
		EnemySpawner.SpawnTypeWave01 = 3;
		// In zombie mode wave 01 uses spawn type 2 in place of 3, so it matches the other three
		// waves.
		if (ZombieMode) EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 1;
		EnemySpawner.EnemyIndex02 = 1;
		EnemySpawner.EnemyIndex03 = 1;
		EnemySpawner.EnemyIndex04 = 1;
		EnemySpawner.RandomSelection01 = 2;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 5;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 9;
		EnemySpawner.MaxEnemysOnScreen04 = 12;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn());
	}

	/// <summary>
	/// The Christmas survival mode ignores StageNight and ZombieMode, and its settings are grouped
	/// one wave at a time rather than one field at a time.
	/// </summary>
	public virtual void SurvivalLevelXMAS()
	{
		KillsNeeded = 100000;
		AmmoDropInLevel = 50;
		AmmoCount = 25;
		// The five per-type maximums are reset to 0 on this manager before the waves are
		// configured.
		Enemys00Max = 0;
		Enemys01Max = 0;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		EnemySpawner.Numbers01 = new Array(new object[]{0, 1, 2, 3, 4, 5});
		EnemySpawner.Numbers02 = new Array(new object[]{0, 1, 2, 3, 4, 5, 6});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.SpawnTypeWave01 = 3;
		// With int arguments the upper bound is excluded, so the enemy index for wave 01 is 0 to
		// 4, and Range(1, 4) for wave 03 gives 1 to 3.
		EnemySpawner.EnemyIndex01 = UnityEngine.Random.Range(0, 5);
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.MaxEnemysOnScreen01 = 4;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.Amount02 = 30;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 5;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 4;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.Amount03 = 50;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = UnityEngine.Random.Range(1, 4);
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 8;
		EnemySpawner.SpawnTime03 = 2;
		EnemySpawner.Amount04 = 10000;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex04 = 4;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 5;
		EnemySpawner.MaxEnemysOnScreen04 = 10;
		EnemySpawner.SpawnTime04 = UnityEngine.Random.Range(1, 2);
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn());
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// A generator that pairs a weapon index with the owning GameManager; each GetEnumerator call
	/// creates a new enumerator, so each enumeration runs the perk decay once.
	/// </summary>
	[System.Serializable]
	internal sealed class PerkAmountDecay : GenericGenerator<object>
	{
		internal int WeaponIndex;

		internal GameManager Owner;
		public PerkAmountDecay(int WeaponIndexNumber, GameManager self_)
		{
			WeaponIndex = WeaponIndexNumber;
			Owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new PerkAmountDecayEnumerator(WeaponIndex, Owner);
		}
		[System.Serializable]
		internal sealed class PerkAmountDecayEnumerator : GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int WeaponIndex;

			internal GameManager Owner;
			public PerkAmountDecayEnumerator(int WeaponIndexNumber, GameManager self_)
			{
				WeaponIndex = WeaponIndexNumber;
				Owner = self_;
			}

			/// <summary>
			/// _state starts in the default branch, which moves to state 2 and yields once; the
			/// next MoveNext does the load, check and save in case 2, and state 1 ends all later
			/// calls.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						// The stored string under "DeviceAmount" plus the weapon index acts as a
						// checksum for the count stored under "Perk" plus the same index.
						Owner.loadedString = PlayerPrefs.GetString("DeviceAmount" + WeaponIndex);
						Owner.PerkAmount = PlayerPrefs.GetInt("Perk" + WeaponIndex);
						// The hash input is Owner.second, then the perk count, then the fixed
						// number 843527, joined as text and passed to md5functions.Md5Sum.
						Owner.Pprehash = string.Format("{0}{1}{2}", Owner.second, Owner.PerkAmount, 843527);
						Owner.PhashedString = md5functions.Md5Sum(Owner.Pprehash);
						// If the recomputed hash differs from the stored one, the count is treated
						// as invalid and saved as 0 before the decrement step, so no perk is left
						// over.
						if (Owner.PhashedString != Owner.loadedString)
						{
							Owner.PerkAmount = 0;
							Owner.SavePerkAmount(WeaponIndex, 0);
						}
						// A valid positive count goes down by exactly one per run, for example 3
						// is saved as 2, and a count of 0 is not saved again.
						if (Owner.PerkAmount > 0) Owner.SavePerkAmount(WeaponIndex, Owner.PerkAmount - 1);
						// Moving to state 1 before returning false makes any further MoveNext call
						// return false at once, without reading or saving again.
						YieldDefault(1);
						return false;
					default:
						// This first step does no work and only yields, so the perk check runs on
						// the following step of the coroutine.
						return YieldDefault(2);
				}
			}
		}
	}
	[System.Serializable]
	internal sealed partial class LevelCompleteGenerator : GenericGenerator<YieldInstruction>
	{
		/// <summary>
		/// The owning GameManager is passed on to every enumerator that GetEnumerator creates.
		/// </summary>
		internal GameManager Owner;
		public LevelCompleteGenerator(GameManager self_)
		{
			Owner = self_;
		}

		/// <summary>
		/// Each enumeration gets a new LevelCompleteEnumerator, so its state is never shared
		/// between runs.
		/// </summary>
		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new LevelCompleteEnumerator(Owner);
		}
		[System.Serializable]
		internal sealed partial class LevelCompleteEnumerator : GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
		{
			internal int PerkIndex;

			internal GameManager Owner;
			public LevelCompleteEnumerator(GameManager self_)
			{
				Owner = self_;
			}
		}
	}
}
