/*
 * Runs a level from setup to end for the game manager: GameLevelSettings and SurvivalSettings
 * reset counters, restore saved progress and hand a wave table to the enemy spawner, the scoring
 * methods add money and points, and LevelCompleted and Die close a run. LevelCompleted recomputes
 * everything from the current counters on each call, so it can run repeatedly. Once kills reach
 * KillsNeeded it saves stats to PlayerPrefs, fades out, advances the chapter level and loads the
 * next scene. The LevelComplete flag ties these paths together: the settings coroutines clear it,
 * completion sets it, and once it is set the completion block and Die do nothing.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class GameManager:MonoBehaviour
{
	/// <summary>
	/// Nothing before the completion block yields, so a call that does not finish the level
	/// completes within the same frame and ends at the yield break.
	/// </summary>
	public virtual IEnumerator LevelCompleted()
	{
		// Remaining kills are clamped at zero. With KillsNeeded 10 and kills 12, the difference is
		// -2 and the HUD shows 0.
		this.KillsLeft = this.KillsNeeded - this.kills;
		if (this.KillsLeft <= 0)
		{
			this.KillsLeft = 0;
		}
		// The refill happens only when ammo is exhausted and AmmoDroped is set. Clearing the flag
		// limits it to one refill per drop.
		if (this.AmmoCount <= 0 && this.AmmoDroped)
		{
			this.AmmoCount = 50;
			this.AmmoDroped = false;
		}
		// Trash respawn applies only to Street and Lobby stages. TrashCount is refilled to
		// CountToTrash, which the settings coroutines randomise. If Street and Lobby are both
		// true, only the lobby spawner is looked up and used.
		if ((Street || Lobby) && this.TrashCount <= 0 && !LevelComplete)
		{
			if (Street && !Lobby)
			{
				GameManager.TrashSpawner = (StreetSet)UnityEngine.Object.FindObjectOfType(typeof(StreetSet));
			}
			if (Lobby)
			{
				GameManager.TrashSpawnerLobby = (LobbySet)UnityEngine.Object.FindObjectOfType(typeof(LobbySet));
			}
			this.TrashCount = CountToTrash;
			// While TrashShoterLive is set, no new trash is spawned, but the counter above has
			// already been refilled.
			if (!TrashShoterLive)
			{
				if (Street && !Lobby)
				{
					GameManager.TrashSpawner.SpawnTrash();
				}
				if (Lobby)
				{
					GameManager.TrashSpawnerLobby.StartCoroutine(GameManager.TrashSpawnerLobby.SpawnTrash());
				}
			}
		}
		// Story levels show the puppets remaining, survival shows the running kill total, and boss
		// mode leaves the counter text untouched.
		if (!SurvivalMode)
		{
			if (!BossMode)
			{
				this.KillsLeftText.text = "Puppets  : " + this.KillsLeft;
				this.KillsLeftTextShadow.text = "Puppets  : " + this.KillsLeft;
			}
		}
		else if (SurvivalMode && !BossMode)
		{
			this.KillsLeftText.text = "Puppets  : " + this.kills;
			this.KillsLeftTextShadow.text = "Puppets  : " + this.kills;
		}
		// This fires one kill early. With KillsNeeded 10, FinalPuppet runs at 9 kills and again at
		// 10, because LevelComplete is only set further down. Survival mode never enters this
		// branch.
		if (this.kills >= this.KillsNeeded - 1 && !LevelComplete && !SurvivalMode)
		{
			GameManager.PlayerControls = (FirstPersonControl)UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl));
			GameManager.PlayerControls.FinalPuppet();
		}
		if (this.kills >= this.KillsNeeded && !LevelComplete && !SurvivalMode && !BossMode)
		{
			// The flag is set before the first yield. Calls that arrive during the waits below
			// therefore skip this block, and Die returns early.
			this.LevelComplete = true;
			if (Chapter01)
			{
				// Only Chapter01 persists the cumulative score.
				PlayerPrefs.SetInt("Player Score", this.Score);
			}
			PlayerPrefs.SetInt("Kills", this.kills);
			PlayerPrefs.SetInt("HeadKills", this.HeadKills);
			if (this.ShotsFired != 0)
			{
				// Accuracy is an integer percentage. For example, 7 hits from 9 shots gives 700 /
				// 9 = 77. Values over 100 are capped, and zero shots stores 0 without dividing.
				this.AccuracyKills = ShotsHit * 100 / ShotsFired;
				if (this.AccuracyKills > 100)
				{
					this.AccuracyKills = 100;
				}
				PlayerPrefs.SetInt("Accuracy", this.AccuracyKills);
			}
			else if (this.ShotsFired == 0)
			{
				PlayerPrefs.SetInt("Accuracy", 0);
			}
			PlayerPrefs.SetInt("LevelScore", this.LevelScore);
			// The lifetime totals add this level's counts to the values GameLevelSettings read
			// when the level began.
			PlayerPrefs.SetInt("Overall Kills", OverallKills + kills);
			PlayerPrefs.SetInt("Overall Head Kills", OverallHeadKills + HeadKills);
			GameManager.PlayerControls = (FirstPersonControl)UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl));
			GameManager.PlayerControls.StartCoroutine(GameManager.PlayerControls.LevelComplete());
			GameManager.FadeSprite = (FadeToBlackLevel)UnityEngine.Object.FindObjectOfType(typeof(FadeToBlackLevel));
			// The fade sprite is found before this wait. After it come the money save, the music
			// fade and the fade to black; spawning stops two seconds later.
			yield return new WaitForSeconds(2);
			// MoneyLevel holds only the money earned this level through singleKillScore and
			// HeadShotScore. It is saved here and zeroed below.
			this.StartCoroutine(this.SaveMoney());
			PlayerPrefs.SetInt("MoneyLevel", MoneyLevel);
			GameManager.GameMusic = (Music)UnityEngine.Object.FindObjectOfType(typeof(Music));
			GameManager.GameMusic.StartCoroutine(GameManager.GameMusic.MusicFade());
			GameManager.FadeSprite.StartCoroutine(GameManager.FadeSprite.FadeToBlack());
			yield return new WaitForSeconds(2);
			// EnemySpawner is the instance found by the settings coroutines, so it must still
			// exist at this point.
			this.EnemySpawner.StopSpawn();
			this.EnemysBroadcast = (EnemysWinBroadcast)UnityEngine.Object.FindObjectOfType(typeof(EnemysWinBroadcast));
			this.EnemysBroadcast.StopAllPuppets();
			// Counters and HUD text are cleared before the scene change. GameLevelSettings zeroes
			// the same counters again when the next level starts.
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
			this.HideText();
			// Chapter01 advances Level and saves it as GameLevel, which GameLevelSettings reads
			// back.
			if (Chapter01)
			{
				this.Level = Level + 1;
				PlayerPrefs.SetInt("NewGame", 1);
				PlayerPrefs.SetInt("GameLevel", Level);
				// LevelAfter cycles from 0 to 3, using the already incremented Level. A new Level
				// of 40 stores 0, levels 41 to 43 store 1 to 3, and at 44 the stored 3 becomes 4,
				// which wraps to 0.
				if (Level >= 40)
				{
					this.LevelAfter = PlayerPrefs.GetInt("LevelAfterLevel");
					this.LevelAfter = LevelAfter + 1;
					if (Level == 40)
					{
						this.LevelAfter = 0;
					}
					PlayerPrefs.SetInt("LevelAfterLevel", LevelAfter);
					if (LevelAfter >= 4)
					{
						this.LevelAfter = 0;
						PlayerPrefs.SetInt("LevelAfterLevel", LevelAfter);
					}
				}
				// ImageAfter follows the same pattern from level 24 with a period of 16. Level 24
				// stores 0, levels 25 to 39 store 1 to 15, and level 40 wraps to 0.
				if (Level >= 24)
				{
					this.ImageAfter = PlayerPrefs.GetInt("ImageAfterImage");
					this.ImageAfter = ImageAfter + 1;
					if (Level == 24)
					{
						this.ImageAfter = 0;
					}
					PlayerPrefs.SetInt("ImageAfterImage", ImageAfter);
					if (ImageAfter >= 16)
					{
						this.ImageAfter = 0;
						PlayerPrefs.SetInt("ImageAfterImage", ImageAfter);
					}
				}
			}
			else if (Chapter02)
			{
				// Chapter02 keeps its own level counter, which SaveChapter02 saves after the
				// increment. Its LevelAfter cycle starts at 25, has a period of 5 (values 0 to 4)
				// and uses a chapter-specific key.
				this.Level02 = Level02 + 1;
				this.SaveChapter02();
				PlayerPrefs.SetInt("NewGameChapterTwo", 1);
				if (Level02 >= 25)
				{
					this.LevelAfter = PlayerPrefs.GetInt("LevelAfterLevelChapterTwo");
					this.LevelAfter = LevelAfter + 1;
					if (Level02 == 25)
					{
						this.LevelAfter = 0;
					}
					PlayerPrefs.SetInt("LevelAfterLevelChapterTwo", LevelAfter);
					if (LevelAfter >= 5)
					{
						this.LevelAfter = 0;
						PlayerPrefs.SetInt("LevelAfterLevelChapterTwo", LevelAfter);
					}
				}
				// This cycle starts at Level02 24, but it reads and writes the same
				// ImageAfterImage key as Chapter01.
				if (Level02 >= 24)
				{
					this.ImageAfter = PlayerPrefs.GetInt("ImageAfterImage");
					this.ImageAfter = ImageAfter + 1;
					if (Level02 == 24)
					{
						this.ImageAfter = 0;
					}
					PlayerPrefs.SetInt("ImageAfterImage", ImageAfter);
					if (ImageAfter >= 16)
					{
						this.ImageAfter = 0;
						PlayerPrefs.SetInt("ImageAfterImage", ImageAfter);
					}
				}
			}
			// The same five stage flags are cleared by Die and Retry.
			this.StageNight = false;
			this.Street = false;
			this.StreetNight = false;
			this.Lobby = false;
			this.Corridor = false;
			// A weapon3 value of -1 skips ReduceOnePerkAmount. Any other value is passed to it,
			// and the coroutine is awaited before the scene loads.
			int WeaponChoice3 = PlayerPrefs.GetInt("weapon3");
			if (WeaponChoice3 != -1)
			{
				yield return this.StartCoroutine(this.ReduceOnePerkAmount(WeaponChoice3));
			}
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel(15);
		}
		else
		{
			yield break;
		}
	}

	/// <summary>
	/// Money and MoneyLevel grow together, so MoneyLevel holds only this level's share. Survival
	/// mode leaves both unchanged.
	/// </summary>
	public virtual void singleKillScore(int amount)
	{
		if (!SurvivalMode)
		{
			this.Money = Money + amount;
			this.MoneyLevel = MoneyLevel + amount;
			this.StoreMoneytext.text = this.Money + "$";
			this.StoreMoneytextShadow.text = this.Money + "$";
		}
	}

	/// <summary>
	/// Works like singleKillScore but adds a fixed 25.
	/// </summary>
	public virtual void HeadShotScore()
	{
		if (!SurvivalMode)
		{
			this.Money = Money + 25;
			this.MoneyLevel = MoneyLevel + 25;
			this.StoreMoneytext.text = this.Money + "$";
			this.StoreMoneytextShadow.text = this.Money + "$";
		}
	}

	/// <summary>
	/// Points go to both LevelScore, which covers this level and is zeroed on reset, and Score, the
	/// running total loaded from Player Score. Body hits give 35 here, while the next two methods
	/// give 45 for heads and 1000 for bosses.
	/// </summary>
	public virtual void ScoreBody()
	{
		if (!SurvivalMode)
		{
			this.LevelScore = LevelScore + 35;
			this.Score = Score + 35;
			this.ScoreText.text = "Score : " + this.Score;
			this.ScoreTextShadow.text = "Score : " + this.Score;
		}
	}

	public virtual void ScoreHead()
	{
		if (!SurvivalMode)
		{
			this.LevelScore = LevelScore + 45;
			this.Score = Score + 45;
			this.ScoreText.text = "Score : " + this.Score;
			this.ScoreTextShadow.text = "Score : " + this.Score;
		}
	}

	public virtual void ScoreBoss()
	{
		if (!SurvivalMode)
		{
			this.LevelScore = LevelScore + 1000;
			this.Score = Score + 1000;
			this.ScoreText.text = "Score : " + this.Score;
			this.ScoreTextShadow.text = "Score : " + this.Score;
		}
	}

	/// <summary>
	/// Once LevelComplete is set this does nothing, so a death during the completion sequence
	/// leaves that sequence alone.
	/// </summary>
	public virtual IEnumerator Die()
	{
		if (!LevelComplete)
		{
			GameManager.moveTouchPadTexture = (GuiTextureAlpha)UnityEngine.Object.FindObjectOfType(typeof(GuiTextureAlpha));
			GameManager.moveTouchPad = (Joystick)UnityEngine.Object.FindObjectOfType(typeof(Joystick));
			GameManager.joystick = (JoystickR)UnityEngine.Object.FindObjectOfType(typeof(JoystickR));
			GameManager.PlayerControls = (FirstPersonControl)UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl));
			GameManager.GameOverMenu = (GameOverActive)UnityEngine.Object.FindObjectOfType(typeof(GameOverActive));
			GameManager.GameOverSurvival = (GameOverSurvivalActive)UnityEngine.Object.FindObjectOfType(typeof(GameOverSurvivalActive));
			// Slow motion at 0.4 also stretches the WaitForSeconds calls below, because they count
			// scaled time. The 2-second wait therefore lasts 5 real seconds.
			Time.timeScale = 0.4f;
			GameManager.moveTouchPadTexture.Opacity();
			GameManager.moveTouchPad.enabled = false;
			GameManager.joystick.enabled = false;
			GameManager.PlayerControls.enabled = false;
			if (!SurvivalMode)
			{
				// Money is saved before the counters are cleared. A death with zero kills calls
				// Achivment.
				this.StartCoroutine(this.SaveMoney());
				if (this.kills == 0)
				{
					this.Achivment();
				}
				this.EnemysSpawned = 0;
				this.EnemysOnScreen = 0;
				this.kills = 0;
				this.HeadKills = 0;
				this.AccuracyKills = 0;
				this.MoneyLevel = 0;
				this.StageNight = false;
				this.Street = false;
				this.StreetNight = false;
				this.Lobby = false;
				this.Corridor = false;
				// Boss mode skips the perk charge.
				if (!BossMode)
				{
					int WeaponChoice3 = PlayerPrefs.GetInt("weapon3");
					if (WeaponChoice3 != -1)
					{
						yield return this.StartCoroutine(this.ReduceOnePerkAmount(WeaponChoice3));
					}
				}
				yield return new WaitForSeconds(2);
				// In this branch Time.timeScale stays at 0.4 after the menu is shown.
				GameManager.GameOverMenu.ActivateChildren();
			}
			else if (SurvivalMode)
			{
				// Survival saves kills, head kills and accuracy the same way LevelCompleted does,
				// but saves no money or score.
				PlayerPrefs.SetInt("Kills", kills);
				PlayerPrefs.SetInt("HeadKills", HeadKills);
				if (this.ShotsFired != 0)
				{
					this.AccuracyKills = ShotsHit * 100 / ShotsFired;
					if (this.AccuracyKills > 100)
					{
						this.AccuracyKills = 100;
					}
					PlayerPrefs.SetInt("Accuracy", AccuracyKills);
				}
				else if (this.ShotsFired == 0)
				{
					PlayerPrefs.SetInt("Accuracy", 0);
				}
				// At a time scale of 0.4, the next two waits take 2.5 and 5 real seconds. Scale is
				// restored to 1 before the fade, so the final wait lasts 2 real seconds.
				yield return new WaitForSeconds(1);
				GameManager.GameOverSurvival.ActivateChildren();
				yield return new WaitForSeconds(2);
				Time.timeScale = 1;
				GameManager.FadeSprite = (FadeToBlackLevel)UnityEngine.Object.FindObjectOfType(typeof(FadeToBlackLevel));
				GameManager.GameMusic = (Music)UnityEngine.Object.FindObjectOfType(typeof(Music));
				GameManager.GameMusic.StartCoroutine(GameManager.GameMusic.MusicFade());
				GameManager.FadeSprite.StartCoroutine(GameManager.FadeSprite.FadeToBlackNose());
				yield return new WaitForSeconds(2);
				this.EnemysSpawned = 0;
				this.EnemysOnScreen = 0;
				this.kills = 0;
				this.HeadKills = 0;
				this.AccuracyKills = 0;
				this.MoneyLevel = 0;
				// The weapon slots are rewritten to fixed values before scene 11 loads.
				PlayerPrefs.SetInt("weapon1", 7);
				PlayerPrefs.SetInt("weapon2", 1);
				this.HideText();
				Application.LoadLevel(11);
			}
		}
		else
		{
			yield break;
		}
	}

	/// <summary>
	/// A missing key is seeded with -1, and then any non-zero value is set to 1. A first call, a
	/// stored -1 or a stored 1 all end as 1, while a stored 0 is never changed.
	/// </summary>
	public virtual void Achivment()
	{
		if (!PlayerPrefs.HasKey("Report Puppet Lover"))
		{
			PlayerPrefs.SetInt("Report Puppet Lover", -1);
		}
		int ReportPuppetLover = PlayerPrefs.GetInt("Report Puppet Lover");
		if (ReportPuppetLover != 0)
		{
			PlayerPrefs.SetInt("Report Puppet Lover", 1);
		}
	}

	/// <summary>
	/// Clears the same counters and stage flags as a completed level but loads no scene. Money is
	/// saved in every mode except boss mode.
	/// </summary>
	public virtual void Retry()
	{
		if (!BossMode)
		{
			this.StartCoroutine(this.SaveMoney());
		}
		this.kills = 0;
		this.HeadKills = 0;
		this.AccuracyKills = 0;
		this.ShotsHit = 0;
		this.ShotsFired = 0;
		this.LevelScore = 0;
		this.MoneyLevel = 0;
		this.EnemysSpawned = 0;
		this.EnemysOnScreen = 0;
		this.StageNight = false;
		this.Street = false;
		this.StreetNight = false;
		this.Lobby = false;
		this.Corridor = false;
		this.HideText();
	}

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so CountToTrash is 10 to 14 here and
	/// 9 to 13 in GameLevelSettings.
	/// </summary>
	public virtual IEnumerator SurvivalSettings()
	{
		this.CountToTrash = UnityEngine.Random.Range(10, 15);
		// Street and Lobby are read only after this short wait, so flags set during it are
		// honoured.
		yield return new WaitForSeconds(0.1f);
		if (Street || Lobby)
		{
			this.TrashCount = CountToTrash;
		}
		// Survival Score is reset to 0 in PlayerPrefs and read straight back into the field.
		PlayerPrefs.SetInt("Survival Score", 0);
		this.SurvivalScore = PlayerPrefs.GetInt("Survival Score");
		this.KillsLeftText.text = "Puppets  : " + this.kills;
		this.KillsLeftTextShadow.text = "Puppets  : " + this.kills;
		this.StoreMoneytext.text = " ";
		this.StoreMoneytextShadow.text = " ";
		this.ScoreText.text = " ";
		this.ScoreTextShadow.text = " ";
		this.LevelText.text = " ";
		this.LevelTextShadow.text = " ";
		// The money HUD is hidden in survival; GameLevelSettings turns it back on.
		this.MoneyBK.renderer.enabled = false;
		this.kills = 0;
		this.HeadKills = 0;
		this.AccuracyKills = 0;
		this.ShotsHit = 0;
		this.ShotsFired = 0;
		this.LevelScore = 0;
		this.MoneyLevel = 0;
		// Clearing LevelComplete re-arms LevelCompleted and Die for the new run.
		this.LevelComplete = false;
		// The spawner is looked up before the setup call that configures it.
		this.EnemySpawner = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
		if (!XMASLEVEL)
		{
			this.SurvivalLevel();
		}
		else if (XMASLEVEL)
		{
			this.SurvivalLevelXMAS();
		}
	}

	/// <summary>
	/// Level, Score and the lifetime totals come from PlayerPrefs, so the values LevelCompleted
	/// saved before the scene change are what the next level starts with. The wave table is chosen
	/// by ThisLevel, not by the stored Level.
	/// </summary>
	public virtual IEnumerator GameLevelSettings(int ThisLevel)
	{
		this.CountToTrash = UnityEngine.Random.Range(9, 14);
		yield return new WaitForSeconds(0.1f);
		if (Street || Lobby)
		{
			this.TrashCount = CountToTrash;
		}
		PlayerPrefs.SetInt("Health", 1);
		this.kills = 0;
		this.HeadKills = 0;
		this.AccuracyKills = 0;
		this.ShotsHit = 0;
		this.ShotsFired = 0;
		this.LevelScore = 0;
		this.MoneyLevel = 0;
		this.Level = PlayerPrefs.GetInt("GameLevel");
		// The money text is written right after LoadMoney is started, so it shows whatever Money
		// holds at that moment.
		this.StartCoroutine(this.LoadMoney());
		this.Score = PlayerPrefs.GetInt("Player Score");
		this.OverallKills = PlayerPrefs.GetInt("Overall Kills");
		this.OverallHeadKills = PlayerPrefs.GetInt("Overall Head Kills");
		this.StoreMoneytext.text = this.Money + "$";
		this.StoreMoneytextShadow.text = this.Money + "$";
		this.ScoreText.text = "Score : " + this.Score;
		this.ScoreTextShadow.text = "Score : " + this.Score;
		this.LevelText.text = "Level : " + this.Level;
		this.LevelTextShadow.text = "Level : " + this.Level;
		this.MoneyBK.renderer.enabled = true;
		this.LevelComplete = false;
		this.EnemySpawner = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
		// Levels 1 to 24 each have their own table, and level 2 uses LevelS02. Levels 25 to 29
		// share Level25, 30 to 34 share Level30, and 35 uses Level35. Every fifth level from 40 to
		// 70 uses Level40. All other levels from 36 on, including 75 and above, use Level36. A
		// ThisLevel below 1 picks no table, leaving KillsNeeded and the spawner as they were.
		if (ThisLevel == 1)
		{
			this.Level01();
		}
		if (ThisLevel == 2)
		{
			this.LevelS02();
		}
		if (ThisLevel == 3)
		{
			this.Level03();
		}
		if (ThisLevel == 4)
		{
			this.Level04();
		}
		if (ThisLevel == 5)
		{
			this.Level05();
		}
		if (ThisLevel == 6)
		{
			this.Level06();
		}
		if (ThisLevel == 7)
		{
			this.Level07();
		}
		if (ThisLevel == 8)
		{
			this.Level08();
		}
		if (ThisLevel == 9)
		{
			this.Level09();
		}
		if (ThisLevel == 10)
		{
			this.Level10();
		}
		if (ThisLevel == 11)
		{
			this.Level11();
		}
		if (ThisLevel == 12)
		{
			this.Level12();
		}
		if (ThisLevel == 13)
		{
			this.Level13();
		}
		if (ThisLevel == 14)
		{
			this.Level14();
		}
		if (ThisLevel == 15)
		{
			this.Level15();
		}
		if (ThisLevel == 16)
		{
			this.Level16();
		}
		if (ThisLevel == 17)
		{
			this.Level17();
		}
		if (ThisLevel == 18)
		{
			this.Level18();
		}
		if (ThisLevel == 19)
		{
			this.Level19();
		}
		if (ThisLevel == 20)
		{
			this.Level20();
		}
		if (ThisLevel == 21)
		{
			this.Level21();
		}
		if (ThisLevel == 22)
		{
			this.Level22();
		}
		if (ThisLevel == 23)
		{
			this.Level23();
		}
		if (ThisLevel == 24)
		{
			this.Level24();
		}
		if (ThisLevel >= 25 && ThisLevel <= 29)
		{
			this.Level25();
		}
		if (ThisLevel >= 30 && ThisLevel <= 34)
		{
			this.Level30();
		}
		if (ThisLevel == 35)
		{
			this.Level35();
		}
		if (ThisLevel >= 36 && ThisLevel <= 39)
		{
			this.Level36();
		}
		if (ThisLevel == 40 || ThisLevel == 45 || ThisLevel == 50 || ThisLevel == 55 ||
				ThisLevel == 60 || ThisLevel == 65 || ThisLevel == 70)
		{
			this.Level40();
		}
		if (ThisLevel >= 41 && ThisLevel <= 44)
		{
			this.Level36();
		}
		if (ThisLevel >= 46 && ThisLevel <= 49)
		{
			this.Level36();
		}
		if (ThisLevel >= 51 && ThisLevel <= 54 || ThisLevel >= 56 && ThisLevel <= 59)
		{
			this.Level36();
		}
		if (ThisLevel >= 61 && ThisLevel <= 64 || ThisLevel >= 66 && ThisLevel <= 69)
		{
			this.Level36();
		}
		if (ThisLevel >= 71)
		{
			this.Level36();
		}
		// This runs after the table is applied, so KillsNeeded holds the new level's value. Since
		// kills is 0 here, level 3 shows "Puppets  : 20".
		this.KillsLeft = this.KillsNeeded - this.kills;
		if (this.KillsLeft <= 0)
		{
			this.KillsLeft = 0;
		}
		this.KillsLeftText.text = "Puppets  : " + this.KillsLeft;
		this.KillsLeftTextShadow.text = "Puppets  : " + this.KillsLeft;
	}

	/// <summary>
	/// Each Level method sets the kill target, the ammo drops and the per-type enemy caps. It then
	/// configures four spawner waves, each with a size, spawn type, enemy index, selection mode,
	/// type count, on-screen cap and spawn interval, and finally starts Spawn. In every table
	/// shown, the wave Amounts add up to KillsNeeded; here 3 + 7 + 0 + 0 = 10.
	/// </summary>
	public virtual void Level01()
	{
		this.KillsNeeded = 10;
		this.AmmoDropInLevel = 0;
		this.Enemys00Max = 15;
		this.Enemys01Max = 0;
		this.Enemys02Max = 0;
		this.Enemys03Max = 0;
		this.Enemys04Max = 0;
		this.Enemys05Max = 0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{ 0, 1 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{ 0, 1, 2, 3 });
		this.EnemySpawner.Amount01 = 3;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.EnemyIndex01 = 0;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 4;
		this.EnemySpawner.MaxEnemysOnScreen01 = 1;
		this.EnemySpawner.SpawnTime01 = 2;
		this.EnemySpawner.Amount02 = 7;
		this.EnemySpawner.SpawnTypeWave02 = 1;
		this.EnemySpawner.EnemyIndex02 = 0;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.EnemysTypeAvailable02 = 2;
		this.EnemySpawner.MaxEnemysOnScreen02 = 2;
		this.EnemySpawner.SpawnTime02 = 4;
		this.EnemySpawner.Amount03 = 0;
		this.EnemySpawner.SpawnTypeWave03 = 1;
		this.EnemySpawner.EnemyIndex03 = 0;
		this.EnemySpawner.RandomSelection03 = 2;
		this.EnemySpawner.EnemysTypeAvailable03 = 4;
		this.EnemySpawner.MaxEnemysOnScreen03 = 3;
		this.EnemySpawner.SpawnTime03 = 3;
		this.EnemySpawner.Amount04 = 0;
		this.EnemySpawner.SpawnTypeWave04 = 1;
		this.EnemySpawner.EnemyIndex04 = 0;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable04 = 2;
		this.EnemySpawner.MaxEnemysOnScreen04 = 3;
		this.EnemySpawner.SpawnTime04 = 5;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}

	/// <summary>
	/// The wave sizes 5 + 5 + 5 + 0 match the 15 kills needed.
	/// </summary>
	public virtual void LevelS02()
	{
		this.KillsNeeded = 15;
		this.AmmoDropInLevel = 5;
		this.Enemys00Max = 25;
		this.Enemys01Max = 0;
		this.Enemys02Max = 0;
		this.Enemys03Max = 0;
		this.Enemys04Max = 0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{ 0, 1 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{ 0, 1, 2, 3 });
		this.EnemySpawner.Amount01 = 5;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.EnemyIndex01 = 0;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 4;
		this.EnemySpawner.MaxEnemysOnScreen01 = 2;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.Amount02 = 5;
		this.EnemySpawner.SpawnTypeWave02 = 1;
		this.EnemySpawner.EnemyIndex02 = 0;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.EnemysTypeAvailable02 = 2;
		this.EnemySpawner.MaxEnemysOnScreen02 = 4;
		this.EnemySpawner.SpawnTime02 = 2;
		this.EnemySpawner.Amount03 = 5;
		this.EnemySpawner.SpawnTypeWave03 = 1;
		this.EnemySpawner.EnemyIndex03 = 0;
		this.EnemySpawner.RandomSelection03 = 2;
		this.EnemySpawner.EnemysTypeAvailable03 = 4;
		this.EnemySpawner.MaxEnemysOnScreen03 = 3;
		this.EnemySpawner.SpawnTime03 = 3;
		this.EnemySpawner.Amount04 = 0;
		this.EnemySpawner.SpawnTypeWave04 = 1;
		this.EnemySpawner.EnemyIndex04 = 0;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable04 = 2;
		this.EnemySpawner.MaxEnemysOnScreen04 = 3;
		this.EnemySpawner.SpawnTime04 = 3;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}

	/// <summary>
	/// The waves add up to 3 + 2 + 10 + 5 = 20 kills. Waves 2 and 4 use enemy index 1, and
	/// Enemys01Max rises to 10.
	/// </summary>
	public virtual void Level03()
	{
		this.KillsNeeded = 20;
		this.AmmoDropInLevel = 4;
		this.Enemys00Max = 25;
		this.Enemys01Max = 10;
		this.Enemys02Max = 0;
		this.Enemys03Max = 0;
		this.Enemys04Max = 0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{ 0, 1 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{ 0, 1, 2, 3 });
		this.EnemySpawner.Amount01 = 3;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.EnemyIndex01 = 0;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 2;
		this.EnemySpawner.MaxEnemysOnScreen01 = 3;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.Amount02 = 2;
		this.EnemySpawner.SpawnTypeWave02 = 1;
		this.EnemySpawner.EnemyIndex02 = 1;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.EnemysTypeAvailable02 = 2;
		this.EnemySpawner.MaxEnemysOnScreen02 = 4;
		this.EnemySpawner.SpawnTime02 = 3;
		this.EnemySpawner.Amount03 = 10;
		this.EnemySpawner.SpawnTypeWave03 = 1;
		this.EnemySpawner.EnemyIndex03 = 0;
		this.EnemySpawner.RandomSelection03 = 1;
		this.EnemySpawner.EnemysTypeAvailable03 = 4;
		this.EnemySpawner.MaxEnemysOnScreen03 = 4;
		this.EnemySpawner.SpawnTime03 = 2;
		this.EnemySpawner.Amount04 = 5;
		this.EnemySpawner.SpawnTypeWave04 = 3;
		this.EnemySpawner.EnemyIndex04 = 1;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable04 = 2;
		this.EnemySpawner.MaxEnemysOnScreen04 = 3;
		this.EnemySpawner.SpawnTime04 = 4;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}

	/// <summary>
	/// The waves add up to 5 + 10 + 5 + 5 = 25, matching the 25 kills needed.
	/// </summary>
	public virtual void Level04()
	{
		this.KillsNeeded = 25;
		this.AmmoDropInLevel = 4;
		this.Enemys00Max = 25;
		this.Enemys01Max = 10;
		this.Enemys02Max = 0;
		this.Enemys03Max = 0;
		this.Enemys04Max = 0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{ 0, 1 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{ 0, 1, 2, 3 });
		this.EnemySpawner.Amount01 = 5;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.EnemyIndex01 = 0;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 2;
		this.EnemySpawner.MaxEnemysOnScreen01 = 4;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.Amount02 = 10;
		this.EnemySpawner.SpawnTypeWave02 = 3;
		this.EnemySpawner.EnemyIndex02 = 1;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.EnemysTypeAvailable02 = 2;
		this.EnemySpawner.MaxEnemysOnScreen02 = 3;
		this.EnemySpawner.SpawnTime02 = 2;
		this.EnemySpawner.Amount03 = 5;
		this.EnemySpawner.SpawnTypeWave03 = 1;
		this.EnemySpawner.EnemyIndex03 = 0;
		this.EnemySpawner.RandomSelection03 = 1;
		this.EnemySpawner.EnemysTypeAvailable03 = 3;
		this.EnemySpawner.MaxEnemysOnScreen03 = 3;
		this.EnemySpawner.SpawnTime03 = 2;
		this.EnemySpawner.Amount04 = 5;
		this.EnemySpawner.SpawnTypeWave04 = 2;
		this.EnemySpawner.EnemyIndex04 = 1;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable04 = 2;
		this.EnemySpawner.MaxEnemysOnScreen04 = 4;
		this.EnemySpawner.SpawnTime04 = 1;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}

	/// <summary>
	/// The waves add up to 5 + 7 + 3 + 10 = 25. Waves 1 and 3 use enemy index 6, and Numbers02 has
	/// three entries instead of four.
	/// </summary>
	public virtual void Level05()
	{
		this.KillsNeeded = 25;
		this.AmmoDropInLevel = 4;
		this.Enemys00Max = 25;
		this.Enemys01Max = 10;
		this.Enemys02Max = 0;
		this.Enemys03Max = 0;
		this.Enemys04Max = 0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{ 0, 1 });
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{ 0, 1, 2 });
		this.EnemySpawner.Amount01 = 5;
		this.EnemySpawner.SpawnTypeWave01 = 1;
		this.EnemySpawner.EnemyIndex01 = 6;
		this.EnemySpawner.RandomSelection01 = 1;
		this.EnemySpawner.EnemysTypeAvailable01 = 2;
		this.EnemySpawner.MaxEnemysOnScreen01 = 2;
		this.EnemySpawner.SpawnTime01 = 3;
		this.EnemySpawner.Amount02 = 7;
		this.EnemySpawner.SpawnTypeWave02 = 2;
		this.EnemySpawner.EnemyIndex02 = 0;
		this.EnemySpawner.RandomSelection02 = 1;
		this.EnemySpawner.EnemysTypeAvailable02 = 2;
		this.EnemySpawner.MaxEnemysOnScreen02 = 4;
		this.EnemySpawner.SpawnTime02 = 3;
		this.EnemySpawner.Amount03 = 3;
		this.EnemySpawner.SpawnTypeWave03 = 1;
		this.EnemySpawner.EnemyIndex03 = 6;
		this.EnemySpawner.RandomSelection03 = 1;
		this.EnemySpawner.EnemysTypeAvailable03 = 3;
		this.EnemySpawner.MaxEnemysOnScreen03 = 2;
		this.EnemySpawner.SpawnTime03 = 3;
		this.EnemySpawner.Amount04 = 10;
		this.EnemySpawner.SpawnTypeWave04 = 3;
		this.EnemySpawner.EnemyIndex04 = 1;
		this.EnemySpawner.RandomSelection04 = 1;
		this.EnemySpawner.EnemysTypeAvailable04 = 2;
		this.EnemySpawner.MaxEnemysOnScreen04 = 5;
		this.EnemySpawner.SpawnTime04 = 3;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}
}
