/*
 * Runs the end-of-level results screen. Start launches WeaponCutScene, which hides every unlock
 * visual, reads the level's stats and the finished level number from PlayerPrefs, and, by chapter
 * and level, starts OpenForSale and survival-map coroutines that pop up unlock cards, some of
 * which write unlock flags back to PlayerPrefs. It then starts LevelComplete, which waits longer
 * when unlocks were queued, counts each stat up on screen, stores the score and reports
 * achievements once, and enables the continue button. Update spins the card background, lets a
 * touch jump the counters to their totals through SkipCount while no card is up, and a touch on
 * the button fades out and loads scene 4.
 */
using System;
using UnityEngine;

[Serializable]
public class WinScreen : MonoBehaviour
{
	/// <summary>
	/// Each stat comes as a pair: the plain field is the target read from PlayerPrefs, and the
	/// numbered twin is the value on screen, which LevelComplete raises toward it and SkipCount
	/// sets to it directly.
	/// </summary>
	public float PuppetsDown;

	public float PuppetsDown01;

	public PackedSprite PuppetsDownSprite01;

	public TextMesh PuppetsDownText01;

	public float HeadShots;

	public float HeadShots02;

	public PackedSprite HeadShotsSprite02;

	public TextMesh HeadShotsText02;

	public float Accuracy;

	public float Accuracy03;

	public PackedSprite AccuracySprite03;

	public TextMesh AccuracyText03;

	public float LevelScore;

	public float LevelScore04;

	public PackedSprite LevelScoreSprite04;

	public TextMesh LevelScoreText04;

	public float OverallScore;

	public float OverallScore05;

	public PackedSprite OverallScoreSprite05;

	public TextMesh OverallScoreText05;

	public float MoneyEarned;

	public float MoneyEarned06;

	public PackedSprite MoneyEarnedSprite06;

	public TextMesh MoneyEarnedText06;

	public float TotalMoney;

	public float TotalMoney07;

	public PackedSprite TotalMoneySprite07;

	public TextMesh TotalMoneyText07;

	/// <summary>
	/// Set only at the end of LevelComplete or SkipCount; until then a touch on Button does not
	/// start ButtonPress.
	/// </summary>
	public bool Continue;

	public GameObject Button;

	public PackedSprite ButtonSprite;

	public FadeController FadeSprite;

	public int TestLevel;

	public int LevelIndex;

	public GameObject WeaponUnlock;

	public PackedSprite WeaponUnlockSprite;

	public GameObject WeaponUnlock02;

	public PackedSprite WeaponUnlockSprite02;

	public GameObject WeaponUnlockBK;

	public PackedSprite TextUnlock;

	public PackedSprite TextWeaponName;

	public PackedSprite TextUnlockPerk;

	public GameObject WeaponUnlock03;

	public PackedSprite WeaponUnlockSprite03;

	public GameObject WeaponUnlock04;

	public PackedSprite WeaponUnlockSprite04;

	public PackedSprite TextWeaponName02;

	/// <summary>
	/// Delay LevelComplete adds before counting, once for a weapon unlock and once more for a
	/// survival unlock.
	/// </summary>
	public float WaitTime;

	/// <summary>
	/// True while an unlock card coroutine runs; Update ignores new touches while it is set.
	/// </summary>
	public bool Unlock;

	/// <summary>
	/// Scale of the card currently growing; each card resets it to 0 and grows until it reaches 1.
	/// </summary>
	public float ScaleSize;

	/// <summary>
	/// Background spin speed in degrees per second; with 50 a full turn takes 7.2 seconds.
	/// </summary>
	public int RotateAmount;

	private AudioSource myAudio;

	/// <summary>
	/// Read from the "MusicOn" key; -1 turns off the unlock sound in every card coroutine.
	/// </summary>
	public int Music;

	public AudioClip UnlockSound;

	public MusicWin WinMusic;

	/// <summary>
	/// Set when a weapon card is queued; the survival and chapter-two cards read it to wait until
	/// the weapon card has played, and LevelComplete reads it to extend its delay.
	/// </summary>
	public bool UnlockPlay;

	public WinAchivments Achivments;

	/// <summary>
	/// Set when a survival or boss card is queued; OpenForSale then leaves WeaponUnlockBK showing,
	/// because the following survival card uses the same background and hides it itself.
	/// </summary>
	public bool UnlockSurvivalPlay;

	/// <summary>
	/// Set for levels that show two weapon cards; OpenForSale then keeps its card up 4 seconds
	/// longer.
	/// </summary>
	public bool TwoUnlocks;

	public PackedSprite SurvivalUnlock;

	public PackedSprite SurvivalTextUnlock;

	public GameObject SurvivalTextMapNameGO;

	public PackedSprite SurvivalTextMapName;

	public PackedSprite SurvivalTextMapNameNight;

	/// <summary>
	/// Submited and AchivmentsSubmited let the score store and the achievement report run once even
	/// though both LevelComplete and SkipCount reach those steps.
	/// </summary>
	public bool Submited;

	public bool AchivmentsSubmited;

	public PackedSprite SurvivalUnlock02;

	public PackedSprite SurvivalTextMapName02;

	public PackedSprite SurvivalTextMapNameNight02;

	public PackedSprite BossTextUnlock;

	/// <summary>
	/// -1, 0 and 1 are the only values LevelComplete and SubmitOpenFeint act on; any other value
	/// leaves the difficulty label unchanged and stores no score.
	/// </summary>
	public int Difficulty;

