public partial class GameManager : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Sets up one level in a fixed order: first the level goals on GameManager (KillsNeeded,
	/// AmmoDropInLevel), then EnemySpawner's public fields, and last a call that starts
	/// EnemySpawner.Spawn as a coroutine. Every ChapterTwoLevel method in this file follows the
	/// same shape. The start call comes last because Unity runs a newly started coroutine at once,
	/// up to its first yield, so every field Spawn uses in that first step must already hold this
	/// level's value.
	/// </summary>
	public virtual void ChapterTwoLevel08 (){
		// In this file KillsNeeded rises by 5 every two levels, from 30 here to 60 at level 19,
		// and stays at 60 through level 22. AmmoDropInLevel is always 3, 4 or 5.
		KillsNeeded = 30;
		AmmoDropInLevel = 3;
		// Numbers01 and Numbers02 get a new UnityScript Array of boxed ints on each call, and the
		// old one is not edited. No entry carries over from the level that ran before. List
		// lengths vary by level, from two entries (as here) up to eight.
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			1,
			11
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			0,
			2,
			11
		});
		// The fields ending 01 to 04 form four parallel sets, with one value of each kind per
		// suffix. Here the four Amount values add up to KillsNeeded: 10 + 10 + 5 + 5 = 30.
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 10;
		EnemySpawner.Amount03 = 5;
		EnemySpawner.Amount04 = 5;
		// In this file every SpawnTypeWave and RandomSelection value is either 1 or 2.
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 1;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 1;
		EnemySpawner.EnemyIndex02 = 1;
		EnemySpawner.EnemyIndex03 = 9;
		EnemySpawner.EnemyIndex04 = 11;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		// Across this file MaxEnemysOnScreen values range from 2 to 9 and SpawnTime values from 1
		// to 3.
		EnemySpawner.MaxEnemysOnScreen01 = 6;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 5;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime01 = 1;
		EnemySpawner.SpawnTime02 = 1;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 3;
		// The coroutine is started on EnemySpawner rather than on this GameManager, so it belongs
		// to that component and stops if that component's GameObject is deactivated or destroyed.
		// Nothing here stops a Spawn run from an earlier call, so calling a level method twice
		// leaves two Spawn runs going at the same time.
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 09 needs 35 kills, and its Amounts add up to the same total: 10 + 5 + 15 + 5 = 35. Its
	/// Numbers02 entries (0 to 3) are all also in Numbers01, which adds 9 and 11.
	/// </summary>
	public virtual void ChapterTwoLevel09 (){
		KillsNeeded = 35;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			0,
			1,
			2,
			3,
			9,
			11
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			0,
			1,
			2,
			3
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 5;
		EnemySpawner.Amount03 = 15;
		EnemySpawner.Amount04 = 5;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		// In this level the EnemyIndex slots are 3 and then 11 three times. Across the file,
		// EnemyIndex values lie between 1 and 11.
		EnemySpawner.EnemyIndex01 = 3;
		EnemySpawner.EnemyIndex02 = 11;
		EnemySpawner.EnemyIndex03 = 11;
		EnemySpawner.EnemyIndex04 = 11;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 5;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 6;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 3;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 2;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 10 needs 35 kills, and its Amounts add up to 10 + 15 + 5 + 5 = 35. Numbers02 has only
	/// two entries, the shortest list this file assigns.
	/// </summary>
	public virtual void ChapterTwoLevel10 (){
		KillsNeeded = 35;
		AmmoDropInLevel = 3;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			1,
			2,
			3
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			0,
			9
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 15;
		EnemySpawner.Amount03 = 5;
		EnemySpawner.Amount04 = 5;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 9;
		EnemySpawner.EnemyIndex02 = 3;
		EnemySpawner.EnemyIndex03 = 3;
		EnemySpawner.EnemyIndex04 = 3;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 4;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.MaxEnemysOnScreen04 = 7;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 3;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 11 sets all four Amount values to 10, so 4 × 10 = 40, which matches KillsNeeded.
	/// </summary>
	public virtual void ChapterTwoLevel11 (){
		KillsNeeded = 40;
		AmmoDropInLevel = 3;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			1,
			3,
			9
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			2,
			3,
			4
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 10;
		EnemySpawner.Amount03 = 10;
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 4;
		EnemySpawner.EnemyIndex02 = 4;
		EnemySpawner.EnemyIndex03 = 4;
		EnemySpawner.EnemyIndex04 = 9;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 5;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.MaxEnemysOnScreen04 = 7;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 3;
		EnemySpawner.SpawnTime03 = 2;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 12 also uses 4 × 10 = 40 against KillsNeeded 40. Both RandomSelection03 and
	/// RandomSelection04 are 2 here.
	/// </summary>
	public virtual void ChapterTwoLevel12 (){
		KillsNeeded = 40;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			0,
			1,
			2,
			3,
			4
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			0,
			2,
			3,
			9
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 10;
		EnemySpawner.Amount03 = 10;
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 1;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 6;
		EnemySpawner.EnemyIndex02 = 6;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 7;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 7;
		EnemySpawner.MaxEnemysOnScreen02 = 5;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.MaxEnemysOnScreen04 = 5;
		EnemySpawner.SpawnTime01 = 1;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 3;
		EnemySpawner.SpawnTime04 = 2;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 13's Amounts add up to 15 + 5 + 10 + 15 = 45, which matches KillsNeeded. Numbers01 is
	/// written as 3, 2, 6, 9, so the lists in this file are not kept in ascending order.
	/// </summary>
	public virtual void ChapterTwoLevel13 (){
		KillsNeeded = 45;
		AmmoDropInLevel = 3;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			3,
			2,
			6,
			9
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			1,
			2,
			4,
			6
		});
		EnemySpawner.Amount01 = 15;
		EnemySpawner.Amount02 = 5;
		EnemySpawner.Amount03 = 10;
		EnemySpawner.Amount04 = 15;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 6;
		EnemySpawner.EnemyIndex02 = 3;
		EnemySpawner.EnemyIndex03 = 3;
		EnemySpawner.EnemyIndex04 = 9;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 7;
		EnemySpawner.MaxEnemysOnScreen02 = 5;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.MaxEnemysOnScreen04 = 5;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 3;
		EnemySpawner.SpawnTime03 = 2;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 14's Amounts add up to 10 + 10 + 15 + 10 = 45, the same as KillsNeeded.
	/// </summary>
	public virtual void ChapterTwoLevel14 (){
		KillsNeeded = 45;
		AmmoDropInLevel = 3;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			0,
			1,
			3,
			6.100000023841858f
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			0,
			6,
			9
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 10;
		EnemySpawner.Amount03 = 15;
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 10;
		EnemySpawner.EnemyIndex02 = 6;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 10;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		// EnemysTypeAvailable02 is 4 in this level; every other level in the file sets that slot
		// to 3.
		EnemySpawner.EnemysTypeAvailable02 = 4;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 7;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 6;
		EnemySpawner.MaxEnemysOnScreen04 = 7;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 2;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 15's Amounts add up to 10 + 15 + 15 + 10 = 50, which matches KillsNeeded.
	/// MaxEnemysOnScreen01 is 3 and MaxEnemysOnScreen02 is 8.
	/// </summary>
	public virtual void ChapterTwoLevel15 (){
		KillsNeeded = 50;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			0,
			1,
			2,
			3,
			4
		});
		// The order here (11 before 9 and 10) is another list that is not sorted.
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			1,
			3,
			11,
			9,
			10
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 15;
		EnemySpawner.Amount03 = 15;
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 11;
		EnemySpawner.EnemyIndex02 = 6;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 6;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 8;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.MaxEnemysOnScreen04 = 5;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 3;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 16's Amounts add up to 10 + 10 + 10 + 20 = 50, the same as KillsNeeded. Its Numbers02
	/// has eight entries, the longest Numbers02 in this file.
	/// </summary>
	public virtual void ChapterTwoLevel16 (){
		KillsNeeded = 50;
		AmmoDropInLevel = 3;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			6,
			7,
			9,
			10,
			11
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			0,
			1,
			2,
			3,
			4,
			6,
			7,
			11
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 10;
		EnemySpawner.Amount03 = 10;
		EnemySpawner.Amount04 = 20;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 1;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 7;
		EnemySpawner.EnemyIndex02 = 6;
		EnemySpawner.EnemyIndex03 = 3;
		EnemySpawner.EnemyIndex04 = 6;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 4;
		EnemySpawner.MaxEnemysOnScreen02 = 7;
		EnemySpawner.MaxEnemysOnScreen03 = 5;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 3;
		EnemySpawner.SpawnTime04 = 2;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 17's Amounts add up to 15 + 10 + 15 + 15 = 55, which matches KillsNeeded. Three of its
	/// four SpawnTypeWave slots are 2, and only the second is 1.
	/// </summary>
	public virtual void ChapterTwoLevel17 (){
		KillsNeeded = 55;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			3,
			6,
			7,
			9
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			9,
			10,
			11
		});
		EnemySpawner.Amount01 = 15;
		EnemySpawner.Amount02 = 10;
		EnemySpawner.Amount03 = 15;
		EnemySpawner.Amount04 = 15;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 7;
		EnemySpawner.EnemyIndex02 = 7;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 6;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 6;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 8;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 3;
		EnemySpawner.SpawnTime03 = 2;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 18's Amounts add up to 5 + 15 + 20 + 15 = 55, which matches KillsNeeded. It is the
	/// only level here with AmmoDropInLevel 5.
	/// </summary>
	public virtual void ChapterTwoLevel18 (){
		KillsNeeded = 55;
		AmmoDropInLevel = 5;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			3,
			7,
			9,
			11
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			0,
			1,
			2,
			3,
			4,
			7,
			11
		});
		EnemySpawner.Amount01 = 5;
		EnemySpawner.Amount02 = 15;
		EnemySpawner.Amount03 = 20;
		EnemySpawner.Amount04 = 15;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 5;
		EnemySpawner.EnemyIndex02 = 3;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 10;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		// A value of 2 is the lowest MaxEnemysOnScreen in this file, and it is paired with the
		// smallest Amount01, which is 5.
		EnemySpawner.MaxEnemysOnScreen01 = 2;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.MaxEnemysOnScreen03 = 8;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 2;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 19's Amounts add up to 10 + 20 + 20 + 10 = 60. This is where KillsNeeded reaches 60,
	/// and it stays there for the rest of the file.
	/// </summary>
	public virtual void ChapterTwoLevel19 (){
		KillsNeeded = 60;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			7,
			11
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			0,
			3,
			5,
			6,
			9,
			10
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 20;
		EnemySpawner.Amount03 = 20;
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex01 = 11;
		EnemySpawner.EnemyIndex02 = 7;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.EnemyIndex04 = 7;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 3;
		EnemySpawner.MaxEnemysOnScreen01 = 6;
		EnemySpawner.MaxEnemysOnScreen02 = 8;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.MaxEnemysOnScreen04 = 9;
		EnemySpawner.SpawnTime01 = 3;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 2;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 20's Amounts also add up to 10 + 20 + 20 + 10 = 60. Numbers01 has eight entries, and
	/// MaxEnemysOnScreen04 falls to 4 while the other three slots are 8 or 9.
	/// </summary>
	public virtual void ChapterTwoLevel20 (){
		KillsNeeded = 60;
		AmmoDropInLevel = 3;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			0,
			1,
			2,
			3,
			4,
			6,
			9,
			10
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			2,
			3,
			4
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 20;
		EnemySpawner.Amount03 = 20;
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 7;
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
		EnemySpawner.MaxEnemysOnScreen01 = 8;
		EnemySpawner.MaxEnemysOnScreen02 = 9;
		EnemySpawner.MaxEnemysOnScreen03 = 8;
		EnemySpawner.MaxEnemysOnScreen04 = 4;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 3;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 3;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Unlike the other levels, this one is an iterator. Calling ChapterTwoLevel21() only creates
	/// the enumerator and runs none of the body, so no field changes until the result is passed to
	/// StartCoroutine or enumerated. Once it is started, every assignment up to the wait runs at
	/// once in the first step. Its Amounts add up to 10 + 20 + 20 + 10 = 60.
	/// </summary>
	public virtual System.Collections.IEnumerator ChapterTwoLevel21 (){
		KillsNeeded = 60;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			2,
			4,
			6,
			7,
			9
		});
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			3,
			4,
			5,
			10,
			11
		});
		EnemySpawner.Amount01 = 10;
		EnemySpawner.Amount02 = 20;
		EnemySpawner.Amount03 = 20;
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 5;
		EnemySpawner.EnemyIndex02 = 11;
		EnemySpawner.EnemyIndex03 = 11;
		EnemySpawner.EnemyIndex04 = 6;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.EnemysTypeAvailable03 = 2;
		// EnemysTypeAvailable04 is 6 here; every other level in this file sets that slot to 3.
		EnemySpawner.EnemysTypeAvailable04 = 6;
		EnemySpawner.MaxEnemysOnScreen01 = 9;
		EnemySpawner.MaxEnemysOnScreen02 = 8;
		EnemySpawner.MaxEnemysOnScreen03 = 8;
		EnemySpawner.MaxEnemysOnScreen04 = 9;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		// WaitForSeconds counts scaled game time. The two-second pause before spawning therefore
		// lasts longer when Time.timeScale is lowered and does not end while it is 0. The level's
		// settings are already written during the pause.
		yield return new UnityEngine.WaitForSeconds (2.0f);
		// This is the same start call as in the other levels, but it runs only after the wait. If
		// the coroutine running ChapterTwoLevel21 is stopped during the pause, Spawn is never
		// started even though all fields were set.
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
	
	/// <summary>
	/// Level 22 is a plain method again, so spawning starts as soon as it is called, with no delay.
	/// MaxEnemysOnScreen01 and MaxEnemysOnScreen03 are both 9, the highest value this file uses.
	/// </summary>
	public virtual void ChapterTwoLevel22 (){
		KillsNeeded = 60;
		AmmoDropInLevel = 4;
		EnemySpawner.Numbers01 = new UnityScript.Lang.Array (new object[] {
			2,
			4,
			10,
			11
		});
		// The entries are written as 1, 3, 6, 9, 7, so this list is not sorted either.
		EnemySpawner.Numbers02 = new UnityScript.Lang.Array (new object[] {
			1,
			3,
			6,
			9,
			7
		});
		EnemySpawner.Amount01 = 15;
		EnemySpawner.Amount02 = 20;
		EnemySpawner.Amount03 = 20;
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex01 = 9;
		EnemySpawner.EnemyIndex02 = 9;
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
		EnemySpawner.MaxEnemysOnScreen01 = 9;
		EnemySpawner.MaxEnemysOnScreen02 = 8;
		EnemySpawner.MaxEnemysOnScreen03 = 9;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime01 = 2;
		EnemySpawner.SpawnTime02 = 2;
		EnemySpawner.SpawnTime03 = 1;
		EnemySpawner.SpawnTime04 = 1;
		EnemySpawner.StartCoroutine_Auto(EnemySpawner.Spawn ());
	}
}
