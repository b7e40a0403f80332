/*
 * Sets up two stages by writing the GameManager's kill and ammo targets and every EnemySpawner
 * wave field, then starts spawning after a short wait. Each stage is a Boo generator whose
 * enumerator's MoveNext works as a resumable state machine. The first call writes all settings and
 * yields a WaitForSeconds. The resumed call starts EnemySpawner.Spawn as a separate coroutine, and
 * every later call returns false. This order ensures that Spawn only begins after all of its
 * fields are set.
 */
using UnityEngine;
using System.Collections;

using Boo.Lang;

public partial class GameManager : MonoBehaviour {
	
	#region Stages
	
	internal sealed partial class EmptyLevelSetup : GenericGenerator<WaitForSeconds> {
		internal sealed partial class EmptyLevelSetupEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			/// <summary>
			/// Unity calls this each time the coroutine resumes, and _state picks the step. Any
			/// value other than 1 or 2 falls through to the setup below.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					// State 1 is terminal because spawning has already been started, so further
					// calls only report the end.
					case 1:
						return false;
					case 2:
						// Reached after the wait yielded at the end of the setup. YieldDefault(1)
						// moves to the terminal state, but false is returned so the outer
						// coroutine ends here instead of yielding again.
						EmptySetupOwner.EnemySpawner.StartCoroutine_Auto(EmptySetupOwner.EnemySpawner.Spawn());
						YieldDefault(1);
						return false;
				}
				
				// Stage targets of 25 kills and 4 ammo drops are stored on the GameManager, while
				// everything after goes on the spawner.
				EmptySetupOwner.KillsNeeded = 25;
				EmptySetupOwner.AmmoDropInLevel = 4;
				// The wave settings come in four numbered sets, 01 to 04. All four sets are
				// written here in one step so Spawn never sees a mix of this stage's values and
				// stale ones.
				EmptySetupOwner.EnemySpawner.Numbers01 = new global::UnityScript.Lang.Array(new object[2]
				{
					0,
					2
				});
				