	public TextMesh LevelText;

	private GameManager manager;

	/// <summary>
	/// Filled only for chapter two, with the same key as LevelIndex; the chapter-two branches test
	/// this field.
	/// </summary>
	public int LevelIndexChapterTwo;

	public PackedSprite ChapterTwoUnlock;

	public WinScreen()
	{
		RotateAmount = 50;
	}

	public virtual void Awake()
	{
		// Music is read here, before Start, so every card coroutine sees the setting from its
		// first frame.
		myAudio = audio;
		Music = PlayerPrefs.GetInt("MusicOn");
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		return;
	}

	public virtual void Start()
	{
		// Fetched again in Start before WeaponCutScene dereferences it in its first line.
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		StartCoroutine_Auto(WeaponCutScene());
		return;
	}

	public virtual System.Collections.IEnumerator WeaponCutScene()
	{
		manager.HideText();
		// The chapter flags pick the difficulty key; if neither is set, Difficulty keeps its
		// previous value.
		if (manager.Chapter01)
		{
			Difficulty = PlayerPrefs.GetInt("Difficult");
		}
		else if (manager.Chapter02)
		{
			Difficulty = PlayerPrefs.GetInt("DifficultChapterTwo");
		}
		WeaponUnlock.renderer.enabled = false;
		WeaponUnlockBK.renderer.enabled = false;
		WeaponUnlock02.renderer.enabled = false;
		TextUnlock.renderer.enabled = false;
		TextUnlockPerk.renderer.enabled = false;
		TextWeaponName.renderer.enabled = false;
		WeaponUnlock03.renderer.enabled = false;
		WeaponUnlock04.renderer.enabled = false;
		TextWeaponName02.renderer.enabled = false;
		SurvivalUnlock.renderer.enabled = false;
		SurvivalTextUnlock.renderer.enabled = false;
		SurvivalTextMapName.renderer.enabled = false;
		SurvivalTextMapNameNight.renderer.enabled = false;
		SurvivalUnlock02.renderer.enabled = false;
		SurvivalTextMapName02.renderer.enabled = false;
		SurvivalTextMapNameNight02.renderer.enabled = false;
		BossTextUnlock.renderer.enabled = false;
		UnlockPlay = false;
		UnlockSurvivalPlay = false;
		// All unlock visuals are hidden above before the first pause, so nothing shows until a
		// card enables its own parts. Unlock holds off a skip until the results are read below.
		Unlock = true;
		// The 0.4 second pause happens with Unlock still true, so a touch in that window cannot
		// skip.
		yield return new WaitForSeconds(0.4f);
		ButtonSprite.PlayAnim(0);
		Continue = false;
		Unlock = false;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a stat never saved counts up to 0 and
		// its loop in LevelComplete does not run.
		PuppetsDown = PlayerPrefs.GetInt("Overall Kills");
		PuppetsDown01 = 0;
		HeadShots = PlayerPrefs.GetInt("HeadKills");
		HeadShots02 = 0;
		Accuracy = PlayerPrefs.GetInt("Accuracy");
		Accuracy03 = 0;
		LevelScore = PlayerPrefs.GetInt("LevelScore");
		LevelScore04 = 0;
		// Two separate ifs rather than else-if, so if both chapter flags are set the chapter-two
		// score is the one kept.
		if (manager.Chapter01)
		{
			OverallScore = PlayerPrefs.GetInt("Player Score");
		}
		if (manager.Chapter02)
		{
			OverallScore = PlayerPrefs.GetInt("Player ScoreChapterTwo");
		}
		OverallScore05 = 0;
		MoneyEarned = PlayerPrefs.GetInt("MoneyLevel");
		MoneyEarned06 = 0;
		TotalMoney = PlayerPrefs.GetInt("Player Money");
		TotalMoney07 = 0;
		if (manager.Chapter01)
		{
			LevelIndex = PlayerPrefs.GetInt("GameLevel");
		}
		else if (manager.Chapter02)
		{
			LevelIndex = PlayerPrefs.GetInt("GameLevelChapterTwo");
			LevelIndexChapterTwo = PlayerPrefs.GetInt("GameLevelChapterTwo");
		}
		// Each level number maps to fixed card indices; levels not listed queue nothing and
		// LevelComplete starts after only the final 0.2 second wait.
		if (manager.Chapter01)
		{
			if (LevelIndex == 2)
			{
				// Level 2 shows two weapon cards. The first writes three unlock keys and sets
				// TwoUnlocks; after 4 seconds the second OpenForSale starts, and its opening
				// HideOpenForSale call clears the first card's parts before showing its own.
				StartCoroutine_Auto(OpenForSale(1));
				PlayerPrefs.SetInt("WeaponUnlocked1", 1);
				PlayerPrefs.SetInt("PlayerWeaponBought1", 1);
				PlayerPrefs.SetInt("weapon2", 1);
				UnlockPlay = true;
				TwoUnlocks = true;
				if (UnlockPlay)
				{
					yield return new WaitForSeconds(4);
				}
				StartCoroutine_Auto(OpenForSale(29));
				// Starts together with the second weapon card; since UnlockPlay is set,
				// SurvivalUnlockMap first waits 5.5 seconds.
				StartCoroutine_Auto(SurvivalUnlockMap(0));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndex == 3)
			{
				StartCoroutine_Auto(OpenForSale(8));
				UnlockPlay = true;
			}
			if (LevelIndex == 4)
			{
				StartCoroutine_Auto(OpenForSale(14));
				UnlockPlay = true;
			}
			if (LevelIndex == 5)
			{
				StartCoroutine_Auto(OpenForSale(13));
				UnlockPlay = true;
				StartCoroutine_Auto(SurvivalUnlockMap(1));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndex == 6)
			{
				StartCoroutine_Auto(OpenForSale(31));
				UnlockPlay = true;
			}
			if (LevelIndex == 7)
			{
				StartCoroutine_Auto(OpenForSale(2));
				UnlockPlay = true;
			}
			if (LevelIndex == 9)
			{
				StartCoroutine_Auto(OpenForSale(9));
				UnlockPlay = true;
			}
			// The survival card for level 10 is skipped on a boss run.
			if (LevelIndex == 10 && !manager.BossMode)
			{
				StartCoroutine_Auto(SurvivalUnlockMap(2));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndex == 11)
			{
				StartCoroutine_Auto(OpenForSale(3));
				UnlockPlay = true;
				TwoUnlocks = true;
				if (UnlockPlay)
				{
					yield return new WaitForSeconds(4);
				}
				StartCoroutine_Auto(OpenForSale(30));
			}
			if (LevelIndex == 13)
			{
				StartCoroutine_Auto(OpenForSale(0));
				UnlockPlay = true;
			}
			if (LevelIndex == 15)
			{
				StartCoroutine_Auto(OpenForSale(10));
				UnlockPlay = true;
				StartCoroutine_Auto(SurvivalUnlockMap(3));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndex == 16)
			{
				StartCoroutine_Auto(OpenForSale(27));
				UnlockPlay = true;
			}
			if (LevelIndex == 17)
			{
				StartCoroutine_Auto(OpenForSale(15));
				UnlockPlay = true;
			}
			if (LevelIndex == 19)
			{
				StartCoroutine_Auto(OpenForSale(11));
				UnlockPlay = true;
			}
			// The non-boss branch is tested before the boss branch; the boss branch then clears
			// manager.BossMode, so only one of them runs. Swapping the two blocks would let both
			// run on a boss run.
			if (LevelIndex == 20 && !manager.BossMode)
			{
				StartCoroutine_Auto(OpenForSale(28));
				UnlockPlay = true;
				StartCoroutine_Auto(SurvivalUnlockMap02(4));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndex == 20 && manager.BossMode)
			{
				StartCoroutine_Auto(SurvivalUnlockMap03(6));
				UnlockSurvivalPlay = true;
				manager.BossMode = false;
				// Records the boss win in PlayerPrefs under its own key; the other chapter-two
				// boss branches below do the same with their own keys.
				PlayerPrefs.SetInt("BossChapterOneOnLevel20", 1);
			}
			if (LevelIndex == 21)
			{
				StartCoroutine_Auto(OpenForSale(4));
				UnlockPlay = true;
			}
			if (LevelIndex == 23)
			{
				StartCoroutine_Auto(OpenForSale(16));
				UnlockPlay = true;
			}
			if (LevelIndex == 26)
			{
				StartCoroutine_Auto(OpenForSale(12));
				UnlockPlay = true;
			}
			if (LevelIndex == 29)
			{
				StartCoroutine_Auto(OpenForSale(6));
				UnlockPlay = true;
			}
			if (LevelIndex == 30)
			{
				StartCoroutine_Auto(SurvivalUnlockMap(4));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndex == 34)
			{
				StartCoroutine_Auto(OpenForSale(5));
				UnlockPlay = true;
			}
		}
		else if (manager.Chapter02)
		{
			// Chapter two tests LevelIndexChapterTwo and uses SurvivalUnlockMap02 for most
			// survival cards; level 30 still uses the chapter-one SurvivalUnlockMap.
			if (LevelIndexChapterTwo == 2)
			{
				StartCoroutine_Auto(OpenForSale(23));
				TwoUnlocks = true;
				UnlockPlay = true;
				// UnlockPlay was set on the line above, so this 4 second wait always runs before
				// the second card.
				if (UnlockPlay)
				{
					yield return new WaitForSeconds(4);
				}
				StartCoroutine_Auto(OpenForSale(29));
				StartCoroutine_Auto(SurvivalUnlockMap02(0));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndexChapterTwo == 3)
			{
				StartCoroutine_Auto(OpenForSale(14));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 4)
			{
				StartCoroutine_Auto(OpenForSale(24));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 5)
			{
				StartCoroutine_Auto(OpenForSale(2));
				UnlockPlay = true;
				StartCoroutine_Auto(SurvivalUnlockMap02(1));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndexChapterTwo == 6)
			{
				StartCoroutine_Auto(OpenForSale(13));
				TwoUnlocks = true;
				UnlockPlay = true;
				if (UnlockPlay)
				{
					yield return new WaitForSeconds(4);
				}
				StartCoroutine_Auto(OpenForSale(31));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 7)
			{
				StartCoroutine_Auto(OpenForSale(21));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 8)
			{
				StartCoroutine_Auto(OpenForSale(9));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 9)
			{
				StartCoroutine_Auto(OpenForSale(20));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 10)
			{
				StartCoroutine_Auto(OpenForSale(26));
				UnlockPlay = true;
				StartCoroutine_Auto(SurvivalUnlockMap02(2));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndexChapterTwo == 11)
			{
				StartCoroutine_Auto(OpenForSale(3));
				TwoUnlocks = true;
				UnlockPlay = true;
				if (UnlockPlay)
				{
					yield return new WaitForSeconds(4);
				}
				StartCoroutine_Auto(OpenForSale(30));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 12)
			{
				StartCoroutine_Auto(OpenForSale(10));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 13)
			{
				StartCoroutine_Auto(OpenForSale(17));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 14)
			{
				StartCoroutine_Auto(OpenForSale(11));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 15 && !manager.BossMode)
			{
				StartCoroutine_Auto(OpenForSale(0));
				UnlockPlay = true;
				StartCoroutine_Auto(SurvivalUnlockMap02(3));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndexChapterTwo == 15 && manager.BossMode)
			{
				StartCoroutine_Auto(SurvivalUnlockMap03(6));
				UnlockSurvivalPlay = true;
				manager.BossMode = false;
				PlayerPrefs.SetInt("BossChapterTwoOnLevel15", 1);
			}
			if (LevelIndexChapterTwo == 16)
			{
				StartCoroutine_Auto(OpenForSale(27));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 17)
			{
				StartCoroutine_Auto(OpenForSale(22));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 18)
			{
				StartCoroutine_Auto(OpenForSale(25));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 19)
			{
				StartCoroutine_Auto(OpenForSale(15));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 20)
			{
				StartCoroutine_Auto(OpenForSale(28));
				UnlockPlay = true;
				StartCoroutine_Auto(SurvivalUnlockMap02(8));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndexChapterTwo == 22)
			{
				StartCoroutine_Auto(OpenForSale(4));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 24)
			{
				StartCoroutine_Auto(OpenForSale(16));
				UnlockPlay = true;
			}
			// Level 25 has only a boss branch, so a non-boss finish of that level queues nothing.
			if (LevelIndexChapterTwo == 25 && manager.BossMode)
			{
				StartCoroutine_Auto(SurvivalUnlockMap03(5));
				UnlockSurvivalPlay = true;
				manager.BossMode = false;
				PlayerPrefs.SetInt("BossChapterTwoOnLevel25", 1);
			}
			if (LevelIndexChapterTwo == 26)
			{
				StartCoroutine_Auto(OpenForSale(18));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 28)
			{
				StartCoroutine_Auto(OpenForSale(12));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 29)
			{
				StartCoroutine_Auto(OpenForSale(6));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 30)
			{
				StartCoroutine_Auto(SurvivalUnlockMap(4));
				UnlockSurvivalPlay = true;
			}
			if (LevelIndexChapterTwo == 32)
			{
				StartCoroutine_Auto(OpenForSale(19));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 34)
			{
				StartCoroutine_Auto(OpenForSale(5));
				UnlockPlay = true;
			}
			if (LevelIndexChapterTwo == 50 && manager.BossMode)
			{
				StartCoroutine_Auto(SurvivalUnlockMap03(7));
				UnlockSurvivalPlay = true;
				manager.BossMode = false;
				PlayerPrefs.SetInt("BossChapterTwoOnLevel50", 1);
			}
		}
		// LevelComplete is started only after every wait in this method, so for two-card levels it
		// starts at least 4.2 seconds after the results are read.
		yield return new WaitForSeconds(0.2f);
		StartCoroutine_Auto(LevelComplete());
	}

