using UnityEngine;
using System;
using System.Collections;

public partial class GameManager:MonoBehaviour
{
	/// <summary>
	/// Called repeatedly during play to refresh the counters. The finishing branch runs once per
	/// level, because it sets LevelComplete before its first yield and is guarded by it.
	/// </summary>
	public virtual IEnumerator LevelCompleted()
	{
		// KillsLeft is floored at 0, so extra kills never show a negative count.
		this.KillsLeft = this.KillsNeeded - this.kills;
		if (this.KillsLeft <= 0)
		{
			this.KillsLeft = (int)0;
		}
		// Ammo is refilled to 50 only when it has run out and a drop has been flagged. The flag is
		// then cleared so the refill happens once per drop.
		if (this.AmmoCount <= 0 && this.AmmoDroped)
		{
			this.AmmoCount = (int)50;
			this.AmmoDroped = (bool)false;
		}
		// Trash is respawned only in Street or Lobby scenes, once TrashCount reaches zero, and
		// never after the level is complete. Lobby takes precedence when both flags are set.
		if (((bool)this.Street || (bool)this.Lobby) && this.TrashCount <= 0 && !(bool)this.LevelComplete)
		{
			if ((bool)this.Street && !(bool)this.Lobby)
			{
				GameManager.TrashSpawner = (StreetSet)UnityEngine.Object.FindObjectOfType(typeof(StreetSet));
			}
			if ((bool)this.Lobby)
			{
				GameManager.TrashSpawnerLobby = (LobbySet)UnityEngine.Object.FindObjectOfType(typeof(LobbySet));
			}
			this.TrashCount = (int)this.CountToTrash;
			// The counter is reset even when no spawn happens because TrashShoterLive is set.
			if (!(bool)this.TrashShoterLive)
			{
				if ((bool)this.Street && !(bool)this.Lobby)
				{
					GameManager.TrashSpawner.SpawnTrash();
				}
				if ((bool)this.Lobby)
				{
					GameManager.TrashSpawnerLobby.StartCoroutine(GameManager.TrashSpawnerLobby.SpawnTrash());
				}
			}
		}
		// Outside survival the counter shows kills remaining, and boss levels leave it untouched.
		// In survival it shows kills made, counting up.
		if (!(bool)this.SurvivalMode)
		{
			if (!(bool)this.BossMode)
			{
				this.KillsLeftText.text = "Puppets  : " + this.KillsLeft;
				this.KillsLeftTextShadow.text = "Puppets  : " + this.KillsLeft;
			}
		}
		else if ((bool)this.SurvivalMode && !(bool)this.BossMode)
		{
			this.KillsLeftText.text = "Puppets  : " + this.kills;
			this.KillsLeftTextShadow.text = "Puppets  : " + this.kills;
		}
		// This fires on every call once one kill or fewer remains, not only on the first such
		// call. For example, with KillsNeeded 10 it fires at 9 kills and again at 10.
		if (this.kills >= this.KillsNeeded - 1 && !(bool)this.LevelComplete && !(bool)this.SurvivalMode)
		{
			GameManager.PlayerControls = (FirstPersonControl)UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl));
			GameManager.PlayerControls.FinalPuppet();
		}
		if (this.kills >= this.KillsNeeded && !(bool)this.LevelComplete && !(bool)this.SurvivalMode && !(bool)this.BossMode)
		{
			this.LevelComplete = (bool)true;
			if ((bool)this.Chapter01)
			{
				// Only Chapter01 writes the running total score.
				PlayerPrefs.SetInt("Player Score", this.Score);
			}
			PlayerPrefs.SetInt("Kills", this.kills);
			PlayerPrefs.SetInt("HeadKills", this.HeadKills);
			if (this.ShotsFired != 0)
			{
				// Integer division rounds down, so 7 hits from 9 shots gives 700 / 9 = 77. The
				// clamp covers ShotsHit exceeding ShotsFired. The ShotsFired check above keeps the
				// division from ever running on zero.
				this.AccuracyKills = (int)((int)this.ShotsHit * (int)100 / (int)this.ShotsFired);
				if (this.AccuracyKills > (int)100)
				{
					this.AccuracyKills = (int)100;
				}
				PlayerPrefs.SetInt("Accuracy", this.AccuracyKills);
			}
			else if (this.ShotsFired == 0)
			{
				PlayerPrefs.SetInt("Accuracy", (int)0);
			}
			PlayerPrefs.SetInt("LevelScore", this.LevelScore);
			// Overall totals are stored as the value loaded at level start plus this level's
			// counts, so they must be written before kills and HeadKills are zeroed below.
			PlayerPrefs.SetInt("Overall Kills", (int)this.OverallKills + (int)this.kills);
			PlayerPrefs.SetInt("Overall Head Kills", (int)this.OverallHeadKills + (int)this.HeadKills);
			GameManager.PlayerControls = (FirstPersonControl)UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl));
			GameManager.PlayerControls.StartCoroutine(GameManager.PlayerControls.LevelComplete());
			GameManager.FadeSprite = (FadeToBlackLevel)UnityEngine.Object.FindObjectOfType(typeof(FadeToBlackLevel));
			// Each WaitForSeconds uses scaled time, so any timeScale change stretches these
			// pauses.
			yield return (object)new WaitForSeconds((float)2);
			this.StartCoroutine(this.SaveMoney());
			PlayerPrefs.SetInt("MoneyLevel", (int)this.MoneyLevel);
			GameManager.GameMusic = (Music)UnityEngine.Object.FindObjectOfType(typeof(Music));
			GameManager.GameMusic.StartCoroutine(GameManager.GameMusic.MusicFade());
			GameManager.FadeSprite.StartCoroutine(GameManager.FadeSprite.FadeToBlack());
			yield return (object)new WaitForSeconds((float)2);
			// The spawner and the puppets are stopped only after the fade has had two seconds to
			// cover the screen.
			this.EnemySpawner.StopSpawn();
			this.EnemysBroadcast = (EnemysWinBroadcast)UnityEngine.Object.FindObjectOfType(typeof(EnemysWinBroadcast));
			this.EnemysBroadcast.StopAllPuppets();
			this.kills = (int)0;
			this.HeadKills = (int)0;
			this.AccuracyKills = (int)0;
			this.ShotsHit = (int)0;
			this.ShotsFired = (int)0;
			this.LevelScore = (int)0;
			this.MoneyLevel = (int)0;
			this.EnemysSpawned = (int)0;
			this.EnemysOnScreen = (int)0;
			this.KillsLeftText.text = " ";
			this.KillsLeftTextShadow.text = " ";
			this.StoreMoneytext.text = " ";
			this.StoreMoneytextShadow.text = " ";
			this.ScoreText.text = " ";
			this.ScoreTextShadow.text = " ";
			this.LevelText.text = " ";
			this.LevelTextShadow.text = " ";
			this.HideText();
			if ((bool)this.Chapter01)
			{
				this.Level = (int)((int)this.Level + 1);
				PlayerPrefs.SetInt("NewGame", (int)1);
				PlayerPrefs.SetInt("GameLevel", (int)this.Level);
				// From level 40 on, LevelAfter cycles 0,1,2,3,0. Level 40 forces it to 0. Each
				// later level reads the stored value, adds one and wraps at 4. For example, a
				// stored 3 becomes 4 and is saved as 0.
				if ((int)this.Level >= 40)
				{
					this.LevelAfter = PlayerPrefs.GetInt("LevelAfterLevel");
					this.LevelAfter = (int)((int)this.LevelAfter + 1);
					if ((int)this.Level == 40)
					{
						this.LevelAfter = (int)0;
					}
					PlayerPrefs.SetInt("LevelAfterLevel", (int)this.LevelAfter);
					if ((int)this.LevelAfter >= 4)
					{
						this.LevelAfter = (int)0;
						PlayerPrefs.SetInt("LevelAfterLevel", (int)this.LevelAfter);
					}
				}
				// From level 24 on, ImageAfter cycles through 0 to 15 in the same way, restarting
				// at 0 on level 24 itself.
				if ((int)this.Level >= 24)
				{
					this.ImageAfter = PlayerPrefs.GetInt("ImageAfterImage");
					this.ImageAfter = (int)((int)this.ImageAfter + 1);
					if ((int)this.Level == 24)
					{
						this.ImageAfter = (int)0;
					}
					PlayerPrefs.SetInt("ImageAfterImage", (int)this.ImageAfter);
					if ((int)this.ImageAfter >= 16)
					{
						this.ImageAfter = (int)0;
						PlayerPrefs.SetInt("ImageAfterImage", (int)this.ImageAfter);
					}
				}
			}
			else if ((bool)this.Chapter02)
			{
				this.Level02 = (int)((int)this.Level02 + 1);
				this.SaveChapter02();
				PlayerPrefs.SetInt("NewGameChapterTwo", (int)1);
				// Chapter02 keeps its own LevelAfter key, starting at level 25 and cycling 0 to 4.
				// It shares the ImageAfterImage key with Chapter01.
				if ((int)this.Level02 >= 25)
				{
					this.LevelAfter = PlayerPrefs.GetInt("LevelAfterLevelChapterTwo");
					this.LevelAfter = (int)((int)this.LevelAfter + 1);
					if ((int)this.Level02 == 25)
					{
						this.LevelAfter = (int)0;
					}
					PlayerPrefs.SetInt("LevelAfterLevelChapterTwo", (int)this.LevelAfter);
					if ((int)this.LevelAfter >= 5)
					{
						this.LevelAfter = (int)0;
						PlayerPrefs.SetInt("LevelAfterLevelChapterTwo", (int)this.LevelAfter);
					}
				}
				if ((int)this.Level02 >= 24)
				{
					this.ImageAfter = PlayerPrefs.GetInt("ImageAfterImage");
					this.ImageAfter = (int)((int)this.ImageAfter + 1);
					if ((int)this.Level02 == 24)
					{
						this.ImageAfter = (int)0;
					}
					PlayerPrefs.SetInt("ImageAfterImage", (int)this.ImageAfter);
					if ((int)this.ImageAfter >= 16)
					{
						this.ImageAfter = (int)0;
						PlayerPrefs.SetInt("ImageAfterImage", (int)this.ImageAfter);
					}
				}
			}
			this.StageNight = (bool)false;
			this.Street = (bool)false;
			this.StreetNight = (bool)false;
			this.Lobby = (bool)false;
			this.Corridor = (bool)false;
			int WeaponChoice3 = PlayerPrefs.GetInt("weapon3");
			// A stored weapon3 of -1 skips the perk reduction. Otherwise the level load waits
			// until the reduction coroutine finishes.
			if (WeaponChoice3 != (int)-1)
			{
				yield return (object)this.StartCoroutine(this.ReduceOnePerkAmount(WeaponChoice3));
			}
			yield return (object)new WaitForSeconds((float)0.5f);
			Application.LoadLevel(15);
		}
		else
		{
			yield break;
		}
	}

	/// <summary>
	/// In survival mode kills earn no money. Money is the saved total, and MoneyLevel is this
	/// level's share, which is zeroed when the level ends or the player dies.
	/// </summary>
	public virtual void singleKillScore(int amount)
	{
		if (!(bool)this.SurvivalMode)
		{
			this.Money = (int)((int)this.Money + amount);
			this.MoneyLevel = (int)((int)this.MoneyLevel + amount);
			this.StoreMoneytext.text = this.Money + "$";
			this.StoreMoneytextShadow.text = this.Money + "$";
		}
	}

	/// <summary>
	/// A headshot adds a flat 25 to both money totals, on top of any per-kill amount.
	/// </summary>
	public virtual void HeadShotScore()
	{
		if (!(bool)this.SurvivalMode)
		{
			this.Money = (int)((int)this.Money + 25);
			this.MoneyLevel = (int)((int)this.MoneyLevel + 25);
			this.StoreMoneytext.text = this.Money + "$";
			this.StoreMoneytextShadow.text = this.Money + "$";
		}
	}

	/// <summary>
	/// Body hit is 35 points, head hit 45 and boss 1000. Each is added to both the level score and
	/// the running score, and none is added in survival mode.
	/// </summary>
	public virtual void ScoreBody()
	{
		if (!(bool)this.SurvivalMode)
		{
			this.LevelScore = (int)((int)this.LevelScore + 35);
			this.Score = (int)((int)this.Score + 35);
			this.ScoreText.text = "Score : " + this.Score;
			this.ScoreTextShadow.text = "Score : " + this.Score;
		}
	}

	public virtual void ScoreHead()
	{
		if (!(bool)this.SurvivalMode)
		{
			this.LevelScore = (int)((int)this.LevelScore + 45);
			this.Score = (int)((int)this.Score + 45);
			this.ScoreText.text = "Score : " + this.Score;
			this.ScoreTextShadow.text = "Score : " + this.Score;
		}
	}

	public virtual void ScoreBoss()
	{
		if (!(bool)this.SurvivalMode)
		{
			this.LevelScore = (int)((int)this.LevelScore + 1000);
			this.Score = (int)((int)this.Score + 1000);
			this.ScoreText.text = "Score : " + this.Score;
			this.ScoreTextShadow.text = "Score : " + this.Score;
		}
	}

	/// <summary>
	/// Does nothing once the level is complete, so a death during the end-of-level fade cannot also
	/// trigger game over.
	/// </summary>
	public virtual IEnumerator Die()
	{
		if (!(bool)this.LevelComplete)
		{
			GameManager.moveTouchPadTexture = (GuiTextureAlpha)UnityEngine.Object.FindObjectOfType(typeof(GuiTextureAlpha));
			GameManager.moveTouchPad = (Joystick)UnityEngine.Object.FindObjectOfType(typeof(Joystick));
			GameManager.joystick = (JoystickR)UnityEngine.Object.FindObjectOfType(typeof(JoystickR));
			GameManager.PlayerControls = (FirstPersonControl)UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl));
			GameManager.GameOverMenu = (GameOverActive)UnityEngine.Object.FindObjectOfType(typeof(GameOverActive));
			GameManager.GameOverSurvival = (GameOverSurvivalActive)UnityEngine.Object.FindObjectOfType(typeof(GameOverSurvivalActive));
			// Slow motion at 0.4 makes a 2-second wait take 5 real seconds. Only the survival
			// branch sets timeScale back to 1 here.
			Time.timeScale = (float)0.4f;
			GameManager.moveTouchPadTexture.Opacity();
			GameManager.moveTouchPad.enabled = (bool)false;
			GameManager.joystick.enabled = (bool)false;
			GameManager.PlayerControls.enabled = (bool)false;
			if (!(bool)this.SurvivalMode)
			{
				this.StartCoroutine(this.SaveMoney());
				// Dying with zero kills triggers the achievement check.
				if (this.kills == 0)
				{
					this.Achivment();
				}
				this.EnemysSpawned = (int)0;
				this.EnemysOnScreen = (int)0;
				this.kills = (int)0;
				this.HeadKills = (int)0;
				this.AccuracyKills = (int)0;
				this.MoneyLevel = (int)0;
				this.StageNight = (bool)false;
				this.Street = (bool)false;
				this.StreetNight = (bool)false;
				this.Lobby = (bool)false;
				this.Corridor = (bool)false;
				// In boss mode a death does not use up the weapon3 perk.
				if (!(bool)this.BossMode)
				{
					int WeaponChoice3 = PlayerPrefs.GetInt("weapon3");
					if (WeaponChoice3 != (int)-1)
					{
						yield return (object)this.StartCoroutine(this.ReduceOnePerkAmount(WeaponChoice3));
					}
				}
				yield return (object)new WaitForSeconds((float)2);
				GameManager.GameOverMenu.ActivateChildren();
			}
			else if ((bool)this.SurvivalMode)
			{
				// Survival stats are saved on death because survival has no level-complete path.
				// Accuracy uses the same floor-and-clamp rule as level completion.
				PlayerPrefs.SetInt("Kills", (int)this.kills);
				PlayerPrefs.SetInt("HeadKills", (int)this.HeadKills);
				if (this.ShotsFired != 0)
				{
					this.AccuracyKills = (int)((int)this.ShotsHit * (int)100 / (int)this.ShotsFired);
					if (this.AccuracyKills > (int)100)
					{
						this.AccuracyKills = (int)100;
					}
					PlayerPrefs.SetInt("Accuracy", (int)this.AccuracyKills);
				}
				else if (this.ShotsFired == 0)
				{
					PlayerPrefs.SetInt("Accuracy", (int)0);
				}
				yield return (object)new WaitForSeconds((float)1);
				GameManager.GameOverSurvival.ActivateChildren();
				yield return (object)new WaitForSeconds((float)2);
				// Time is restored before the fade so the fade and music coroutines run at normal
				// speed.
				Time.timeScale = (float)1;
				GameManager.FadeSprite = (FadeToBlackLevel)UnityEngine.Object.FindObjectOfType(typeof(FadeToBlackLevel));
				GameManager.GameMusic = (Music)UnityEngine.Object.FindObjectOfType(typeof(Music));
				GameManager.GameMusic.StartCoroutine(GameManager.GameMusic.MusicFade());
				GameManager.FadeSprite.StartCoroutine(GameManager.FadeSprite.FadeToBlackNose());
				yield return (object)new WaitForSeconds((float)2);
				this.EnemysSpawned = (int)0;
				this.EnemysOnScreen = (int)0;
				this.kills = (int)0;
				this.HeadKills = (int)0;
				this.AccuracyKills = (int)0;
				this.MoneyLevel = (int)0;
				// Survival death writes fixed weapon1 and weapon2 choices before the scene loads.
				PlayerPrefs.SetInt("weapon1", (int)7);
				PlayerPrefs.SetInt("weapon2", (int)1);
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
	/// The key is created as -1 if missing. Any non-zero value is then set to 1, so a stored 0 is
	/// the only value left unchanged.
	/// </summary>
	public virtual void Achivment()
	{
		if (!(bool)PlayerPrefs.HasKey("Report Puppet Lover"))
		{
			PlayerPrefs.SetInt("Report Puppet Lover", (int)-1);
		}
		int Int = PlayerPrefs.GetInt("Report Puppet Lover");
		if (Int != (int)0)
		{
			PlayerPrefs.SetInt("Report Puppet Lover", (int)1);
		}
	}

	/// <summary>
	/// Resets level state for a replay. Money is saved first except in boss mode.
	/// </summary>
	public virtual void Retry()
	{
		if (!(bool)this.BossMode)
		{
			this.StartCoroutine(this.SaveMoney());
		}
		this.kills = (int)0;
		this.HeadKills = (int)0;
		this.AccuracyKills = (int)0;
		this.ShotsHit = (int)0;
		this.ShotsFired = (int)0;
		this.LevelScore = (int)0;
		this.MoneyLevel = (int)0;
		this.EnemysSpawned = (int)0;
		this.EnemysOnScreen = (int)0;
		this.StageNight = (bool)false;
		this.Street = (bool)false;
		this.StreetNight = (bool)false;
		this.Lobby = (bool)false;
		this.Corridor = (bool)false;
		this.HideText();
	}

	public virtual IEnumerator SurvivalSettings()
	{
		// Random.Range with int arguments excludes the upper bound, so CountToTrash is 10 to 14
		// here.
		this.CountToTrash = (int)UnityEngine.Random.Range(10, 15);
		yield return (object)new WaitForSeconds((float)0.1f);
		if ((bool)this.Street || (bool)this.Lobby)
		{
			this.TrashCount = (int)this.CountToTrash;
		}
		// The survival score is zeroed in prefs and read back, so it always starts at 0.
		PlayerPrefs.SetInt("Survival Score", (int)0);
		this.SurvivalScore = PlayerPrefs.GetInt("Survival Score");
		// The counter is written from kills before kills is zeroed below.
		this.KillsLeftText.text = "Puppets  : " + this.kills;
		this.KillsLeftTextShadow.text = "Puppets  : " + this.kills;
		this.StoreMoneytext.text = " ";
		this.StoreMoneytextShadow.text = " ";
		this.ScoreText.text = " ";
		this.ScoreTextShadow.text = " ";
		this.LevelText.text = " ";
		this.LevelTextShadow.text = " ";
		// The money background is hidden in survival and shown in normal levels.
		this.MoneyBK.renderer.enabled = (bool)false;
		this.kills = (int)0;
		this.HeadKills = (int)0;
		this.AccuracyKills = (int)0;
		this.ShotsHit = (int)0;
		this.ShotsFired = (int)0;
		this.LevelScore = (int)0;
		this.MoneyLevel = (int)0;
		this.LevelComplete = (bool)false;
		this.EnemySpawner = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
		if (!(bool)this.XMASLEVEL)
		{
			this.SurvivalLevel();
		}
		else if ((bool)this.XMASLEVEL)
		{
			this.SurvivalLevelXMAS();
		}
	}

	public virtual IEnumerator GameLevelSettings(int ThisLevel)
	{
		// This range gives 9 to 13, because the upper bound is exclusive.
		this.CountToTrash = (int)UnityEngine.Random.Range(9, 14);
		yield return (object)new WaitForSeconds((float)0.1f);
		if ((bool)this.Street || (bool)this.Lobby)
		{
			this.TrashCount = (int)this.CountToTrash;
		}
		// Every normal level start writes Health as 1.
		PlayerPrefs.SetInt("Health", (int)1);
		this.kills = (int)0;
		this.HeadKills = (int)0;
		this.AccuracyKills = (int)0;
		this.ShotsHit = (int)0;
		this.ShotsFired = (int)0;
		this.LevelScore = (int)0;
		this.MoneyLevel = (int)0;
		// Level, money, score and overall totals are reloaded from prefs each level. The overall
		// totals saved at completion build on these values.
		this.Level = PlayerPrefs.GetInt("GameLevel");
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
		this.MoneyBK.renderer.enabled = (bool)true;
		this.LevelComplete = (bool)false;
		this.EnemySpawner = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
		if ((int)ThisLevel == 1)
		{
			this.Level01();
		}
		if ((int)ThisLevel == 2)
		{
			this.LevelS02();
		}
		if ((int)ThisLevel == 3)
		{
			this.Level03();
		}
		if ((int)ThisLevel == 4)
		{
			this.Level04();
		}
		if ((int)ThisLevel == 5)
		{
			this.Level05();
		}
		if ((int)ThisLevel == 6)
		{
			this.Level06();
		}
		if ((int)ThisLevel == 7)
		{
			this.Level07();
		}
		if ((int)ThisLevel == 8)
		{
			this.Level08();
		}
		if ((int)ThisLevel == 9)
		{
			this.Level09();
		}
		if ((int)ThisLevel == 10)
		{
			this.Level10();
		}
		if ((int)ThisLevel == 11)
		{
			this.Level11();
		}
		if ((int)ThisLevel == 12)
		{
			this.Level12();
		}
		if ((int)ThisLevel == 13)
		{
			this.Level13();
		}
		if ((int)ThisLevel == 14)
		{
			this.Level14();
		}
		if ((int)ThisLevel == 15)
		{
			this.Level15();
		}
		if ((int)ThisLevel == 16)
		{
			this.Level16();
		}
		if ((int)ThisLevel == 17)
		{
			this.Level17();
		}
		if ((int)ThisLevel == 18)
		{
			this.Level18();
		}
		if ((int)ThisLevel == 19)
		{
			this.Level19();
		}
		if ((int)ThisLevel == 20)
		{
			this.Level20();
		}
		if ((int)ThisLevel == 21)
		{
			this.Level21();
		}
		if ((int)ThisLevel == 22)
		{
			this.Level22();
		}
		if ((int)ThisLevel == 23)
		{
			this.Level23();
		}
		if ((int)ThisLevel == 24)
		{
			this.Level24();
		}
		// Levels 25 to 29 share Level25 and levels 30 to 34 share Level30. Every fifth level from
		// 40 to 70 uses Level40. Every other level from 36 upward uses Level36. A value below 1
		// matches no branch, so KillsNeeded and the spawner keep their previous settings.
		if ((int)ThisLevel >= 25 && (int)ThisLevel <= 29)
		{
			this.Level25();
		}
		if ((int)ThisLevel >= 30 && (int)ThisLevel <= 34)
		{
			this.Level30();
		}
		if ((int)ThisLevel == 35)
		{
			this.Level35();
		}
		if ((int)ThisLevel >= 36 && (int)ThisLevel <= 39)
		{
			this.Level36();
		}
		if ((int)ThisLevel == 40 || (int)ThisLevel == 45 || (int)ThisLevel == 50 || (int)ThisLevel == 55 || 
				(int)ThisLevel == 60 || (int)ThisLevel == 65 || (int)ThisLevel == 70)
		{
			this.Level40();
		}
		if ((int)ThisLevel >= 41 && (int)ThisLevel <= 44)
		{
			this.Level36();
		}
		if ((int)ThisLevel >= 46 && (int)ThisLevel <= 49)
		{
			this.Level36();
		}
		if ((int)ThisLevel >= 51 && (int)ThisLevel <= 54 || (int)ThisLevel >= 56 && (int)ThisLevel <= 59)
		{
			this.Level36();
		}
		if ((int)ThisLevel >= 61 && (int)ThisLevel <= 64 || (int)ThisLevel >= 66 && (int)ThisLevel <= 69)
		{
			this.Level36();
		}
		if ((int)ThisLevel >= 71)
		{
			this.Level36();
		}
		// Must run after the level setup, which is what sets KillsNeeded.
		this.KillsLeft = this.KillsNeeded - this.kills;
		if (this.KillsLeft <= 0)
		{
			this.KillsLeft = (int)0;
		}
		this.KillsLeftText.text = "Puppets  : " + this.KillsLeft;
		this.KillsLeftTextShadow.text = "Puppets  : " + this.KillsLeft;
	}

	/// <summary>
	/// Each LevelNN method sets the kill goal, the per-type enemy caps and four spawn waves, and
	/// then starts the spawner. All wave fields are assigned before Spawn starts, so it reads this
	/// level's values rather than the previous level's.
	/// </summary>
	public virtual void Level01()
	{
		this.KillsNeeded = (int)10;
		this.AmmoDropInLevel = (int)0;
		this.Enemys00Max = (int)15;
		this.Enemys01Max = (int)0;
		this.Enemys02Max = (int)0;
		this.Enemys03Max = (int)0;
		this.Enemys04Max = (int)0;
		// Only Level01 sets Enemys05Max, so the other levels leave its last value in place.
		this.Enemys05Max = (int)0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1});
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1, (object)2, (object)3});
		this.EnemySpawner.Amount01 = (int)3;
		this.EnemySpawner.SpawnTypeWave01 = (int)1;
		this.EnemySpawner.EnemyIndex01 = (int)0;
		this.EnemySpawner.RandomSelection01 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable01 = (int)4;
		this.EnemySpawner.MaxEnemysOnScreen01 = (int)1;
		this.EnemySpawner.SpawnTime01 = (int)2;
		this.EnemySpawner.Amount02 = (int)7;
		this.EnemySpawner.SpawnTypeWave02 = (int)1;
		this.EnemySpawner.EnemyIndex02 = (int)0;
		this.EnemySpawner.RandomSelection02 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable02 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen02 = (int)2;
		this.EnemySpawner.SpawnTime02 = (int)4;
		// Waves 3 and 4 have an Amount of 0 here, but their other settings are still written so
		// that nothing carries over from an earlier level.
		this.EnemySpawner.Amount03 = (int)0;
		this.EnemySpawner.SpawnTypeWave03 = (int)1;
		this.EnemySpawner.EnemyIndex03 = (int)0;
		this.EnemySpawner.RandomSelection03 = (int)2;
		this.EnemySpawner.EnemysTypeAvailable03 = (int)4;
		this.EnemySpawner.MaxEnemysOnScreen03 = (int)3;
		this.EnemySpawner.SpawnTime03 = (int)3;
		this.EnemySpawner.Amount04 = (int)0;
		this.EnemySpawner.SpawnTypeWave04 = (int)1;
		this.EnemySpawner.EnemyIndex04 = (int)0;
		this.EnemySpawner.RandomSelection04 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable04 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen04 = (int)3;
		this.EnemySpawner.SpawnTime04 = (int)5;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}

	public virtual void LevelS02()
	{
		this.KillsNeeded = (int)15;
		this.AmmoDropInLevel = (int)5;
		this.Enemys00Max = (int)25;
		this.Enemys01Max = (int)0;
		this.Enemys02Max = (int)0;
		this.Enemys03Max = (int)0;
		this.Enemys04Max = (int)0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1});
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1, (object)2, (object)3});
		this.EnemySpawner.Amount01 = (int)5;
		this.EnemySpawner.SpawnTypeWave01 = (int)1;
		this.EnemySpawner.EnemyIndex01 = (int)0;
		this.EnemySpawner.RandomSelection01 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable01 = (int)4;
		this.EnemySpawner.MaxEnemysOnScreen01 = (int)2;
		this.EnemySpawner.SpawnTime01 = (int)3;
		this.EnemySpawner.Amount02 = (int)5;
		this.EnemySpawner.SpawnTypeWave02 = (int)1;
		this.EnemySpawner.EnemyIndex02 = (int)0;
		this.EnemySpawner.RandomSelection02 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable02 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen02 = (int)4;
		this.EnemySpawner.SpawnTime02 = (int)2;
		this.EnemySpawner.Amount03 = (int)5;
		this.EnemySpawner.SpawnTypeWave03 = (int)1;
		this.EnemySpawner.EnemyIndex03 = (int)0;
		this.EnemySpawner.RandomSelection03 = (int)2;
		this.EnemySpawner.EnemysTypeAvailable03 = (int)4;
		this.EnemySpawner.MaxEnemysOnScreen03 = (int)3;
		this.EnemySpawner.SpawnTime03 = (int)3;
		this.EnemySpawner.Amount04 = (int)0;
		this.EnemySpawner.SpawnTypeWave04 = (int)1;
		this.EnemySpawner.EnemyIndex04 = (int)0;
		this.EnemySpawner.RandomSelection04 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable04 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen04 = (int)3;
		this.EnemySpawner.SpawnTime04 = (int)3;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}

	public virtual void Level03()
	{
		this.KillsNeeded = (int)20;
		this.AmmoDropInLevel = (int)4;
		this.Enemys00Max = (int)25;
		this.Enemys01Max = (int)10;
		this.Enemys02Max = (int)0;
		this.Enemys03Max = (int)0;
		this.Enemys04Max = (int)0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1});
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1, (object)2, (object)3});
		this.EnemySpawner.Amount01 = (int)3;
		this.EnemySpawner.SpawnTypeWave01 = (int)1;
		this.EnemySpawner.EnemyIndex01 = (int)0;
		this.EnemySpawner.RandomSelection01 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable01 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen01 = (int)3;
		this.EnemySpawner.SpawnTime01 = (int)3;
		this.EnemySpawner.Amount02 = (int)2;
		this.EnemySpawner.SpawnTypeWave02 = (int)1;
		this.EnemySpawner.EnemyIndex02 = (int)1;
		this.EnemySpawner.RandomSelection02 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable02 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen02 = (int)4;
		this.EnemySpawner.SpawnTime02 = (int)3;
		this.EnemySpawner.Amount03 = (int)10;
		this.EnemySpawner.SpawnTypeWave03 = (int)1;
		this.EnemySpawner.EnemyIndex03 = (int)0;
		this.EnemySpawner.RandomSelection03 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable03 = (int)4;
		this.EnemySpawner.MaxEnemysOnScreen03 = (int)4;
		this.EnemySpawner.SpawnTime03 = (int)2;
		this.EnemySpawner.Amount04 = (int)5;
		this.EnemySpawner.SpawnTypeWave04 = (int)3;
		this.EnemySpawner.EnemyIndex04 = (int)1;
		this.EnemySpawner.RandomSelection04 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable04 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen04 = (int)3;
		this.EnemySpawner.SpawnTime04 = (int)4;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}

	public virtual void Level04()
	{
		this.KillsNeeded = (int)25;
		this.AmmoDropInLevel = (int)4;
		this.Enemys00Max = (int)25;
		this.Enemys01Max = (int)10;
		this.Enemys02Max = (int)0;
		this.Enemys03Max = (int)0;
		this.Enemys04Max = (int)0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1});
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1, (object)2, (object)3});
		this.EnemySpawner.Amount01 = (int)5;
		this.EnemySpawner.SpawnTypeWave01 = (int)1;
		this.EnemySpawner.EnemyIndex01 = (int)0;
		this.EnemySpawner.RandomSelection01 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable01 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen01 = (int)4;
		this.EnemySpawner.SpawnTime01 = (int)3;
		this.EnemySpawner.Amount02 = (int)10;
		this.EnemySpawner.SpawnTypeWave02 = (int)3;
		this.EnemySpawner.EnemyIndex02 = (int)1;
		this.EnemySpawner.RandomSelection02 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable02 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen02 = (int)3;
		this.EnemySpawner.SpawnTime02 = (int)2;
		this.EnemySpawner.Amount03 = (int)5;
		this.EnemySpawner.SpawnTypeWave03 = (int)1;
		this.EnemySpawner.EnemyIndex03 = (int)0;
		this.EnemySpawner.RandomSelection03 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable03 = (int)3;
		this.EnemySpawner.MaxEnemysOnScreen03 = (int)3;
		this.EnemySpawner.SpawnTime03 = (int)2;
		this.EnemySpawner.Amount04 = (int)5;
		this.EnemySpawner.SpawnTypeWave04 = (int)2;
		this.EnemySpawner.EnemyIndex04 = (int)1;
		this.EnemySpawner.RandomSelection04 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable04 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen04 = (int)4;
		this.EnemySpawner.SpawnTime04 = (int)1;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}

	public virtual void Level05()
	{
		this.KillsNeeded = (int)25;
		this.AmmoDropInLevel = (int)4;
		this.Enemys00Max = (int)25;
		this.Enemys01Max = (int)10;
		this.Enemys02Max = (int)0;
		this.Enemys03Max = (int)0;
		this.Enemys04Max = (int)0;
		this.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1});
		// Unlike the earlier levels, Numbers02 here has three entries, not four.
		this.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[]{(object)0, (object)1, (object)2});
		this.EnemySpawner.Amount01 = (int)5;
		this.EnemySpawner.SpawnTypeWave01 = (int)1;
		this.EnemySpawner.EnemyIndex01 = (int)6;
		this.EnemySpawner.RandomSelection01 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable01 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen01 = (int)2;
		this.EnemySpawner.SpawnTime01 = (int)3;
		this.EnemySpawner.Amount02 = (int)7;
		this.EnemySpawner.SpawnTypeWave02 = (int)2;
		this.EnemySpawner.EnemyIndex02 = (int)0;
		this.EnemySpawner.RandomSelection02 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable02 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen02 = (int)4;
		this.EnemySpawner.SpawnTime02 = (int)3;
		this.EnemySpawner.Amount03 = (int)3;
		this.EnemySpawner.SpawnTypeWave03 = (int)1;
		this.EnemySpawner.EnemyIndex03 = (int)6;
		this.EnemySpawner.RandomSelection03 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable03 = (int)3;
		this.EnemySpawner.MaxEnemysOnScreen03 = (int)2;
		this.EnemySpawner.SpawnTime03 = (int)3;
		this.EnemySpawner.Amount04 = (int)10;
		this.EnemySpawner.SpawnTypeWave04 = (int)3;
		this.EnemySpawner.EnemyIndex04 = (int)1;
		this.EnemySpawner.RandomSelection04 = (int)1;
		this.EnemySpawner.EnemysTypeAvailable04 = (int)2;
		this.EnemySpawner.MaxEnemysOnScreen04 = (int)5;
		this.EnemySpawner.SpawnTime04 = (int)3;
		this.EnemySpawner.StartCoroutine(this.EnemySpawner.Spawn());
	}
}
