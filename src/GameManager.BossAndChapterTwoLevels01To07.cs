/*
 * Sets up and finishes the boss stage and configures chapter-two levels, driving the HUD labels,
 * PlayerPrefs and the scene's EnemySpawn component. BossSettings and the two chapter-two settings
 * coroutines each wait briefly, reset the per-level counters, refresh the HUD from saved values
 * and look up the EnemySpawn before handing off to a level routine. That routine writes the
 * spawner's per-wave fields, then either spawns the boss waves itself or starts the spawner's
 * Spawn coroutine. BossCompleted saves the run's totals and progress, fades out, clears the HUD
 * and loads another scene. BossLevel raises the SpawnBoss flag while it places boss waves, and
 * SpawnYellow checks that flag.
 */
using System.Collections;
public partial class GameManager : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Prepares the boss stage: clears the HUD and per-level counters, reloads saved progress for
	/// whichever chapter flag is set, then starts BossLevel. If neither Chapter01 nor Chapter02 is
	/// set, the HUD stays blank and no saved values are read, but the boss level still starts.
	/// </summary>
	public virtual IEnumerator BossSettings()
	{
		// Everything after this wait runs a tenth of a second after the coroutine starts, not in
		// the caller's frame.
		yield return new UnityEngine.WaitForSeconds(0.1f);
		// Each HUD label has a shadow twin, and the two are always written with the same text. A
		// single space, not an empty string, blanks a label.
		this.LevelText.text = " ";
		this.LevelTextShadow.text = " ";
		this.KillsLeftText.text = " ";
		this.KillsLeftTextShadow.text = " ";
		this.StoreMoneytext.text = " ";
		this.StoreMoneytextShadow.text = " ";
		this.ScoreText.text = " ";
		this.ScoreTextShadow.text = " ";
		this.MoneyBK.renderer.enabled = false;
		// These per-level counters start from zero so that BossCompleted saves only what happens
		// in this stage.
		this.kills = 0;
		this.HeadKills = 0;
		this.AccuracyKills = 0;
		this.ShotsHit = 0;
		this.ShotsFired = 0;
		this.LevelScore = 0;
		this.MoneyLevel = 0;
		// Chapter one reads its level, score and overall totals straight from PlayerPrefs.
		// LoadMoney is started here without waiting for it, unlike in the chapter-two branch.
		if (this.Chapter01)
		{
			this.Level = UnityEngine.PlayerPrefs.GetInt("GameLevel");
			this.StartCoroutine(this.LoadMoney());
			this.Score = UnityEngine.PlayerPrefs.GetInt("Player Score");
			this.OverallKills = UnityEngine.PlayerPrefs.GetInt("Overall Kills");
			this.OverallHeadKills = UnityEngine.PlayerPrefs.GetInt("Overall Head Kills");
			this.StoreMoneytext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.Money.ToString(), "$");
			this.StoreMoneytextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.Money.ToString(), "$");
			this.ScoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", this.Score.ToString());
			this.ScoreTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", this.Score.ToString());
			this.LevelText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", this.Level.ToString());
			this.LevelTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", this.Level.ToString());
			this.MoneyBK.renderer.enabled = true;
		}
		else
		{
			if (this.Chapter02)
			{
				// Both loads are awaited, so the HUD text below is built from Score, Level02 and
				// Money as they stand once those coroutines finish.
				yield return this.StartCoroutine(this.LoadChapter02());
				yield return this.StartCoroutine(this.LoadMoney());
				this.OverallKills = UnityEngine.PlayerPrefs.GetInt("Overall Kills");
				this.OverallHeadKills = UnityEngine.PlayerPrefs.GetInt("Overall Head Kills");
				this.StoreMoneytext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.Money.ToString(), "$");
				this.StoreMoneytextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.Money.ToString(), "$");
				this.ScoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", this.Score.ToString());
				this.ScoreTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", this.Score.ToString());
				this.LevelText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", this.Level02.ToString());
				this.LevelTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", this.Level02.ToString());
				this.MoneyBK.renderer.enabled = true;
			}
		}
		// The spawner is looked up before BossLevel starts because BossLevel writes to it straight
		// away.
		this.LevelComplete = false;
		this.EnemySpawner = ((EnemySpawn)(UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn))));
		this.StartCoroutine(this.BossLevel());
	}
	/// <summary>
	/// Finishes a boss stage once enough bosses are killed. It saves the stage totals, plays the
	/// level-complete sequence, fades picture and music, clears the HUD, and loads a scene chosen
	/// by the mode flags. The whole sequence takes about 7.5 seconds.
	/// </summary>
	public virtual IEnumerator BossCompleted()
	{
		// LevelComplete is set to true at once, so repeated calls during the waits below fall
		// through. The sequence runs only once per stage, and only in BossMode.
		if (this.BossKills >= this.BossKillsNeeded && !this.LevelComplete && this.BossMode)
		{
			this.LevelComplete = true;
			if (this.Chapter01)
			{
				UnityEngine.PlayerPrefs.SetInt("Player Score", this.Score);
			}
			else
			{
				if (this.Chapter02)
				{
					this.SaveChapter02();
				}
			}
			// The stage totals go to fixed PlayerPrefs keys, where other code can read them for
			// the results screen.
			UnityEngine.PlayerPrefs.SetInt("Kills", this.kills);
			UnityEngine.PlayerPrefs.SetInt("HeadKills", this.HeadKills);
			if (this.ShotsFired != 0)
			{
				// Accuracy is an integer percentage. For example, 30 hits from 40 shots gives 3000
				// / 40 = 75, and 2 of 3 gives 66 because the division truncates. With more hits
				// than shots, such as 45 of 40 (112), it is capped at 100. When no shots were
				// fired, 0 is stored and the division is skipped.
				this.AccuracyKills = this.ShotsHit * 100 / this.ShotsFired;
				if (this.AccuracyKills > 100)
				{
					this.AccuracyKills = 100;
				}
				UnityEngine.PlayerPrefs.SetInt("Accuracy", this.AccuracyKills);
			}
			else
			{
				if (this.ShotsFired == 0)
				{
					UnityEngine.PlayerPrefs.SetInt("Accuracy", 0);
				}
			}
			UnityEngine.PlayerPrefs.SetInt("LevelScore", this.LevelScore);
			// This adds this stage's kills to OverallKills. BossSettings reloads OverallKills from
			// PlayerPrefs only in its chapter branches; otherwise the field keeps whatever value
			// it already held.
			UnityEngine.PlayerPrefs.SetInt("Overall Kills", (this.OverallKills + this.kills));
			UnityEngine.PlayerPrefs.SetInt("Overall Head Kills", (this.OverallHeadKills + this.HeadKills));
			// The player controller is looked up now, not cached at setup. Its LevelComplete
			// coroutine runs on the controller's own component.
			GameManager.PlayerControls = ((FirstPersonControl)(UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl))));
			GameManager.PlayerControls.StartCoroutine(GameManager.PlayerControls.LevelComplete());
			// The five-second pause lets the level-complete sequence play before money is saved
			// and the fade starts.
			yield return new UnityEngine.WaitForSeconds(5);
			// SaveMoney is started but not awaited, so it may still be running while the fade and
			// the waits below continue.
			this.StartCoroutine(this.SaveMoney());
			UnityEngine.PlayerPrefs.SetInt("MoneyLevel", this.MoneyLevel);
			GameManager.FadeSprite = ((FadeToBlackLevel)(UnityEngine.Object.FindObjectOfType(typeof(FadeToBlackLevel))));
			GameManager.GameMusic = ((Music)(UnityEngine.Object.FindObjectOfType(typeof(Music))));
			GameManager.GameMusic.StartCoroutine(GameManager.GameMusic.MusicFade());
			GameManager.FadeSprite.StartCoroutine(GameManager.FadeSprite.FadeToBlack());
			// The two seconds give the fade time to run before the HUD is cleared and the scene
			// changes.
			yield return new UnityEngine.WaitForSeconds(2);
			// The counters, including the spawn counts, are reset before the scene load so stale
			// values do not reach the next stage.
			this.kills = 0;
			this.HeadKills = 0;
			this.AccuracyKills = 0;
			this.ShotsHit = 0;
			this.ShotsFired = 0;
			this.LevelScore = 0;
			this.MoneyLevel = 0;
			this.EnemysSpawned = 0;
			this.EnemysOnScreen = 0;
			this.KillsLeftText.text = " ";
			this.KillsLeftTextShadow.text = " ";
			this.StoreMoneytext.text = " ";
			this.StoreMoneytextShadow.text = " ";
			this.ScoreText.text = " ";
			this.ScoreTextShadow.text = " ";
			this.LevelText.text = " ";
			this.LevelTextShadow.text = " ";
			// Clearing the area flags means the next scene starts with none of StageNight, Street,
			// StreetNight, Lobby or Corridor set.
			this.HideText();
			this.StageNight = false;
			this.Street = false;
			this.StreetNight = false;
			this.Lobby = false;
			this.Corridor = false;
			// Survival boss mode with no chapter flag follows this path. Any other combination
			// goes to the chapter branch or, with no chapter flag, loads nothing.
			if (this.BossMode && this.SurvivalMode && !this.Chapter01 && !this.Chapter02)
			{
				// These weapon slots are written on every win in this mode, before any scene load.
				UnityEngine.PlayerPrefs.SetInt("weapon1", 7);
				UnityEngine.PlayerPrefs.SetInt("weapon2", 1);
				if (this.BossKillsNeeded >= 4 && this.AchivmentBossHard)
				{
					// The report key holds three states. It is created at -1 if absent, and any
					// nonzero value is then turned into 1. A stored 0 stays 0, while a missing
					// key, -1 or 1 all end up as 1. This happens only when at least four bosses
					// were required and AchivmentBossHard is still true.
					if (!UnityEngine.PlayerPrefs.HasKey("Report YOUR THE BOSS"))
					{
						UnityEngine.PlayerPrefs.SetInt("Report YOUR THE BOSS", -1);
					}
					int ReportYOURTHEBOSS = UnityEngine.PlayerPrefs.GetInt("Report YOUR THE BOSS");
					if (ReportYOURTHEBOSS != 0)
					{
						UnityEngine.PlayerPrefs.SetInt("Report YOUR THE BOSS", 1);
					}
				}
				// The flag is cleared whether or not the report was written, so it has to be
				// raised again before each hard boss run.
				this.AchivmentBossHard = false;
				yield return new UnityEngine.WaitForSeconds(0.5f);
				// Scene index 11 is loaded after a short extra wait.
				UnityEngine.Application.LoadLevel(11);
			}
			else
			{
				// Chapter runs record which boss milestones were beaten. Only the listed level
				// numbers set a key; other levels go straight to the scene load.
				if (this.Chapter01 || this.Chapter02)
				{
					if (this.Chapter01)
					{
						if (this.Level == 20)
						{
							UnityEngine.PlayerPrefs.SetInt("BossChapterOneOnLevel20", 1);
						}
					}
					else
					{
						if (this.Chapter02)
						{
							// The three checks are independent, but only one can match, since
							// Level02 has a single value. Level 50 also runs the same report logic
							// as survival mode.
							if (this.Level02 == 15)
							{
								UnityEngine.PlayerPrefs.SetInt("BossChapterTwoOnLevel15", 1);
							}
							if (this.Level02 == 25)
							{
								UnityEngine.PlayerPrefs.SetInt("BossChapterTwoOnLevel25", 1);
							}
							if (this.Level02 == 50)
							{
								UnityEngine.PlayerPrefs.SetInt("BossChapterTwoOnLevel50", 1);
								if (this.BossKillsNeeded >= 4 && this.AchivmentBossHard)
								{
									if (!UnityEngine.PlayerPrefs.HasKey("Report YOUR THE BOSS"))
									{
										UnityEngine.PlayerPrefs.SetInt("Report YOUR THE BOSS", -1);
									}
									int ReportYOURTHEBOSS = UnityEngine.PlayerPrefs.GetInt("Report YOUR THE BOSS");
									if (ReportYOURTHEBOSS != 0)
									{
										UnityEngine.PlayerPrefs.SetInt("Report YOUR THE BOSS", 1);
									}
								}
							}
						}
					}
					this.AchivmentBossHard = false;
					yield return new UnityEngine.WaitForSeconds(0.5f);
					// Both chapters go on to scene index 15 after the same half-second pause.
					UnityEngine.Application.LoadLevel(15);
				}
			}
		}
	}
	/// <summary>
	/// Spawns four enemies through SpawnType01(1), one second apart, finishing three seconds after
	/// the first. SpawnBoss is checked only once, at the start, so a sequence already under way is
	/// not stopped if BossLevel raises the flag later.
	/// </summary>
	public virtual IEnumerator SpawnYellow()
	{
		if (!this.SpawnBoss)
		{
			this.EnemySpawner.SpawnType01(1);
			yield return new UnityEngine.WaitForSeconds(1);
			this.EnemySpawner.SpawnType01(1);
			yield return new UnityEngine.WaitForSeconds(1);
			this.EnemySpawner.SpawnType01(1);
			yield return new UnityEngine.WaitForSeconds(1);
			this.EnemySpawner.SpawnType01(1);
		}
	}
	/// <summary>
	/// Sets the boss stage's spawner limits, then spawns between one and four bosses on a timer
	/// that depends on BossKillsNeeded. Unlike the chapter levels, it never starts the spawner's
	/// Spawn coroutine and calls SpawnType01 directly instead.
	/// </summary>
	public virtual IEnumerator BossLevel()
	{
		this.KillsNeeded = 50;
		this.AmmoDropInLevel = 0;
		this.Enemys00Max = 15;
		this.Enemys01Max = 0;
		this.Enemys02Max = 0;
		this.Enemys03Max = 0;
		this.Enemys04Max = 0;
		this.Enemys05Max = 0;
		// Only wave one is configured here. The other per-wave fields keep whatever values they
		// already had.
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 1 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1 });
		this.EnemySpawner.Amount01 = 10;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.EnemyIndex01 = 0;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 4;
		this.EnemySpawner.MaxEnemysOnScreen01 = 1;
		this.EnemySpawner.SpawnTime01 = 3;
		// SpawnBoss stays true from here until the last spawn below, which makes SpawnYellow do
		// nothing if it is started in that window.
		this.SpawnBoss = true;
		yield return new UnityEngine.WaitForSeconds(6);
		// Timeline: the first spawn comes at 6 s. With BossKillsNeeded of 2 or 3, a second follows
		// at 11 s. With 4 or more, there are further spawns at 13 s and 15 s, four in all. With 1
		// or less, only the 6 s spawn happens.
		this.EnemySpawner.SpawnType01(0);
		if (this.BossKillsNeeded >= 2)
		{
			yield return new UnityEngine.WaitForSeconds(5);
			this.EnemySpawner.SpawnType01(2);
		}
		if (this.BossKillsNeeded >= 4)
		{
			yield return new UnityEngine.WaitForSeconds(2);
			this.EnemySpawner.SpawnType01(3);
			yield return new UnityEngine.WaitForSeconds(2);
			this.EnemySpawner.SpawnType01(4);
		}
		this.SpawnBoss = false;
	}
	/// <summary>
	/// Prepares a chapter-two level. It rolls the trash count, resets counters, reloads saved
	/// progress, fills the HUD, then passes ThisLevel to a level routine that configures the
	/// spawner. Levels 1, 2, 3, 5 and 21 use coroutines; the rest call plain methods directly.
	/// ThisLevel below 1 configures nothing, but the HUD is still filled in.
	/// </summary>
	public virtual IEnumerator GameLevelSettingsChapterTwo(int ThisLevel)
	{
		// Unity's integer Random.Range excludes its upper bound, so this gives 12 to 19, or 5 to 7
		// on a parking level.
		this.CountToTrash = UnityEngine.Random.Range(12, 20);
		if (this.ParkingLevel)
		{
			this.CountToTrash = UnityEngine.Random.Range(5, 8);
		}
		yield return new UnityEngine.WaitForSeconds(0.1f);
		// The rolled count is copied into TrashCount only on Street or Lobby, after the short
		// wait.
		if (this.Street || this.Lobby)
		{
			this.TrashCount = this.CountToTrash;
		}
		// The saved Health value is set to 1 at the start of every chapter-two level.
		UnityEngine.PlayerPrefs.SetInt("Health", 1);
		this.kills = 0;
		this.HeadKills = 0;
		this.AccuracyKills = 0;
		this.ShotsHit = 0;
		this.ShotsFired = 0;
		this.LevelScore = 0;
		this.MoneyLevel = 0;
		// These loads are awaited so that Score, Level02 and Money are in place before the HUD
		// text is built.
		yield return this.StartCoroutine(this.LoadChapter02());
		yield return this.StartCoroutine(this.LoadMoney());
		this.OverallKills = UnityEngine.PlayerPrefs.GetInt("Overall Kills");
		this.OverallHeadKills = UnityEngine.PlayerPrefs.GetInt("Overall Head Kills");
		this.StoreMoneytext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.Money.ToString(), "$");
		this.StoreMoneytextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.Money.ToString(), "$");
		this.ScoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", this.Score.ToString());
		this.ScoreTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", this.Score.ToString());
		this.LevelText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", this.Level02.ToString());
		this.LevelTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", this.Level02.ToString());
		this.MoneyBK.renderer.enabled = true;
		this.LevelComplete = false;
		// The spawner must be found before the dispatch below, because every level routine writes
		// to it.
		this.EnemySpawner = ((EnemySpawn)(UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn))));
		// A coroutine started with StartCoroutine runs up to its first yield before returning, so
		// KillsNeeded is already set when KillsLeft is worked out after the dispatch.
		if (ThisLevel == 1)
		{
			this.StartCoroutine(this.ChapterTwoLevel01());
		}
		if (ThisLevel == 2)
		{
			this.StartCoroutine(this.ChapterTwoLevel02());
		}
		if (ThisLevel == 3)
		{
			this.StartCoroutine(this.ChapterTwoLevel03());
		}
		if (ThisLevel == 4)
		{
			this.ChapterTwoLevel04();
		}
		if (ThisLevel == 5)
		{
			this.StartCoroutine(this.ChapterTwoLevel05());
		}
		if (ThisLevel == 6)
		{
			this.ChapterTwoLevel06();
		}
		if (ThisLevel == 7)
		{
			this.ChapterTwoLevel07();
		}
		if (ThisLevel == 8)
		{
			this.ChapterTwoLevel08();
		}
		if (ThisLevel == 9)
		{
			this.ChapterTwoLevel09();
		}
		if (ThisLevel == 10)
		{
			this.ChapterTwoLevel10();
		}
		if (ThisLevel == 11)
		{
			this.ChapterTwoLevel11();
		}
		if (ThisLevel == 12)
		{
			this.ChapterTwoLevel12();
		}
		if (ThisLevel == 13)
		{
			this.ChapterTwoLevel13();
		}
		if (ThisLevel == 14)
		{
			this.ChapterTwoLevel14();
		}
		if (ThisLevel == 15)
		{
			this.ChapterTwoLevel15();
		}
		if (ThisLevel == 16)
		{
			this.ChapterTwoLevel16();
		}
		if (ThisLevel == 17)
		{
			this.ChapterTwoLevel17();
		}
		if (ThisLevel == 18)
		{
			this.ChapterTwoLevel18();
		}
		if (ThisLevel == 19)
		{
			this.ChapterTwoLevel19();
		}
		if (ThisLevel == 20)
		{
			this.ChapterTwoLevel20();
		}
		if (ThisLevel == 21)
		{
			this.StartCoroutine(this.ChapterTwoLevel21());
		}
		if (ThisLevel == 22)
		{
			this.ChapterTwoLevel22();
		}
		if (ThisLevel == 23)
		{
			this.ChapterTwoLevel23();
		}
		if (ThisLevel == 24)
		{
			this.ChapterTwoLevel24();
		}
		// Higher levels share configurations: 25 to 29 use ChapterTwoLevel25, and 30 to 34 use
		// ChapterTwoLevel30.
		if (ThisLevel >= 25 && ThisLevel <= 29)
		{
			this.ChapterTwoLevel25();
		}
		if (ThisLevel >= 30 && ThisLevel <= 34)
		{
			this.ChapterTwoLevel30();
		}
		if (ThisLevel == 35)
		{
			this.ChapterTwoLevel35();
		}
		if ((ThisLevel >= 36 && ThisLevel <= 39))
		{
			this.ChapterTwoLevel36();
		}
		// Every fifth level from 40 to 70 uses ChapterTwoLevel40. The remaining levels from 36
		// upward, including 71 and beyond, use ChapterTwoLevel36. The ranges below skip these
		// multiples of five, so each level matches exactly one branch.
		if (ThisLevel == 40 || ThisLevel == 45 || ThisLevel == 50 || ThisLevel == 55 || ThisLevel == 60 || ThisLevel == 65 || ThisLevel == 70)
		{
			this.ChapterTwoLevel40();
		}
		if ((ThisLevel >= 41 && ThisLevel <= 44))
		{
			this.ChapterTwoLevel36();
		}
		if ((ThisLevel >= 46 && ThisLevel <= 49))
		{
			this.ChapterTwoLevel36();
		}
		if ((ThisLevel >= 51 && ThisLevel <= 54 || ThisLevel >= 56 && ThisLevel <= 59))
		{
			this.ChapterTwoLevel36();
		}
		if ((ThisLevel >= 61 && ThisLevel <= 64 || ThisLevel >= 66 && ThisLevel <= 69))
		{
			this.ChapterTwoLevel36();
		}
		if (ThisLevel >= 71)
		{
			this.ChapterTwoLevel36();
		}
		// With kills just reset to 0, KillsLeft equals KillsNeeded. For example, level 3 shows
		// "Puppets  : 20". A negative result is clamped to 0.
		this.KillsLeft = this.KillsNeeded - this.kills;
		if (this.KillsLeft <= 0)
		{
			this.KillsLeft = 0;
		}
		this.KillsLeftText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", this.KillsLeft.ToString());
		this.KillsLeftTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", this.KillsLeft.ToString());
	}
	/// <summary>
	/// Prepares chapter-two survival mode. It rolls the trash count the same way as the level
	/// setup, zeroes the saved survival score, leaves only the puppet counter on the HUD, resets
	/// counters and calls SurvivalLevelChapterTwo.
	/// </summary>
	public virtual IEnumerator SurvivalSettingsChapterTwo()
	{
		this.CountToTrash = UnityEngine.Random.Range(12, 20);
		if (this.ParkingLevel)
		{
			this.CountToTrash = UnityEngine.Random.Range(5, 8);
		}
		yield return new UnityEngine.WaitForSeconds(0.1f);
		if (this.Street || this.Lobby)
		{
			this.TrashCount = this.CountToTrash;
		}
		// The saved survival score is zeroed and then read back, so SurvivalScore starts at 0.
		UnityEngine.PlayerPrefs.SetInt("Survival Score", 0);
		this.SurvivalScore = UnityEngine.PlayerPrefs.GetInt("Survival Score");
		this.KillsLeftText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", this.kills.ToString());
		this.KillsLeftTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", this.kills.ToString());
		this.StoreMoneytext.text = " ";
		this.StoreMoneytextShadow.text = " ";
		this.ScoreText.text = " ";
		this.ScoreTextShadow.text = " ";
		this.LevelText.text = " ";
		this.LevelTextShadow.text = " ";
		// Money, score and level are blanked and the money background is hidden, because survival
		// mode shows only the puppet count.
		this.MoneyBK.renderer.enabled = false;
		this.kills = 0;
		this.HeadKills = 0;
		this.AccuracyKills = 0;
		this.ShotsHit = 0;
		this.ShotsFired = 0;
		this.LevelScore = 0;
		this.MoneyLevel = 0;
		this.LevelComplete = false;
		this.EnemySpawner = ((EnemySpawn)(UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn))));
		// This is a plain call, not a started coroutine, so it runs at once, after the spawner has
		// been found.
		this.SurvivalLevelChapterTwo();
	}
	/// <summary>
	/// Level 1 needs 10 kills. It configures four spawn waves through the fields ending in 01 to
	/// 04, waits two seconds, then starts the spawner.
	/// </summary>
	public virtual IEnumerator ChapterTwoLevel01()
	{
		this.KillsNeeded = 10;
		this.AmmoDropInLevel = 3;
		// Numbers01 and Numbers02 are rebuilt on each level, so arrays from an earlier level are
		// never reused.
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 1 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3 });
		// Each field group ends in 01 to 04, one suffix per wave. Every wave's Amount,
		// SpawnTypeWave, EnemyIndex, RandomSelection, EnemysTypeAvailable, MaxEnemysOnScreen and
		// SpawnTime is written, so no value carries over from the previous level.
		this.EnemySpawner.Amount01 = 3;
		this.EnemySpawner.Amount02 = 5;
		this.EnemySpawner.Amount03 = 2;
		this.EnemySpawner.Amount04 = 2;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.SpawnTypeWave02 = 1;
		this.EnemySpawner.SpawnTypeWave03 = 1;
		this.EnemySpawner.SpawnTypeWave04 = 1;
		this.EnemySpawner.EnemyIndex01 = 0;
		this.EnemySpawner.EnemyIndex02 = 0;
		this.EnemySpawner.EnemyIndex03 = 0;
		this.EnemySpawner.EnemyIndex04 = 0;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.RandomSelection03 = 1;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 4;
		this.EnemySpawner.EnemysTypeAvailable02 = 2;
		this.EnemySpawner.EnemysTypeAvailable03 = 4;
		this.EnemySpawner.EnemysTypeAvailable04 = 4;
		this.EnemySpawner.MaxEnemysOnScreen01 = 3;
		this.EnemySpawner.MaxEnemysOnScreen02 = 5;
		this.EnemySpawner.MaxEnemysOnScreen03 = 4;
		this.EnemySpawner.MaxEnemysOnScreen04 = 1;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.SpawnTime02 = 2;
		this.EnemySpawner.SpawnTime03 = 3;
		this.EnemySpawner.SpawnTime04 = 3;
		yield return new UnityEngine.WaitForSeconds(2);
		// Spawn is started on the spawner's own component, so that coroutine belongs to the
		// spawner rather than to this manager.
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}
	/// <summary>
	/// Level 2 needs 15 kills. It has the same four-wave layout, with a one-second delay before
	/// spawning starts.
	/// </summary>
	public virtual IEnumerator ChapterTwoLevel02()
	{
		this.KillsNeeded = 15;
		this.AmmoDropInLevel = 3;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 2 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 2 });
		this.EnemySpawner.Amount01 = 5;
		this.EnemySpawner.Amount02 = 3;
		this.EnemySpawner.Amount03 = 7;
		this.EnemySpawner.Amount04 = 5;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.SpawnTypeWave02 = 1;
		this.EnemySpawner.SpawnTypeWave03 = 2;
		this.EnemySpawner.SpawnTypeWave04 = 2;
		this.EnemySpawner.EnemyIndex01 = 2;
		this.EnemySpawner.EnemyIndex02 = 0;
		this.EnemySpawner.EnemyIndex03 = 2;
		this.EnemySpawner.EnemyIndex04 = 0;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.RandomSelection03 = 1;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 4;
		this.EnemySpawner.EnemysTypeAvailable02 = 4;
		this.EnemySpawner.EnemysTypeAvailable03 = 4;
		this.EnemySpawner.EnemysTypeAvailable04 = 4;
		this.EnemySpawner.MaxEnemysOnScreen01 = 4;
		this.EnemySpawner.MaxEnemysOnScreen02 = 5;
		this.EnemySpawner.MaxEnemysOnScreen03 = 5;
		this.EnemySpawner.MaxEnemysOnScreen04 = 3;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.SpawnTime02 = 2;
		this.EnemySpawner.SpawnTime03 = 2;
		this.EnemySpawner.SpawnTime04 = 3;
		yield return new UnityEngine.WaitForSeconds(1);
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}
	/// <summary>
	/// Level 3 needs 20 kills and sets 4 ammo drops. It uses a three-entry Numbers02 and starts
	/// spawning after one second.
	/// </summary>
	public virtual IEnumerator ChapterTwoLevel03()
	{
		this.KillsNeeded = 20;
		this.AmmoDropInLevel = 4;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 2 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 9, 2 });
		this.EnemySpawner.Amount01 = 5;
		this.EnemySpawner.Amount02 = 5;
		this.EnemySpawner.Amount03 = 7;
		this.EnemySpawner.Amount04 = 3;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.SpawnTypeWave02 = 2;
		this.EnemySpawner.SpawnTypeWave03 = 2;
		this.EnemySpawner.SpawnTypeWave04 = 2;
		this.EnemySpawner.EnemyIndex01 = 9;
		this.EnemySpawner.EnemyIndex02 = 6;
		this.EnemySpawner.EnemyIndex03 = 6;
		this.EnemySpawner.EnemyIndex04 = 3;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.RandomSelection03 = 2;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 2;
		this.EnemySpawner.EnemysTypeAvailable02 = 2;
		this.EnemySpawner.EnemysTypeAvailable03 = 2;
		this.EnemySpawner.EnemysTypeAvailable04 = 2;
		this.EnemySpawner.MaxEnemysOnScreen01 = 4;
		this.EnemySpawner.MaxEnemysOnScreen02 = 5;
		this.EnemySpawner.MaxEnemysOnScreen03 = 6;
		this.EnemySpawner.MaxEnemysOnScreen04 = 3;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.SpawnTime02 = 2;
		this.EnemySpawner.SpawnTime03 = 2;
		this.EnemySpawner.SpawnTime04 = 2;
		yield return new UnityEngine.WaitForSeconds(1);
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}
	/// <summary>
	/// Level 4 needs 20 kills. As a plain method, it starts the spawner in the same call, with no
	/// delay, inside GameLevelSettingsChapterTwo's step.
	/// </summary>
	public virtual void ChapterTwoLevel04()
	{
		this.KillsNeeded = 20;
		this.AmmoDropInLevel = 4;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 9, 2 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 9, 2 });
		this.EnemySpawner.Amount01 = 7;
		this.EnemySpawner.Amount02 = 3;
		this.EnemySpawner.Amount03 = 10;
		this.EnemySpawner.Amount04 = 5;
		this.EnemySpawner.SpawnTypeWave01 = 2;
		this.EnemySpawner.SpawnTypeWave02 = 1;
		this.EnemySpawner.SpawnTypeWave03 = 2;
		this.EnemySpawner.SpawnTypeWave04 = 1;
		this.EnemySpawner.EnemyIndex01 = 0;
		this.EnemySpawner.EnemyIndex02 = 0;
		this.EnemySpawner.EnemyIndex03 = 0;
		this.EnemySpawner.EnemyIndex04 = 9;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.RandomSelection03 = 2;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 2;
		this.EnemySpawner.EnemysTypeAvailable02 = 3;
		this.EnemySpawner.EnemysTypeAvailable03 = 2;
		this.EnemySpawner.EnemysTypeAvailable04 = 3;
		this.EnemySpawner.MaxEnemysOnScreen01 = 4;
		this.EnemySpawner.MaxEnemysOnScreen02 = 5;
		this.EnemySpawner.MaxEnemysOnScreen03 = 6;
		this.EnemySpawner.MaxEnemysOnScreen04 = 4;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.SpawnTime02 = 2;
		this.EnemySpawner.SpawnTime03 = 1;
		this.EnemySpawner.SpawnTime04 = 4;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}
	/// <summary>
	/// Level 5 needs 25 kills. It is a coroutine with a one-second delay before Spawn starts.
	/// </summary>
	public virtual IEnumerator ChapterTwoLevel05()
	{
		this.KillsNeeded = 25;
		this.AmmoDropInLevel = 4;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 2 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 9, 2 });
		this.EnemySpawner.Amount01 = 3;
		this.EnemySpawner.Amount02 = 10;
		this.EnemySpawner.Amount03 = 7;
		this.EnemySpawner.Amount04 = 5;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.SpawnTypeWave02 = 2;
		this.EnemySpawner.SpawnTypeWave03 = 1;
		this.EnemySpawner.SpawnTypeWave04 = 2;
		this.EnemySpawner.EnemyIndex01 = 2;
		this.EnemySpawner.EnemyIndex02 = 1;
		this.EnemySpawner.EnemyIndex03 = 9;
		this.EnemySpawner.EnemyIndex04 = 1;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.RandomSelection02 = 2;
		this.EnemySpawner.RandomSelection03 = 2;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 2;
		this.EnemySpawner.EnemysTypeAvailable02 = 3;
		this.EnemySpawner.EnemysTypeAvailable03 = 2;
		this.EnemySpawner.EnemysTypeAvailable04 = 3;
		this.EnemySpawner.MaxEnemysOnScreen01 = 3;
		this.EnemySpawner.MaxEnemysOnScreen02 = 4;
		this.EnemySpawner.MaxEnemysOnScreen03 = 5;
		this.EnemySpawner.MaxEnemysOnScreen04 = 5;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.SpawnTime02 = 1;
		this.EnemySpawner.SpawnTime03 = 2;
		this.EnemySpawner.SpawnTime04 = 2;
		yield return new UnityEngine.WaitForSeconds(1);
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}
	/// <summary>
	/// Level 6 needs 25 kills. It uses a four-entry Numbers01 and starts spawning immediately.
	/// </summary>
	public virtual void ChapterTwoLevel06()
	{
		this.KillsNeeded = 25;
		this.AmmoDropInLevel = 4;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 9, 2, 11 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2 });
		this.EnemySpawner.Amount01 = 5;
		this.EnemySpawner.Amount02 = 3;
		this.EnemySpawner.Amount03 = 12;
		this.EnemySpawner.Amount04 = 5;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.SpawnTypeWave02 = 1;
		this.EnemySpawner.SpawnTypeWave03 = 2;
		this.EnemySpawner.SpawnTypeWave04 = 1;
		this.EnemySpawner.EnemyIndex01 = 11;
		this.EnemySpawner.EnemyIndex02 = 2;
		this.EnemySpawner.EnemyIndex03 = 2;
		this.EnemySpawner.EnemyIndex04 = 11;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.RandomSelection02 = 2;
		this.EnemySpawner.RandomSelection03 = 1;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 2;
		this.EnemySpawner.EnemysTypeAvailable02 = 3;
		this.EnemySpawner.EnemysTypeAvailable03 = 2;
		this.EnemySpawner.EnemysTypeAvailable04 = 3;
		this.EnemySpawner.MaxEnemysOnScreen01 = 4;
		this.EnemySpawner.MaxEnemysOnScreen02 = 5;
		this.EnemySpawner.MaxEnemysOnScreen03 = 5;
		this.EnemySpawner.MaxEnemysOnScreen04 = 2;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.SpawnTime02 = 1;
		this.EnemySpawner.SpawnTime03 = 3;
		this.EnemySpawner.SpawnTime04 = 2;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}
	/// <summary>
	/// Level 7 needs 30 kills. Every wave uses EnemyIndex 11, and spawning starts immediately.
	/// </summary>
	public virtual void ChapterTwoLevel07()
	{
		this.KillsNeeded = 30;
		this.AmmoDropInLevel = 4;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 2, 9 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 9, 11 });
		this.EnemySpawner.Amount01 = 5;
		this.EnemySpawner.Amount02 = 15;
		this.EnemySpawner.Amount03 = 5;
		this.EnemySpawner.Amount04 = 5;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.SpawnTypeWave02 = 2;
		this.EnemySpawner.SpawnTypeWave03 = 1;
		this.EnemySpawner.SpawnTypeWave04 = 2;
		this.EnemySpawner.EnemyIndex01 = 11;
		this.EnemySpawner.EnemyIndex02 = 11;
		this.EnemySpawner.EnemyIndex03 = 11;
		this.EnemySpawner.EnemyIndex04 = 11;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.RandomSelection03 = 2;
		this.EnemySpawner.RandomSelection04 = 2;
		this.EnemySpawner.EnemysTypeAvailable01 = 5;
		this.EnemySpawner.EnemysTypeAvailable02 = 5;
		this.EnemySpawner.EnemysTypeAvailable03 = 3;
		this.EnemySpawner.EnemysTypeAvailable04 = 4;
		this.EnemySpawner.MaxEnemysOnScreen01 = 6;
		this.EnemySpawner.MaxEnemysOnScreen02 = 6;
		this.EnemySpawner.MaxEnemysOnScreen03 = 5;
		this.EnemySpawner.MaxEnemysOnScreen04 = 5;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.SpawnTime02 = 2;
		this.EnemySpawner.SpawnTime03 = 3;
		this.EnemySpawner.SpawnTime04 = 3;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}
}