	/// <summary>
	/// Chapter one only: copies OverallScore, truncated to int, into the PlayerPrefs key for the
	/// current difficulty after a 0.2 second wait. Chapter two stores nothing here.
	/// </summary>
	public virtual System.Collections.IEnumerator SubmitOpenFeint()
	{
		if (manager.Chapter01)
		{
			if (Difficulty == -1)
			{
				yield return new WaitForSeconds(0.2f);
				PlayerPrefs.SetInt("L01", (int)OverallScore);
			}
			if (Difficulty == 0)
			{
				yield return new WaitForSeconds(0.2f);
				PlayerPrefs.SetInt("L02", (int)OverallScore);
			}
			if (Difficulty == 1)
			{
				yield return new WaitForSeconds(0.2f);
				PlayerPrefs.SetInt("L03", (int)OverallScore);
			}
		}
	}

	/// <summary>
	/// Shows the chapter-two card on the shared background, after 6 seconds when a weapon card is
	/// also playing, grows it to full size, holds it 4.5 seconds and hides it.
	/// </summary>
	public virtual System.Collections.IEnumerator UnlockEpisode02()
	{
		UnityEngine.MonoBehaviour.print("ep2 unlock text");
		Unlock = true;
		if (UnlockPlay)
		{
			yield return new WaitForSeconds(6);
		}
		if (Music != -1)
		{
			AudioSource.PlayClipAtPoint(UnlockSound, Camera.main.transform.position);
		}
		WeaponUnlockBK.renderer.enabled = true;
		ChapterTwoUnlock.renderer.enabled = true;
		ScaleSize = 0;
		// Growth per step is 0.1 * sin(25 * deltaTime); at 60 fps that is 0.1 * sin(0.42) ≈ 0.04,
		// so the card reaches full size in about 25 frames, roughly 0.4 seconds.
		while (ScaleSize < 1)
		{
			Vector3 scale = ChapterTwoUnlock.transform.localScale;
			scale.x = ScaleSize;
			scale.y = ScaleSize;
			ChapterTwoUnlock.transform.localScale = scale;
			ScaleSize += Mathf.Sin(25 * Time.deltaTime) * 0.1f;
			// A wait shorter than a frame still suspends until the next frame, so the loop
			// advances once per frame.
			yield return new WaitForSeconds(0.001f);
		}
		yield return new WaitForSeconds(4.5f);
		ChapterTwoUnlock.renderer.enabled = false;
		WeaponUnlockBK.renderer.enabled = false;
		Unlock = false;
	}

