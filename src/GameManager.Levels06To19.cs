/*
 * Sets up levels 6 to 19. Each LevelNN method first writes the level's kill target,
 * AmmoDropInLevel and the five Enemys0xMax caps into GameManager fields. It then gives the shared
 * EnemySpawner two newly built number lists and four groups of wave settings, suffixed 01 to 04.
 * Finally it starts the spawner's Spawn coroutine. Every method runs these steps in the same order
 * and writes to the same fields, so whichever LevelNN method ran last decides what the spawner
 * holds. In every level here, Amount01 to Amount04 add up to exactly KillsNeeded, and any change
 * to one side should keep that sum.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class GameManager : MonoBehaviour{

	/// <summary>
	/// Level 6 is the simplest layout in this file. Numbers01 and Numbers02 hold only 0, 1 and 6,
	/// and the wave groups take turns between two shapes.
	/// </summary>
	public void Level06(){
		// Level 6's Amounts add up to this target: 10 + 5 + 10 + 5 = 30. KillsNeeded rises across
		// the file: 30 for levels 6 and 7, 35 for 8 and 9, 40 for 10 to 13, 45 for 14 to 16, 50
		// for 17, and 55 for 18 and 19.
		KillsNeeded = 30;
		AmmoDropInLevel = 4;
		// Every level in this file writes the same caps: 25, 10, then 0 for Enemys02Max to
		// Enemys04Max. They are still written each time so that caps left by the previous level
		// are overwritten, not inherited.
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Array.Add appends in call order. After these calls Numbers01 holds [0, 1, 6] and
		// Numbers02 holds [0, 1]. Both lists were just replaced by new Array objects, so nothing
		// from an earlier level is left in them.
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(1);
		EnemySpawner.Numbers01.Add(6);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);


		// Each of the four groups sets the same seven fields. In this file SpawnTypeWave is only
		// ever 1 or 2. A field left unassigned in a group keeps the value from the level that ran
		// before, so every group sets all seven.
		EnemySpawner.Amount01 = 10;
		// In level 6 the two groups with SpawnTypeWave 2 (01 and 03) use Amount 10 and EnemyIndex
		// 0. The two with SpawnTypeWave 1 (02 and 04) use Amount 5 and EnemyIndex 6.
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.EnemyIndex01 = 0;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.MaxEnemysOnScreen01 = 5;
		EnemySpawner.SpawnTime01 =3;

		EnemySpawner.Amount02 = 5;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.EnemyIndex02 = 6;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 2;
		EnemySpawner.MaxEnemysOnScreen02 = 2;
		EnemySpawner.SpawnTime02 =3;
		
		EnemySpawner.Amount03 = 10;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 0;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 3;
		EnemySpawner.MaxEnemysOnScreen03 = 4;
		EnemySpawner.SpawnTime03 =2;
		
		EnemySpawner.Amount04 = 5;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex04 = 6;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable04 = 2;
		EnemySpawner.MaxEnemysOnScreen04 = 4;
		// Unity runs a coroutine's body up to its first yield inside StartCoroutine itself. That
		// is why every assignment above comes before the StartCoroutine call; a field set after it
		// would not be in place for that first step.
		EnemySpawner.SpawnTime04 =3;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());	

	}
	//**************************************************
	public void Level07(){
		// The Amounts add up to this target: 5 + 10 + 5 + 10 = 30. This is the same total as level
		// 6, with the two wave shapes swapped.
		KillsNeeded = 30;
		AmmoDropInLevel = 4;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(1);
		EnemySpawner.Numbers01.Add(6);
		// Array.Add does not reject repeats, so Numbers01 ends with four entries, [0, 1, 6, 6].
		// Numbers02 becomes [0, 1, 2, 6].
		EnemySpawner.Numbers01.Add(6);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(6); 
		
		
		EnemySpawner.Amount01 = 5;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.EnemyIndex01 = 2;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.MaxEnemysOnScreen01 = 3;
		EnemySpawner.SpawnTime01 =3;
		
		EnemySpawner.Amount02 = 10;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 2;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 2;
		EnemySpawner.MaxEnemysOnScreen02 = 5;
		EnemySpawner.SpawnTime02 =3;
		
		EnemySpawner.Amount03 = 5;
		EnemySpawner.SpawnTypeWave03 = 1;
		EnemySpawner.EnemyIndex03 = 2;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.EnemysTypeAvailable03 = 3;
		EnemySpawner.MaxEnemysOnScreen03 = 3;
		EnemySpawner.SpawnTime03 =4;
		
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex04 = 2;
		// Group 04 is the only group in level 7 with RandomSelection 2. The other three use 1.
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 2;
		EnemySpawner.MaxEnemysOnScreen04 = 4;
		EnemySpawner.SpawnTime04 =4;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());	
	}
	//**************************************************
	public void Level08(){
		// Kills rise to 35 here and AmmoDropInLevel drops to 3. The Amounts add up to 10 + 10 + 5
		// + 10 = 35.
		KillsNeeded = 35;
		AmmoDropInLevel = 3;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Numbers01 is back to [0, 1, 6] as in level 6, while Numbers02 keeps level 7's [0, 1, 2,
		// 6].
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(1);
		EnemySpawner.Numbers01.Add(6);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(6); 
		
		
		EnemySpawner.Amount01 = 10;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.EnemyIndex01 = 2;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.MaxEnemysOnScreen01 = 5;
		EnemySpawner.SpawnTime01 =4;
		
		EnemySpawner.Amount02 = 10;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 2;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 5;
		EnemySpawner.SpawnTime02 =3;
		
		EnemySpawner.Amount03 = 5;
		EnemySpawner.SpawnTypeWave03 = 1;
		EnemySpawner.EnemyIndex03 = 2;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.EnemysTypeAvailable03 = 3;
		EnemySpawner.MaxEnemysOnScreen03 = 5;
		EnemySpawner.SpawnTime03 =3;
		
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex04 = 2;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 2;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime04 =4;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());	
	}
	//**************************************************
	public void Level09(){
		// The Amounts add up to 10 + 5 + 10 + 10 = 35, matching KillsNeeded. Group 04 has
		// SpawnTypeWave 1 with Amount 10; in levels 6 to 8 no SpawnTypeWave 1 group goes above 5.
		KillsNeeded = 35;
		AmmoDropInLevel = 3;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Numbers01 swaps its 6 for 2, becoming [0, 1, 2]. Numbers02 stays [0, 1, 2, 6].
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(1);
		EnemySpawner.Numbers01.Add(2);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(6); 
		
		
		EnemySpawner.Amount01 = 10;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.EnemyIndex01 = 2;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.MaxEnemysOnScreen01 = 5;
		EnemySpawner.SpawnTime01 =3;
		
		EnemySpawner.Amount02 = 5;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.EnemyIndex02 = 6;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 5;
		EnemySpawner.SpawnTime02 =2;
		
		EnemySpawner.Amount03 = 10;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 2;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 3;
		EnemySpawner.MaxEnemysOnScreen03 = 5;
		EnemySpawner.SpawnTime03 =3;
		
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex04 = 6;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 2;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime04 =2;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());	
	}
	//**************************************************
	public void Level10(){
		// Kills rise to 40. The Amounts are spread unevenly: 2 + 15 + 20 + 3 = 40.
		KillsNeeded = 40;
		AmmoDropInLevel = 3;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Both lists are short this level: Numbers01 is [0, 2] and Numbers02 is [0, 1, 2]. Neither
		// holds a 6, and every EnemyIndex in level 10 is 2.
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(2);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 

		
		
		// Amounts of 2 here and 3 in group 04 are the smallest in this file. The large groups 02
		// and 03 carry most of the 40 kills.
		EnemySpawner.Amount01 = 2;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.EnemyIndex01 = 2;
		EnemySpawner.RandomSelection01 = 6;
		EnemySpawner.EnemysTypeAvailable01 = 2;
		EnemySpawner.MaxEnemysOnScreen01 = 2;
		EnemySpawner.SpawnTime01 =2;
		
		EnemySpawner.Amount02 = 15;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 2;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 5;
		EnemySpawner.SpawnTime02 =3;
		
		EnemySpawner.Amount03 = 20;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 2;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.EnemysTypeAvailable03 = 3;
		EnemySpawner.MaxEnemysOnScreen03 = 6;
		EnemySpawner.SpawnTime03 =2;
		
		EnemySpawner.Amount04 = 3;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex04 = 2;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 2;
		EnemySpawner.MaxEnemysOnScreen04 = 7;
		EnemySpawner.SpawnTime04 =2;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());	
	}
	//**************************************************
	public void Level11(){
		// The Amounts add up to 5 + 20 + 10 + 5 = 40, matching KillsNeeded.
		KillsNeeded = 40;
		AmmoDropInLevel = 3;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Numbers01 has no 0 this time and holds [1, 2, 3]. Numbers02 holds [0, 1, 2, 3]. The
		// value 3 first appears in the lists here, and EnemyIndex01 and EnemyIndex04 are set to 3
		// below.
		EnemySpawner.Numbers01.Add(1); 
		EnemySpawner.Numbers01.Add(2);
		EnemySpawner.Numbers01.Add(3);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(3); 
		
		
		EnemySpawner.Amount01 = 5;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.EnemyIndex01 = 3;
		EnemySpawner.RandomSelection01 = 2;
		// This is the first group in the file with EnemysTypeAvailable 4. All earlier groups use 2
		// or 3.
		EnemySpawner.EnemysTypeAvailable01 = 4;
		EnemySpawner.MaxEnemysOnScreen01 = 4;
		EnemySpawner.SpawnTime01 =3;
		
		EnemySpawner.Amount02 = 20;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 2;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.SpawnTime02 =2;
		
		EnemySpawner.Amount03 = 10;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 2;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 3;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.SpawnTime03 =2;
		
		EnemySpawner.Amount04 = 5;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex04 = 3;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 2;
		EnemySpawner.MaxEnemysOnScreen04 = 7;
		EnemySpawner.SpawnTime04 =2;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());	
	}
	//**************************************************
	public void Level12(){
		// The Amounts add up to 5 + 10 + 10 + 15 = 40, matching KillsNeeded.
		KillsNeeded = 40;
		AmmoDropInLevel = 3;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Both lists are identical in this level, each [0, 1, 2, 3] built by separate Add calls.
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(1);
		EnemySpawner.Numbers01.Add(2);
		EnemySpawner.Numbers01.Add(3);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(3); 
		
		
		EnemySpawner.Amount01 = 5;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.EnemyIndex01 = 6;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 4;
		EnemySpawner.MaxEnemysOnScreen01 = 2;
		EnemySpawner.SpawnTime01 =3;
		
		EnemySpawner.Amount02 = 10;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 3;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 5;
		EnemySpawner.SpawnTime02 =2;
		
		EnemySpawner.Amount03 = 10;
		EnemySpawner.SpawnTypeWave03 = 1;
		EnemySpawner.EnemyIndex03 = 6;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 3;
		EnemySpawner.MaxEnemysOnScreen03 = 3;
		EnemySpawner.SpawnTime03 =3;
		
		EnemySpawner.Amount04 = 15;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex04 = 3;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 2;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime04 =2;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());		
	}
	//**************************************************
	public void Level13(){
		// All four groups use Amount 10, and 4 × 10 = 40 matches KillsNeeded.
		KillsNeeded = 40;
		AmmoDropInLevel = 3;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Numbers01 ends in 6, giving [0, 1, 2, 6]. Numbers02 ends in 3, giving [0, 1, 2, 3].
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(1);
		EnemySpawner.Numbers01.Add(2);
		EnemySpawner.Numbers01.Add(6);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(3); 
		
		
		EnemySpawner.Amount01 = 10;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.EnemyIndex01 = 3;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 4;
		EnemySpawner.MaxEnemysOnScreen01 = 7;
		EnemySpawner.SpawnTime01 =3;
		
		EnemySpawner.Amount02 = 10;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.EnemyIndex02 = 3;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.SpawnTime02 =2;
		
		EnemySpawner.Amount03 = 10;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 2;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 3;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.SpawnTime03 =2;
		
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex04 = 6;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 2;
		EnemySpawner.MaxEnemysOnScreen04 = 5;
		EnemySpawner.SpawnTime04 =1;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());		
	}
	//**************************************************
	public void Level14(){
		// Kills rise to 45. The Amounts add up to 5 + 20 + 10 + 10 = 45.
		KillsNeeded = 45;
		AmmoDropInLevel = 3;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// The lists are unbalanced here. Numbers01 gets five entries, [0, 1, 2, 3, 6], while
		// Numbers02 gets only [3, 6].
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(1);
		EnemySpawner.Numbers01.Add(2);
		EnemySpawner.Numbers01.Add(3);
		EnemySpawner.Numbers01.Add(6);
		EnemySpawner.Numbers02.Add(3); 
		EnemySpawner.Numbers02.Add(6); 
		
		
		EnemySpawner.Amount01 = 5;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.EnemyIndex01 = 6;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 4;
		EnemySpawner.MaxEnemysOnScreen01 = 3;
		EnemySpawner.SpawnTime01 =2;
		
		EnemySpawner.Amount02 = 20;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 3;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.SpawnTime02 =3;
		
		EnemySpawner.Amount03 = 10;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 1;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.EnemysTypeAvailable03 = 4;
		EnemySpawner.MaxEnemysOnScreen03 = 5;
		EnemySpawner.SpawnTime03 =2;
		
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex04 = 3;
		EnemySpawner.RandomSelection04 = 2;
		EnemySpawner.EnemysTypeAvailable04 = 4;
		EnemySpawner.MaxEnemysOnScreen04 = 7;
		EnemySpawner.SpawnTime04 =1;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());		
	}
	//**************************************************
	public void Level15(){
		// AmmoDropInLevel goes back up to 4 while KillsNeeded stays 45. The Amounts add up to 5 +
		// 20 + 15 + 5 = 45.
		KillsNeeded = 45;
		AmmoDropInLevel = 4;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(1);
		EnemySpawner.Numbers01.Add(2);
		EnemySpawner.Numbers01.Add(3);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(3); 
		// Level 15 is the first place in the file where 7 is added to a list, here at the end of
		// Numbers02. EnemyIndex01 below is also set to 7.
		EnemySpawner.Numbers02.Add(7); 
		
		
		EnemySpawner.Amount01 = 5;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.EnemyIndex01 = 7;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 4;
		EnemySpawner.MaxEnemysOnScreen01 = 3;
		EnemySpawner.SpawnTime01 =3;
		
		EnemySpawner.Amount02 = 20;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 3;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.SpawnTime02 =2;
		
		EnemySpawner.Amount03 = 15;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 4;
		EnemySpawner.MaxEnemysOnScreen03 = 7;
		EnemySpawner.SpawnTime03 =3;
		
		EnemySpawner.Amount04 = 5;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex04 = 6;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable04 = 4;
		EnemySpawner.MaxEnemysOnScreen04 = 5;
		EnemySpawner.SpawnTime04 =2;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());		
	}
	//**************************************************
	public void Level16(){
		// The Amounts add up to 5 + 10 + 10 + 20 = 45, matching KillsNeeded.
		KillsNeeded = 45;
		AmmoDropInLevel = 4;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Numbers01 is [0, 1, 2, 3]. Numbers02 grows to six entries, [0, 1, 2, 3, 6, 7].
		EnemySpawner.Numbers01.Add(0); 
		EnemySpawner.Numbers01.Add(1);
		EnemySpawner.Numbers01.Add(2);
		EnemySpawner.Numbers01.Add(3);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(3); 
		EnemySpawner.Numbers02.Add(6); 
		EnemySpawner.Numbers02.Add(7); 
		
		
		EnemySpawner.Amount01 = 5;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.EnemyIndex01 = 4;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 4;
		EnemySpawner.MaxEnemysOnScreen01 = 3;
		EnemySpawner.SpawnTime01 =3;
		
		EnemySpawner.Amount02 = 10;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 3;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 7;
		EnemySpawner.SpawnTime02 =2;
		
		EnemySpawner.Amount03 = 10;
		EnemySpawner.SpawnTypeWave03 = 1;
		EnemySpawner.EnemyIndex03 = 7;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.EnemysTypeAvailable03 = 4;
		EnemySpawner.MaxEnemysOnScreen03 = 5;
		EnemySpawner.SpawnTime03 =3;
		
		EnemySpawner.Amount04 = 20;
		EnemySpawner.SpawnTypeWave04 = 2;
		EnemySpawner.EnemyIndex04 = 4;
		EnemySpawner.RandomSelection04 = 2;
		// Group 04 is the first group in the file with EnemysTypeAvailable 5. It also has the
		// largest Amount in the level, 20, and the shortest SpawnTime, 1.
		EnemySpawner.EnemysTypeAvailable04 = 5;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime04 =1;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());		
	}
	//**************************************************
	public void Level17(){
		// Kills rise to 50. The Amounts add up to 20 + 10 + 10 + 10 = 50.
		KillsNeeded = 50;
		AmmoDropInLevel = 3;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Numbers01 holds only [2, 4], and this is the first list in the file to contain 4.
		// Numbers02 has seven entries, [0, 1, 2, 3, 4, 6, 7].
		EnemySpawner.Numbers01.Add(2); 
		EnemySpawner.Numbers01.Add(4); 
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(3); 
		EnemySpawner.Numbers02.Add(4); 
		EnemySpawner.Numbers02.Add(6); 
		EnemySpawner.Numbers02.Add(7); 
		
		
		EnemySpawner.Amount01 = 20;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.EnemyIndex01 = 4;
		EnemySpawner.RandomSelection01 = 2;
		EnemySpawner.EnemysTypeAvailable01 = 4;
		// Level 17 is the first to set MaxEnemysOnScreen to 8, the highest value in this file.
		EnemySpawner.MaxEnemysOnScreen01 = 8;
		EnemySpawner.SpawnTime01 =3;
		
		EnemySpawner.Amount02 = 10;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.EnemyIndex02 = 7;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 5;
		EnemySpawner.SpawnTime02 =2;
		
		EnemySpawner.Amount03 = 10;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 1;
		EnemySpawner.RandomSelection03 = 1;
		EnemySpawner.EnemysTypeAvailable03 = 4;
		EnemySpawner.MaxEnemysOnScreen03 = 8;
		EnemySpawner.SpawnTime03 =1;
		
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex04 = 6;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable04 = 5;
		EnemySpawner.MaxEnemysOnScreen04 = 5;
		EnemySpawner.SpawnTime04 =2;

		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());		
	}
	//**************************************************
	public void Level18(){
		// Kills rise to 55. The Amounts add up to 20 + 10 + 15 + 10 = 55.
		KillsNeeded = 55;
		AmmoDropInLevel = 4;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Numbers01 is [1, 3, 6, 7]. Numbers02 stays at level 17's seven entries.
		EnemySpawner.Numbers01.Add(1); 
		EnemySpawner.Numbers01.Add(3);
		EnemySpawner.Numbers01.Add(6); 
		EnemySpawner.Numbers01.Add(7); 
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(3); 
		EnemySpawner.Numbers02.Add(4); 
		EnemySpawner.Numbers02.Add(6); 
		EnemySpawner.Numbers02.Add(7); 
		
		
		EnemySpawner.Amount01 = 20;
		EnemySpawner.SpawnTypeWave01 = 2;
		EnemySpawner.EnemyIndex01 = 4;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 4;
		EnemySpawner.MaxEnemysOnScreen01 = 6;
		EnemySpawner.SpawnTime01 =3;
		
		EnemySpawner.Amount02 = 10;
		EnemySpawner.SpawnTypeWave02 = 1;
		EnemySpawner.EnemyIndex02 = 7;
		EnemySpawner.RandomSelection02 = 2;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 6;
		EnemySpawner.SpawnTime02 =2;
		
		EnemySpawner.Amount03 = 15;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 5;
		EnemySpawner.MaxEnemysOnScreen03 = 8;
		EnemySpawner.SpawnTime03 =1;
		
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex04 = 4;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable04 = 5;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime04 =2;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());		
	}
	//**************************************************
	public void Level19(){
		// KillsNeeded stays 55 and AmmoDropInLevel drops back to 3. The Amounts add up to 5 + 20 +
		// 20 + 10 = 55.
		KillsNeeded = 55;
		AmmoDropInLevel = 3;
		Enemys00Max = 25;
		Enemys01Max = 10;
		Enemys02Max = 0;
		Enemys03Max = 0;
		Enemys04Max = 0;
		
		
		//create the wave number arrays
		EnemySpawner.Numbers01 = new Array (); 
		EnemySpawner.Numbers02 = new Array ();
		
		// Numbers01 is [5, 6, 7], the only list in the file that contains 5. Likewise,
		// EnemyIndex01 below is the only EnemyIndex set to 5.
		EnemySpawner.Numbers01.Add(5); 
		EnemySpawner.Numbers01.Add(6);
		EnemySpawner.Numbers01.Add(7);
		EnemySpawner.Numbers02.Add(0); 
		EnemySpawner.Numbers02.Add(1);
		EnemySpawner.Numbers02.Add(2); 
		EnemySpawner.Numbers02.Add(3); 
		EnemySpawner.Numbers02.Add(4); 
		EnemySpawner.Numbers02.Add(6); 
		EnemySpawner.Numbers02.Add(7); 
		
		
		EnemySpawner.Amount01 = 5;
		EnemySpawner.SpawnTypeWave01 = 1;
		EnemySpawner.EnemyIndex01 = 5;
		EnemySpawner.RandomSelection01 = 1;
		EnemySpawner.EnemysTypeAvailable01 = 4;
		EnemySpawner.MaxEnemysOnScreen01 = 2;
		// SpawnTime01 of 4 and MaxEnemysOnScreen01 of 2 make group 01 the smallest group of the
		// level. Groups 02 and 03, with 20 each and a limit of 8, carry most of the kills.
		EnemySpawner.SpawnTime01 =4;
		
		EnemySpawner.Amount02 = 20;
		EnemySpawner.SpawnTypeWave02 = 2;
		EnemySpawner.EnemyIndex02 = 2;
		EnemySpawner.RandomSelection02 = 1;
		EnemySpawner.EnemysTypeAvailable02 = 3;
		EnemySpawner.MaxEnemysOnScreen02 = 8;
		EnemySpawner.SpawnTime02 =2;
		
		EnemySpawner.Amount03 = 20;
		EnemySpawner.SpawnTypeWave03 = 2;
		EnemySpawner.EnemyIndex03 = 1;
		EnemySpawner.RandomSelection03 = 2;
		EnemySpawner.EnemysTypeAvailable03 = 5;
		EnemySpawner.MaxEnemysOnScreen03 = 8;
		EnemySpawner.SpawnTime03 =3;
		
		EnemySpawner.Amount04 = 10;
		EnemySpawner.SpawnTypeWave04 = 1;
		EnemySpawner.EnemyIndex04 = 7;
		EnemySpawner.RandomSelection04 = 1;
		EnemySpawner.EnemysTypeAvailable04 = 5;
		EnemySpawner.MaxEnemysOnScreen04 = 6;
		EnemySpawner.SpawnTime04 =2;
		//****************************************
		EnemySpawner.StartCoroutine (EnemySpawner.Spawn());		
	}
	
}
//**************************************************	