				EmptySetupOwner.EnemySpawner.Numbers02 = new global::UnityScript.Lang.Array(new object[3]
				{
					0,
					9,
					2
				});
				EmptySetupOwner.EnemySpawner.Amount01 = 3;
				EmptySetupOwner.EnemySpawner.Amount02 = 10;
				EmptySetupOwner.EnemySpawner.Amount03 = 7;
				EmptySetupOwner.EnemySpawner.Amount04 = 5;
				EmptySetupOwner.EnemySpawner.SpawnTypeWave01 = 1;
				EmptySetupOwner.EnemySpawner.SpawnTypeWave02 = 2;
				EmptySetupOwner.EnemySpawner.SpawnTypeWave03 = 1;
				EmptySetupOwner.EnemySpawner.SpawnTypeWave04 = 2;
				EmptySetupOwner.EnemySpawner.EnemyIndex01 = 2;
				EmptySetupOwner.EnemySpawner.EnemyIndex02 = 1;
				EmptySetupOwner.EnemySpawner.EnemyIndex03 = 9;
				EmptySetupOwner.EnemySpawner.EnemyIndex04 = 1;
				EmptySetupOwner.EnemySpawner.RandomSelection01 = 1;
				EmptySetupOwner.EnemySpawner.RandomSelection02 = 2;
				EmptySetupOwner.EnemySpawner.RandomSelection03 = 2;
				EmptySetupOwner.EnemySpawner.RandomSelection04 = 1;
				EmptySetupOwner.EnemySpawner.EnemysTypeAvailable01 = 2;
				EmptySetupOwner.EnemySpawner.EnemysTypeAvailable02 = 3;
				EmptySetupOwner.EnemySpawner.EnemysTypeAvailable03 = 2;
				EmptySetupOwner.EnemySpawner.EnemysTypeAvailable04 = 3;
				EmptySetupOwner.EnemySpawner.MaxEnemysOnScreen01 = 3;
				EmptySetupOwner.EnemySpawner.MaxEnemysOnScreen02 = 4;
				EmptySetupOwner.EnemySpawner.MaxEnemysOnScreen03 = 5;
				EmptySetupOwner.EnemySpawner.MaxEnemysOnScreen04 = 5;
				EmptySetupOwner.EnemySpawner.SpawnTime01 = 3;
				EmptySetupOwner.EnemySpawner.SpawnTime02 = 1;
				EmptySetupOwner.EnemySpawner.SpawnTime03 = 2;
				EmptySetupOwner.EnemySpawner.SpawnTime04 = 2;
				// Yield stores state 2 and the one-second wait as Current and returns true, so
				// Unity pauses before calling MoveNext again.
				return Yield(2, new WaitForSeconds(1f));
			}
		}
	}
	
	[System.Serializable]
	internal sealed class Level2Spawning : GenericGenerator<WaitForSeconds> {
		internal GameManager owner;
		public Level2Spawning(GameManager self_) => owner = self_;
		/// <summary>
		/// Each enumeration gets a new enumerator that starts again at the setup step.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new Level2Enumerator(owner);
		[System.Serializable]
		internal sealed class Level2Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
			internal GameManager owner;
			public Level2Enumerator(GameManager self_) => owner = self_;
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						owner.EnemySpawner.StartCoroutine_Auto(owner.EnemySpawner.Spawn());
						YieldDefault(1);
						return false;
				}
				
				// Same three-step flow as the empty stage, but with a 60-kill target, larger waves
				// and a two-second lead-in.
				owner.KillsNeeded = 60;
				owner.AmmoDropInLevel = 4;					
				owner.EnemySpawner.Numbers01 = new global::UnityScript.Lang.Array(new object[5]
				{
					2,
					4,
					6,
					7,
					9
				});
				
				owner.EnemySpawner.Numbers02 = new global::UnityScript.Lang.Array(new object[5]
				{
					3,
					4,
					5,
					10,
					11
				});
				owner.EnemySpawner.Amount01 = 10;
				owner.EnemySpawner.Amount02 = 20;
				owner.EnemySpawner.Amount03 = 20;
				owner.EnemySpawner.Amount04 = 10;
				owner.EnemySpawner.SpawnTypeWave01 = 2;
				owner.EnemySpawner.SpawnTypeWave02 = 1;
				owner.EnemySpawner.SpawnTypeWave03 = 2;
				owner.EnemySpawner.SpawnTypeWave04 = 1;
				owner.EnemySpawner.EnemyIndex01 = 5;
				owner.EnemySpawner.EnemyIndex02 = 11;
				owner.EnemySpawner.EnemyIndex03 = 11;
				owner.EnemySpawner.EnemyIndex04 = 6;
				owner.EnemySpawner.RandomSelection01 = 1;
				owner.EnemySpawner.RandomSelection02 = 2;
				owner.EnemySpawner.RandomSelection03 = 2;
				owner.EnemySpawner.RandomSelection04 = 1;
				owner.EnemySpawner.EnemysTypeAvailable01 = 2;
				owner.EnemySpawner.EnemysTypeAvailable02 = 3;
				owner.EnemySpawner.EnemysTypeAvailable03 = 2;
				owner.EnemySpawner.EnemysTypeAvailable04 = 6;
				owner.EnemySpawner.MaxEnemysOnScreen01 = 9;
				owner.EnemySpawner.MaxEnemysOnScreen02 = 8;
				owner.EnemySpawner.MaxEnemysOnScreen03 = 8;
				owner.EnemySpawner.MaxEnemysOnScreen04 = 9;
				owner.EnemySpawner.SpawnTime01 = 2;
				owner.EnemySpawner.SpawnTime02 = 2;
				owner.EnemySpawner.SpawnTime03 = 1;
				owner.EnemySpawner.SpawnTime04 = 1;
				// The longer wait gives two seconds between configuring the spawner and starting
				// Spawn.
				return Yield(2, new WaitForSeconds(2f));
			}
		}
	}
	#endregion
}