	/// <summary>
	/// Survival map card for chapter one. MapIndex picks the map image, the name animation and
	/// whether the night label shows: 1 and 3 add the night label, 0 and 1 use name frame 0, 2 and
	/// 3 use frame 1, and 4 uses frame 2 with the name moved down.
	/// </summary>
	public virtual System.Collections.IEnumerator SurvivalUnlockMap(int MapIndex)
	{
		Unlock = true;
		if (UnlockPlay)
		{
			// At 60 fps a weapon card takes about 0.4 seconds to grow and holds 5 seconds, so this
			// 5.5 second wait lets that card finish before the survival card appears.
			yield return new WaitForSeconds(5.5f);
		}
		if (Music != -1)
		{
			AudioSource.PlayClipAtPoint(UnlockSound, Camera.main.transform.position);
		}
		WeaponUnlockBK.renderer.enabled = true;
		SurvivalUnlock.renderer.enabled = true;
		SurvivalTextUnlock.renderer.enabled = true;
		// Only map 4 switches the header to animation 1.
		if (MapIndex != 4)
		{
			SurvivalTextUnlock.PlayAnim(0);
		}
		else if (MapIndex == 4)
		{
			SurvivalTextUnlock.PlayAnim(1);
		}
		SurvivalTextMapName.renderer.enabled = true;
		if (MapIndex == 1 || MapIndex == 3)
		{
			SurvivalTextMapNameNight.renderer.enabled = true;
		}
		if (MapIndex == 0 || MapIndex == 1)
		{
			SurvivalTextMapName.PlayAnim(0);
		}
		else if (MapIndex == 2 || MapIndex == 3)
		{
			SurvivalTextMapName.PlayAnim(1);
		}
		else if (MapIndex == 4)
		{
			Vector3 position = SurvivalTextMapNameGO.transform.localPosition;
			// Sets the local y of the name holder to -72 for map 4; the value is not reset here
			// when the card hides.
			position.y = -72;
			SurvivalTextMapNameGO.transform.localPosition = position;
			SurvivalTextMapName.PlayAnim(2);
		}
		SurvivalUnlock.PlayAnim(MapIndex);
		ScaleSize = 0;
		while (ScaleSize < 1)
		{
			Vector3 scale = SurvivalUnlock.transform.localScale;
			scale.x = ScaleSize;
			scale.y = ScaleSize;
			SurvivalUnlock.transform.localScale = scale;
			ScaleSize += Mathf.Sin(25 * Time.deltaTime) * 0.1f;
			yield return new WaitForSeconds(0.001f);
		}
		yield return new WaitForSeconds(4);
		SurvivalUnlock.renderer.enabled = false;
		WeaponUnlockBK.renderer.enabled = false;
		SurvivalTextUnlock.renderer.enabled = false;
		SurvivalTextMapName.renderer.enabled = false;
		SurvivalTextMapNameNight.renderer.enabled = false;
		Unlock = false;
	}

	/// <summary>
	/// Chapter-two survival card using the 02 sprites. Indices 0 to 3 follow the same name and
	/// night rules as SurvivalUnlockMap; 4 uses name frame 2, and 8 uses frame 5 and lowers the
	/// name to local y -62.5.
	/// </summary>
	public virtual System.Collections.IEnumerator SurvivalUnlockMap02(int MapIndex)
	{
		Unlock = true;
		if (UnlockPlay)
		{
			yield return new WaitForSeconds(5.5f);
		}
		if (Music != -1)
		{
			AudioSource.PlayClipAtPoint(UnlockSound, Camera.main.transform.position);
		}
		WeaponUnlockBK.renderer.enabled = true;
		SurvivalUnlock02.renderer.enabled = true;
		SurvivalTextUnlock.renderer.enabled = true;
		SurvivalTextUnlock.PlayAnim(0);
		SurvivalTextMapName02.renderer.enabled = true;
		if (MapIndex == 1 || MapIndex == 3)
		{
			SurvivalTextMapNameNight02.renderer.enabled = true;
		}
		if (MapIndex == 0 || MapIndex == 1)
		{
			SurvivalTextMapName02.PlayAnim(0);
		}
		else if (MapIndex == 2 || MapIndex == 3)
		{
			SurvivalTextMapName02.PlayAnim(1);
		}
		if (MapIndex == 4)
		{
			SurvivalTextMapName02.PlayAnim(2);
		}
		if (MapIndex == 8)
		{
			SurvivalTextMapName02.PlayAnim(5);
			Vector3 position = SurvivalTextMapName02.transform.localPosition;
			position.y = -62.5f;
			SurvivalTextMapName02.transform.localPosition = position;
		}
		SurvivalUnlock02.PlayAnim(MapIndex);
		ScaleSize = 0;
		while (ScaleSize < 1)
		{
			Vector3 scale = SurvivalUnlock02.transform.localScale;
			scale.x = ScaleSize;
			scale.y = ScaleSize;
			SurvivalUnlock02.transform.localScale = scale;
			ScaleSize += Mathf.Sin(25 * Time.deltaTime) * 0.1f;
			yield return new WaitForSeconds(0.001f);
		}
		yield return new WaitForSeconds(4);
		SurvivalUnlock02.renderer.enabled = false;
		WeaponUnlockBK.renderer.enabled = false;
		SurvivalTextUnlock.renderer.enabled = false;
		SurvivalTextMapName02.renderer.enabled = false;
		SurvivalTextMapNameNight02.renderer.enabled = false;
		Unlock = false;
	}

	/// <summary>
	/// Boss card: swaps the survival header for BossTextUnlock and places name and image by world
	/// position, not local. MapIndex 5 and 6 pick name frames 3 and 4; 7 hides the name so only the
	/// image shows.
	/// </summary>
	public virtual System.Collections.IEnumerator SurvivalUnlockMap03(int MapIndex)
	{
		Unlock = true;
		if (UnlockPlay)
		{
			yield return new WaitForSeconds(5.5f);
		}
		if (Music != -1)
		{
			AudioSource.PlayClipAtPoint(UnlockSound, Camera.main.transform.position);
		}
		WeaponUnlockBK.renderer.enabled = true;
		SurvivalUnlock02.renderer.enabled = true;
		SurvivalTextUnlock.renderer.enabled = false;
		BossTextUnlock.renderer.enabled = true;
		BossTextUnlock.PlayAnim(0);
		SurvivalTextMapName02.renderer.enabled = true;
		Vector3 namePosition = SurvivalTextMapName02.transform.position;
		namePosition.y = -71;
		SurvivalTextMapName02.transform.position = namePosition;
		if (MapIndex == 5)
		{
			SurvivalTextMapName02.PlayAnim(3);
		}
		else if (MapIndex == 6)
		{
			SurvivalTextMapName02.PlayAnim(4);
		}
		else if (MapIndex == 7)
		{
			// The name renderer is hidden, but PlayAnim on the map image below still runs with the
			// same index.
			SurvivalTextMapName02.renderer.enabled = false;
		}
		SurvivalUnlock02.PlayAnim(MapIndex);
		Vector3 unlockPosition = SurvivalUnlock02.transform.position;
		unlockPosition.y = -7.5f;
		SurvivalUnlock02.transform.position = unlockPosition;
		ScaleSize = 0;
		while (ScaleSize < 1)
		{
			Vector3 scale = SurvivalUnlock02.transform.localScale;
			scale.x = ScaleSize;
			scale.y = ScaleSize;
			SurvivalUnlock02.transform.localScale = scale;
			ScaleSize += Mathf.Sin(25 * Time.deltaTime) * 0.1f;
			yield return new WaitForSeconds(0.001f);
		}
		yield return new WaitForSeconds(4);
		SurvivalUnlock02.renderer.enabled = false;
		WeaponUnlockBK.renderer.enabled = false;
		BossTextUnlock.renderer.enabled = false;
		SurvivalTextMapName02.renderer.enabled = false;
		SurvivalTextMapNameNight02.renderer.enabled = false;
		Unlock = false;
	}

	/// <summary>
	/// Shows one weapon or perk card. WeaponNumber chooses the sprite slot: below 11 uses
	/// WeaponUnlock, 11 to 16 WeaponUnlock02, 17 to 22 WeaponUnlock03, 23 to 31 WeaponUnlock04. For
	/// example 29 lands in the last range and, being at least 27, shows the perk header instead of
	/// TextUnlock. Numbers 32 and above show no card but still play the sound and wait.
	/// </summary>
	public virtual System.Collections.IEnumerator OpenForSale(int WeaponNumber)
	{
		if (Music != -1)
		{
			AudioSource.PlayClipAtPoint(UnlockSound, Camera.main.transform.position);
		}
		Unlock = true;
		// Clears any card left from an earlier call before this one enables its own parts.
		HideOpenForSale();
		if (WeaponNumber < 11)
		{
			WeaponUnlockBK.renderer.enabled = true;
			WeaponUnlock.renderer.enabled = true;
			TextUnlock.renderer.enabled = true;
			TextWeaponName.renderer.enabled = true;
			// The same index drives both the name animation and the image animation, so the two
			// sprite sets must list cards in the same order.
			TextWeaponName.PlayAnim(WeaponNumber);
			WeaponUnlockSprite.PlayAnim(WeaponNumber);
			ScaleSize = 0;
			while (ScaleSize < 1)
			{
				Vector3 scale = WeaponUnlock.transform.localScale;
				scale.x = ScaleSize;
				scale.y = ScaleSize;
				WeaponUnlock.transform.localScale = scale;
				ScaleSize += Mathf.Sin(25 * Time.deltaTime) * 0.1f;
				yield return new WaitForSeconds(0.001f);
			}
		}
		if (WeaponNumber >= 11 && WeaponNumber < 17)
		{
			WeaponUnlockBK.renderer.enabled = true;
			WeaponUnlock02.renderer.enabled = true;
			TextUnlock.renderer.enabled = true;
			TextWeaponName.renderer.enabled = true;
			TextWeaponName.PlayAnim(WeaponNumber);
			WeaponUnlockSprite02.PlayAnim(WeaponNumber);
			ScaleSize = 0;
			while (ScaleSize < 1)
			{
				Vector3 scale = WeaponUnlock02.transform.localScale;
				scale.x = ScaleSize;
				scale.y = ScaleSize;
				WeaponUnlock02.transform.localScale = scale;
				ScaleSize += Mathf.Sin(25 * Time.deltaTime) * 0.1f;
				yield return new WaitForSeconds(0.001f);
			}
		}
		if (WeaponNumber >= 17 && WeaponNumber < 23)
		{
			WeaponUnlockBK.renderer.enabled = true;
			WeaponUnlock03.renderer.enabled = true;
			TextUnlock.renderer.enabled = true;
			TextWeaponName02.renderer.enabled = true;
			TextWeaponName02.PlayAnim(WeaponNumber);
			WeaponUnlockSprite03.PlayAnim(WeaponNumber);
			ScaleSize = 0;
			while (ScaleSize < 1)
			{
				Vector3 scale = WeaponUnlock03.transform.localScale;
				scale.x = ScaleSize;
				scale.y = ScaleSize;
				WeaponUnlock03.transform.localScale = scale;
				ScaleSize += Mathf.Sin(25 * Time.deltaTime) * 0.1f;
				yield return new WaitForSeconds(0.001f);
			}
		}
		if (WeaponNumber >= 23 && WeaponNumber < 32)
		{
			WeaponUnlockBK.renderer.enabled = true;
			WeaponUnlock04.renderer.enabled = true;
			TextUnlock.renderer.enabled = true;
			if (WeaponNumber >= 27 && WeaponNumber < 32)
			{
				TextUnlockPerk.renderer.enabled = true;
				TextUnlock.renderer.enabled = false;
			}
			TextWeaponName02.renderer.enabled = true;
			TextWeaponName02.PlayAnim(WeaponNumber);
			WeaponUnlockSprite04.PlayAnim(WeaponNumber);
			ScaleSize = 0;
			while (ScaleSize < 1)
			{
				Vector3 scale = WeaponUnlock04.transform.localScale;
				scale.x = ScaleSize;
				scale.y = ScaleSize;
				WeaponUnlock04.transform.localScale = scale;
				ScaleSize += Mathf.Sin(25 * Time.deltaTime) * 0.1f;
				yield return new WaitForSeconds(0.001f);
			}
		}
		// Holds the card 5 seconds, or 9 when TwoUnlocks is set.
		yield return new WaitForSeconds(5);
		if (!TwoUnlocks)
		{
			HideOpenForSale();
		}
		else if (TwoUnlocks)
		{
			yield return new WaitForSeconds(4);
			HideOpenForSale();
		}
		if (!UnlockSurvivalPlay)
		{
			WeaponUnlockBK.renderer.enabled = false;
		}
		Unlock = false;
	}

	/// <summary>
	/// Hides every weapon card part but not WeaponUnlockBK, which OpenForSale handles separately.
	/// </summary>
	public virtual void HideOpenForSale()
	{
		WeaponUnlock.renderer.enabled = false;
		WeaponUnlock02.renderer.enabled = false;
		WeaponUnlock03.renderer.enabled = false;
		WeaponUnlock04.renderer.enabled = false;
		TextUnlock.renderer.enabled = false;
		TextUnlockPerk.renderer.enabled = false;
		TextWeaponName.renderer.enabled = false;
		TextWeaponName02.renderer.enabled = false;
	}

	/// <summary>
	/// Sets the difficulty label, waits for queued cards, then raises each on-screen counter toward
	/// its target in a fixed order, clamping the last step so it stops at the target. If SkipCount
	/// sets a counter to its target first, that loop ends at its next check.
	/// </summary>
	public virtual System.Collections.IEnumerator LevelComplete()
	{
		if (Difficulty == -1)
		{
			LevelText.text = "DIFFICULTY : EASY ";
		}
		if (Difficulty == 0)
		{
			LevelText.text = "DIFFICULTY : NORMAL ";
		}
		if (Difficulty == 1)
		{
			LevelText.text = "DIFFICULTY : HARD ";
		}
		// Delay by unlock type: with WaitTime 6 and both kinds queued the wait is 12 seconds; with
		// only a weapon card it is 6 + 1 = 7; with neither it is 1.
		if (UnlockPlay)
		{
			yield return new WaitForSeconds(WaitTime);
		}
		if (UnlockSurvivalPlay)
		{
			yield return new WaitForSeconds(WaitTime);
		}
		else
		{
			yield return new WaitForSeconds(1);
		}
		HeadShotsText02.text = HeadShots02.ToString();
		while (HeadShots02 < HeadShots)
		{
			// Step per frame scales with frame time: at 60 fps 100 * 0.0167 rounds to 2 per frame,
			// and the score loops below add about 167 or 1667 per frame.
			HeadShots02 += Mathf.Round(100 * Time.deltaTime * 1);
			if (HeadShots02 > HeadShots)
			{
				HeadShots02 = HeadShots;
			}
			yield return new WaitForSeconds(0.001f);
			HeadShotsText02.text = HeadShots02.ToString();
		}
		while (Accuracy03 < Accuracy)
		{
			// Accuracy rises by 1 per frame regardless of frame time, so 87 % takes 87 frames,
			// about 1.45 seconds at 60 fps.
			Accuracy03 += 1;
			if (Accuracy03 > Accuracy)
			{
				Accuracy03 = Accuracy;
				if (Accuracy03 > 100)
				{
					Accuracy03 = 100;
				}
			}
			yield return new WaitForSeconds(0.001f);
			AccuracyText03.text = Accuracy03.ToString() + " %";
		}
		while (LevelScore04 < LevelScore)
		{
			LevelScore04 += Mathf.Round(10000 * Time.deltaTime * 1);
			if (LevelScore04 > LevelScore)
			{
				LevelScore04 = LevelScore;
			}
			yield return new WaitForSeconds(0.0001f);
			LevelScoreText04.text = LevelScore04.ToString();
		}
		while (PuppetsDown01 < PuppetsDown)
		{
			PuppetsDown01 += Mathf.Round(1000 * Time.deltaTime * 1);
			if (PuppetsDown01 > PuppetsDown)
			{
				PuppetsDown01 = PuppetsDown;
			}
			yield return new WaitForSeconds(0.001f);
			PuppetsDownText01.text = PuppetsDown01.ToString();
		}
		while (OverallScore05 < OverallScore)
		{
			OverallScore05 += Mathf.Round(100000 * Time.deltaTime * 1);
			if (OverallScore05 > OverallScore)
			{
				OverallScore05 = OverallScore;
			}
			yield return new WaitForSeconds(0.0001f);
			OverallScoreText05.text = OverallScore05.ToString();
		}
		while (MoneyEarned06 < MoneyEarned)
		{
			MoneyEarned06 += Mathf.Round(10000 * Time.deltaTime * 1);
			if (MoneyEarned06 > MoneyEarned)
			{
				MoneyEarned06 = MoneyEarned;
			}
			yield return new WaitForSeconds(0.0001f);
			MoneyEarnedText06.text = MoneyEarned06.ToString() + " $";
		}
		while (TotalMoney07 < TotalMoney)
		{
			TotalMoney07 += Mathf.Round(100000 * Time.deltaTime * 1);
			if (TotalMoney07 > TotalMoney)
			{
				TotalMoney07 = TotalMoney;
			}
			yield return new WaitForSeconds(0.0001f);
			TotalMoneyText07.text = TotalMoney07.ToString() + " $";
		}
		// Stores the score once; SkipCount guards the same step with the same flag.
		if (!Submited)
		{
			StartCoroutine_Auto(SubmitOpenFeint());
			Submited = true;
		}
		if (!AchivmentsSubmited)
		{
			// The flag is set before the 0.3 second wait, so a SkipCount running during that wait
			// does not report achievements a second time.
			AchivmentsSubmited = true;
			yield return new WaitForSeconds(0.3f);
			Achivments.Achivments();
		}
		Continue = true;
		ButtonSprite.PlayAnim(2);
	}

	/// <summary>
	/// Jumps every counter and its text to the final value, one per frame, then runs the same
	/// store, achievement and continue steps as LevelComplete. Running LevelComplete loops then see
	/// their targets reached and exit.
	/// </summary>
	public virtual System.Collections.IEnumerator SkipCount()
	{
		HeadShots02 = HeadShots;
		HeadShotsText02.text = HeadShots02.ToString();
		yield return new WaitForSeconds(0.01f);
		Accuracy03 = Accuracy;
		AccuracyText03.text = Accuracy03.ToString() + " %";
		yield return new WaitForSeconds(0.01f);
		LevelScore04 = LevelScore;
		LevelScoreText04.text = LevelScore04.ToString();
		yield return new WaitForSeconds(0.01f);
		PuppetsDown01 = PuppetsDown;
		PuppetsDownText01.text = PuppetsDown01.ToString();
		yield return new WaitForSeconds(0.01f);
		OverallScore05 = OverallScore;
		OverallScoreText05.text = OverallScore05.ToString();
		yield return new WaitForSeconds(0.001f);
		MoneyEarned06 = MoneyEarned;
		MoneyEarnedText06.text = MoneyEarned06.ToString() + " $";
		yield return new WaitForSeconds(0.001f);
		TotalMoney07 = TotalMoney;
		TotalMoneyText07.text = TotalMoney07.ToString() + " $";
		yield return new WaitForSeconds(0.001f);
		if (!Submited)
		{
			StartCoroutine_Auto(SubmitOpenFeint());
			Submited = true;
		}
		if (!AchivmentsSubmited)
		{
			AchivmentsSubmited = true;
			yield return new WaitForSeconds(0.3f);
			Achivments.Achivments();
		}
		Continue = true;
		ButtonSprite.PlayAnim(2);
	}

	public virtual void Update()
	{
		// Transform.Rotate takes degrees, so this spins the background about its z axis at
		// RotateAmount degrees per second.
		WeaponUnlockBK.transform.Rotate(Vector3.forward * Time.deltaTime * RotateAmount);
		foreach (Touch touch in Input.touches)
		{
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit raycastHit = default(RaycastHit);
			// Unlock is true while any unlock coroutine runs and before the results are read, so
			// touches cannot skip then. Each new touch starts another SkipCount. The Submited and
			// AchivmentsSubmited flags keep the submission steps from repeating.
			if (touch.phase == TouchPhase.Began && !Unlock)
			{
				StartCoroutine_Auto(SkipCount());
				// The button is only hit-tested when Continue is set, with a ray of up to 1000
				// units from the main camera through the touch point.
				if (Button && Continue && Physics.Raycast(ray, out raycastHit, 1000) && raycastHit.collider.gameObject == Button)
				{
					StartCoroutine_Auto(ButtonPress());
				}
			}
		}
	}

	/// <summary>
	/// Shows the pressed frame for 0.5 seconds, starts the fade on FadeSprite, and loads scene
	/// index 4 after 1.2 more seconds, 1.7 seconds after the press.
	/// </summary>
	public virtual System.Collections.IEnumerator ButtonPress()
	{
		ButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.5f);
		ButtonSprite.PlayAnim(0);
		FadeSprite.StartCoroutine_Auto(FadeSprite.FadeToBlack());
		yield return new WaitForSeconds(1.2f);
		Application.LoadLevel(4);
	}
}
