/*
 * Runs the timed steps that set up and wind down levels as Unity coroutines, each a Boo generator
 * whose enumerator's MoveNext is a hand-built state machine. The generators with constructors keep
 * the GameManager they are given and hand it to a fresh enumerator in GetEnumerator, so each
 * enumeration begins at the code after the switch and shares state through that manager's fields
 * and PlayerPrefs. Each step stores a wait in _current and the next case in _state, and case 1 is
 * the finished state. The set-ups and loaders fill in EnemySpawner, SpawnBoss and the level
 * counters, which the defeat sequence later saves and clears.
 */
using UnityEngine;
using System.Collections;

public partial class GameManager : MonoBehaviour
{
    internal sealed partial class BossDefeatSequence : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal sealed partial class BossDefeatEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Checks only once, on the first call, whether the boss goal is met. If BossKills is
            /// below BossKillsNeeded, LevelComplete is already set or BossMode is off, the sequence
            /// ends at once, with no wait and no save. Otherwise it saves results and waits 5
            /// seconds for the player's completion routine. It then saves money, fades out and
            /// waits 2 seconds. Next it clears the level state and waits 0.5 seconds. Finally it
            /// loads scene 11 for boss survival outside the chapters, or scene 15 for either
            /// chapter.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        // Money is saved and MoneyLevel is written here, one step before case 3
                        // zeroes MoneyLevel. Moving that reset ahead of this step would store 0
                        // under the MoneyLevel key.
                        BossLevelManager.StartCoroutine(BossLevelManager.SaveMoney());
                        PlayerPrefs.SetInt("MoneyLevel", BossLevelManager.MoneyLevel);
                        // Both objects are looked up in the scene at this point and kept in
                        // GameManager fields. If either is absent, FindObjectOfType gives null,
                        // and the StartCoroutine call made on it below throws.
                        GameManager.FadeSprite = (FadeToBlackLevel)Object.FindObjectOfType(typeof(FadeToBlackLevel));
                        GameManager.GameMusic = (Music)Object.FindObjectOfType(typeof(Music));
                        // The music and the fade run as coroutines on their own objects, so they
                        // keep going during the 2-second wait that follows.
                        GameManager.GameMusic.StartCoroutine(GameManager.GameMusic.MusicFade());
                        GameManager.FadeSprite.StartCoroutine(GameManager.FadeSprite.FadeToBlack());
                        // Case 3 runs 2 seconds later, while the fade and music coroutines started
                        // here carry on.
                        _current = new WaitForSeconds(2f);
                        _state = 3;
                        return true;

                    case 3:
                        // Clears the per-level counters and every HUD text with its shadow copy,
                        // so the next scene starts from zero. Each counter this sequence saves was
                        // already written to PlayerPrefs in an earlier step.
                        BossLevelManager.kills = 0;
                        BossLevelManager.HeadKills = 0;
                        BossLevelManager.AccuracyKills = 0;
                        BossLevelManager.ShotsHit = 0;
                        BossLevelManager.ShotsFired = 0;
                        BossLevelManager.LevelScore = 0;
                        BossLevelManager.MoneyLevel = 0;
                        BossLevelManager.EnemysSpawned = 0;
                        BossLevelManager.EnemysOnScreen = 0;
                        BossLevelManager.KillsLeftText.text = " ";
                        BossLevelManager.KillsLeftTextShadow.text = " ";
                        BossLevelManager.StoreMoneytext.text = " ";
                        BossLevelManager.StoreMoneytextShadow.text = " ";
                        BossLevelManager.ScoreText.text = " ";
                        BossLevelManager.ScoreTextShadow.text = " ";
                        BossLevelManager.LevelText.text = " ";
                        BossLevelManager.LevelTextShadow.text = " ";
                        BossLevelManager.HideText();
                        // The scene flags are cleared here. Chapter01, Chapter02, BossMode and
                        // SurvivalMode are left as they are, because the branches below choose the
                        // next scene from them.
                        BossLevelManager.StageNight = false;
                        BossLevelManager.Street = false;
                        BossLevelManager.StreetNight = false;
                        BossLevelManager.Lobby = false;
                        BossLevelManager.Corridor = false;
                        // Boss survival outside both chapters stores the weapon1 and weapon2
                        // choices, then goes to case 4, which loads scene 11. Chapter01 and
                        // Chapter02 must both be false, so a chapter boss never takes this branch,
                        // even in survival mode.
                        if ((((BossLevelManager.BossMode && BossLevelManager.SurvivalMode) && !BossLevelManager.Chapter01) && !BossLevelManager.Chapter02))
                        {
                            PlayerPrefs.SetInt("weapon1", 7);
                            PlayerPrefs.SetInt("weapon2", 1);
                            // This runs only when at least 4 boss kills were needed and
                            // AchivmentBossHard is still set. The key is seeded with -1 when
                            // absent, then set to 1 whenever its stored value is non-zero. A
                            // missing key or a stored -1 both end as 1, while a stored 0 stays 0.
                            if (((BossLevelManager.BossKillsNeeded >= 4) && BossLevelManager.AchivmentBossHard))
                            {
                                if (!PlayerPrefs.HasKey("Report YOUR THE BOSS"))
                                {
                                    PlayerPrefs.SetInt("Report YOUR THE BOSS", -1);
                                }
                                ReportYOURTHEBOSS = PlayerPrefs.GetInt("Report YOUR THE BOSS");
                                if (ReportYOURTHEBOSS != 0)
                                {
                                    PlayerPrefs.SetInt("Report YOUR THE BOSS", 1);
                                }
                            }
                            // AchivmentBossHard is cleared whether or not the achievement was
                            // recorded, so the next boss fight starts without it.
                            BossLevelManager.AchivmentBossHard = false;
                            _current = new WaitForSeconds(0.5f);
                            _state = 4;
                            return true;
                        }
                        // This is reached when BossMode and SurvivalMode are not both true and
                        // neither chapter flag is set. The sequence ends here without requesting
                        // any scene load.
                        if ((!BossLevelManager.Chapter01 && !BossLevelManager.Chapter02))
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // Chapter01 is tested first, so with both chapter flags set only the
                        // chapter one level-20 marker can be written.
                        if (BossLevelManager.Chapter01)
                        {
                            if (BossLevelManager.Level == 20)
                            {
                                PlayerPrefs.SetInt("BossChapterOneOnLevel20", 1);
                            }
                        }
                        else if (BossLevelManager.Chapter02)
                        {
                            // Chapter two writes a marker at levels 15, 25 and 50. Only level 50
                            // also runs the same achievement check as the survival branch above.
                            // Any other Level02 value writes no marker but still goes on to load
                            // scene 15.
                            if (BossLevelManager.Level02 == 15)
                            {
                                PlayerPrefs.SetInt("BossChapterTwoOnLevel15", 1);
                            }
                            if (BossLevelManager.Level02 == 25)
                            {
                                PlayerPrefs.SetInt("BossChapterTwoOnLevel25", 1);
                            }
                            if (BossLevelManager.Level02 == 50)
                            {
                                PlayerPrefs.SetInt("BossChapterTwoOnLevel50", 1);
                                if (((BossLevelManager.BossKillsNeeded >= 4) && BossLevelManager.AchivmentBossHard))
                                {
                                    if (!PlayerPrefs.HasKey("Report YOUR THE BOSS"))
                                    {
                                        PlayerPrefs.SetInt("Report YOUR THE BOSS", -1);
                                    }
                                    ReportYOURTHEBOSS = PlayerPrefs.GetInt("Report YOUR THE BOSS");
                                    if (ReportYOURTHEBOSS != 0)
                                    {
                                        PlayerPrefs.SetInt("Report YOUR THE BOSS", 1);
                                    }
                                }
                            }
                        }
                        // Every chapter path clears the achievement flag, then waits 0.5 seconds
                        // before case 5 loads scene 15.
                        BossLevelManager.AchivmentBossHard = false;
                        _current = new WaitForSeconds(0.5f);
                        _state = 5;
                        return true;

                    case 4:
                        // Application.LoadLevel takes a build index, so the scene order in the
                        // build settings decides which scene index 11 is.
                        Application.LoadLevel(11);
                        YieldDefault(1);
                        return false;

                    case 5:
                        Application.LoadLevel(15);
                        YieldDefault(1);
                        return false;
                }
                // LevelComplete is set straight away. A second run of this sequence started before
                // the scene changes then fails this test and ends, instead of saving the results
                // twice.
                if (((BossLevelManager.BossKills >= BossLevelManager.BossKillsNeeded) && !BossLevelManager.LevelComplete) && BossLevelManager.BossMode)
                {
                    BossLevelManager.LevelComplete = true;
                    // Chapter01 saves Score under the Player Score key, and Chapter02 hands saving
                    // to SaveChapter02. With neither flag set, no score is saved here.
                    if (BossLevelManager.Chapter01)
                    {
                        PlayerPrefs.SetInt("Player Score", BossLevelManager.Score);
                    }
                    else if (BossLevelManager.Chapter02)
                    {
                        BossLevelManager.SaveChapter02();
                    }
                    PlayerPrefs.SetInt("Kills", BossLevelManager.kills);
                    PlayerPrefs.SetInt("HeadKills", BossLevelManager.HeadKills);
                    // Accuracy is hits times 100 divided by shots, using integer division: 37 hits
                    // from 50 shots gives 3700 / 50 = 74. A result above 100 is capped at 100; for
                    // example, 12 hits from 10 shots gives 120, which is capped. With no shots
                    // fired, 0 is stored and no division takes place.
                    if (BossLevelManager.ShotsFired != 0)
                    {
                        BossLevelManager.AccuracyKills = (BossLevelManager.ShotsHit * 100) / BossLevelManager.ShotsFired;
                        if (BossLevelManager.AccuracyKills > 100)
                        {
                            BossLevelManager.AccuracyKills = 100;
                        }
                        PlayerPrefs.SetInt("Accuracy", BossLevelManager.AccuracyKills);
                    }
                    else if (BossLevelManager.ShotsFired == 0)
                    {
                        PlayerPrefs.SetInt("Accuracy", 0);
                    }
                    PlayerPrefs.SetInt("LevelScore", BossLevelManager.LevelScore);
                    // The overall totals are the stored overall counts plus this level's counts.
                    // They are computed now, while kills and HeadKills still hold the level's
                    // values, before case 3 zeroes them. For example, 400 overall kills plus 25
                    // this level stores 425.
                    PlayerPrefs.SetInt("Overall Kills", BossLevelManager.OverallKills + BossLevelManager.kills);
                    PlayerPrefs.SetInt("Overall Head Kills", BossLevelManager.OverallHeadKills + BossLevelManager.HeadKills);
                    // The player's LevelComplete routine runs on the player object during the
                    // 5-second wait, before case 2 saves money and fades out.
                    GameManager.PlayerControls = (FirstPersonControl)Object.FindObjectOfType(typeof(FirstPersonControl));
                    GameManager.PlayerControls.StartCoroutine(GameManager.PlayerControls.LevelComplete());
                    _current = new WaitForSeconds(5f);
                    _state = 2;
                    return true;
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Generator for a short burst of ordinary spawns tied to one GameManager. Each GetEnumerator
    /// call gives an independent enumerator over the same manager.
    /// </summary>
    [System.Serializable]
    internal sealed class EnemySpawnLoop : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// The manager whose EnemySpawner and SpawnBoss flag the enumerators use.
        /// </summary>
        internal GameManager SpawnLoopManager;

        public EnemySpawnLoop(GameManager self_)
        {
            SpawnLoopManager = self_;
        }

        /// <summary>
        /// Each call returns a new enumerator that starts at its first step, so the burst can be
        /// run again from the beginning.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameManager.EnemySpawnLoop.EnemySpawnLoopEnumerator(SpawnLoopManager);
        }

        [System.Serializable]
        internal sealed class EnemySpawnLoopEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameManager SpawnLoopOwner;

            public EnemySpawnLoopEnumerator(GameManager self_)
            {
                SpawnLoopOwner = self_;
            }

            /// <summary>
            /// SpawnBoss is read only on the first call. If it is false, SpawnType01(1) runs four
            /// times, one second apart, at 0, 1, 2 and 3 seconds. If it is true, nothing is spawned
            /// and the enumerator ends. Setting SpawnBoss after the first call does not stop the
            /// remaining three spawns.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        SpawnLoopOwner.EnemySpawner.SpawnType01(1);
                        _current = new WaitForSeconds(1f);
                        _state = 3;
                        return true;

                    case 3:
                        SpawnLoopOwner.EnemySpawner.SpawnType01(1);
                        _current = new WaitForSeconds(1f);
                        _state = 4;
                        return true;

                    case 4:
                        SpawnLoopOwner.EnemySpawner.SpawnType01(1);
                        YieldDefault(1);
                        return false;
                }
                if (!SpawnLoopOwner.SpawnBoss)
                {
                    SpawnLoopOwner.EnemySpawner.SpawnType01(1);
                    _current = new WaitForSeconds(1f);
                    _state = 2;
                    return true;
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Generator for the boss wave. It configures the spawner and the level counters, waits, then
    /// makes up to four SpawnType01 calls while SpawnBoss is held true.
    /// </summary>
    [System.Serializable]
    internal sealed class BossLevelSetup : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal GameManager BossSetupManager;

        public BossLevelSetup(GameManager self_)
        {
            BossSetupManager = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameManager.BossLevelSetup.BossLevelSetupEnumerator(BossSetupManager);
        }

        [System.Serializable]
        internal sealed class BossLevelSetupEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameManager BossSetupOwner;

            public BossLevelSetupEnumerator(GameManager self_)
            {
                BossSetupOwner = self_;
            }

            /// <summary>
            /// The first call applies the boss-level settings, sets SpawnBoss and waits 6 seconds.
            /// How many SpawnType01 calls follow depends on BossKillsNeeded. Below 2, only
            /// SpawnType01(0) runs. With 2 or 3, SpawnType01(2) follows 5 seconds later. With 4 or
            /// more, SpawnType01(3) and SpawnType01(4) are added at 2-second steps, so the calls
            /// land at 6, 11, 13 and 15 seconds. Each ending path clears SpawnBoss.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        BossSetupOwner.EnemySpawner.SpawnType01(0);
                        // Any BossKillsNeeded of 2 or more takes this branch, so every larger
                        // value passes through case 3 before it can reach case 4.
                        if (BossSetupOwner.BossKillsNeeded >= 2)
                        {
                            _current = new WaitForSeconds(5f);
                            _state = 3;
                            return true;
                        }
                        if (BossSetupOwner.BossKillsNeeded >= 4)
                        {
                            _current = new WaitForSeconds(2f);
                            _state = 4;
                            return true;
                        }
                        // With fewer than 2 kills needed, SpawnBoss is cleared right after the
                        // single spawn. An EnemySpawnLoop started after that point spawns again.
                        BossSetupOwner.SpawnBoss = false;
                        YieldDefault(1);
                        return false;

                    case 3:
                        BossSetupOwner.EnemySpawner.SpawnType01(2);
                        if (BossSetupOwner.BossKillsNeeded >= 4)
                        {
                            _current = new WaitForSeconds(2f);
                            _state = 4;
                            return true;
                        }
                        BossSetupOwner.SpawnBoss = false;
                        YieldDefault(1);
                        return false;

                    case 4:
                        BossSetupOwner.EnemySpawner.SpawnType01(3);
                        _current = new WaitForSeconds(2f);
                        _state = 5;
                        return true;

                    case 5:
                        BossSetupOwner.EnemySpawner.SpawnType01(4);
                        BossSetupOwner.SpawnBoss = false;
                        YieldDefault(1);
                        return false;
                }
                // Boss-level settings are 50 kills needed, no ammo drops, at most 15 of the first
                // enemy group and none of the other groups. Of the per-wave spawner fields, only
                // the 01 set and Numbers02 are filled in. The 02 to 04 amounts, types and timings
                // keep whatever values they already held.
                BossSetupOwner.KillsNeeded = 50;
                BossSetupOwner.AmmoDropInLevel = 0;
                BossSetupOwner.Enemys00Max = 15;
                BossSetupOwner.Enemys01Max = 0;
                BossSetupOwner.Enemys02Max = 0;
                BossSetupOwner.Enemys03Max = 0;
                BossSetupOwner.Enemys04Max = 0;
                BossSetupOwner.Enemys05Max = 0;
                // Each UnityScript array is built fresh for this level and holds boxed ints.
                BossSetupOwner.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 1 });
                BossSetupOwner.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1 });
                BossSetupOwner.EnemySpawner.Amount01 = 10;
                BossSetupOwner.EnemySpawner.SpawnTypeWave01 = 1;
                BossSetupOwner.EnemySpawner.EnemyIndex01 = 0;
                BossSetupOwner.EnemySpawner.RandomSelection01 = 1;
                BossSetupOwner.EnemySpawner.EnemysTypeAvailable01 = 4;
                BossSetupOwner.EnemySpawner.MaxEnemysOnScreen01 = 1;
                BossSetupOwner.EnemySpawner.SpawnTime01 = 3;
                // SpawnBoss stays true from here until one of the ending cases clears it. An
                // EnemySpawnLoop whose first call falls in that window spawns nothing.
                BossSetupOwner.SpawnBoss = true;
                _current = new WaitForSeconds(6f);
                _state = 2;
                return true;
            }
        }
    }

    /// <summary>
    /// Generator that loads chapter two progress and sets up the chapter two level whose number is
    /// passed in. The number is copied into each enumerator, so every enumeration of one generator
    /// sets up the same level.
    /// </summary>
    [System.Serializable]
    internal sealed class ChapterTwoLevelLoad : Boo.Lang.GenericGenerator<YieldInstruction>
    {
        internal int LevelNumber;

        internal GameManager ChapterTwoManager;

        public ChapterTwoLevelLoad(int ThisLevel, GameManager self_)
        {
            LevelNumber = ThisLevel;
            ChapterTwoManager = self_;
        }

        /// <summary>
        /// Passes the stored level number and manager on, so each new enumerator starts from the
        /// trash roll with the same level.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new GameManager.ChapterTwoLevelLoad.ChapterTwoLevelLoadEnumerator(LevelNumber, ChapterTwoManager);
        }

        [System.Serializable]
        internal sealed class ChapterTwoLevelLoadEnumerator : Boo.Lang.GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
        {
            internal int LevelIndex;

            internal GameManager ChapterTwoOwner;

            public ChapterTwoLevelLoadEnumerator(int ThisLevel, GameManager self_)
            {
                LevelIndex = ThisLevel;
                ChapterTwoOwner = self_;
            }

            /// <summary>
            /// After a 0.1-second wait, the work runs in three steps. First it resets the counters
            /// and waits for LoadChapter02 to finish. Next it waits for LoadMoney to finish. Last
            /// it fills the HUD, finds the spawner and calls the set-up for LevelIndex. Because the
            /// Coroutine returned by StartCoroutine is yielded, Unity resumes this enumerator only
            /// when that coroutine is done. The HUD step therefore sees whatever Money, Score and
            /// Level02 the loads left.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        // TrashCount takes the CountToTrash rolled on the first call, and only in
                        // Street or Lobby scenes. Other scenes leave TrashCount unchanged.
                        if ((ChapterTwoOwner.Street || ChapterTwoOwner.Lobby))
                        {
                            ChapterTwoOwner.TrashCount = ChapterTwoOwner.CountToTrash;
                        }
                        PlayerPrefs.SetInt("Health", 1);
                        // The per-level counters are zeroed before LoadChapter02 runs. KillsLeft,
                        // computed in case 4, is worked out against this zero kill count unless
                        // something in between changes kills.
                        ChapterTwoOwner.kills = 0;
                        ChapterTwoOwner.HeadKills = 0;
                        ChapterTwoOwner.AccuracyKills = 0;
                        ChapterTwoOwner.ShotsHit = 0;
                        ChapterTwoOwner.ShotsFired = 0;
                        ChapterTwoOwner.LevelScore = 0;
                        ChapterTwoOwner.MoneyLevel = 0;
                        _current = ChapterTwoOwner.StartCoroutine(ChapterTwoOwner.LoadChapter02());
                        _state = 3;
                        return true;

                    case 3:
                        _current = ChapterTwoOwner.StartCoroutine(ChapterTwoOwner.LoadMoney());
                        _state = 4;
                        return true;

                    case 4:
                        // The overall totals are read back from the same keys the boss defeat
                        // sequence writes, so the next level-complete save adds this level's kills
                        // onto them.
                        ChapterTwoOwner.OverallKills = PlayerPrefs.GetInt("Overall Kills");
                        ChapterTwoOwner.OverallHeadKills = PlayerPrefs.GetInt("Overall Head Kills");
                        // op_Addition joins the two strings. A Money of 250 gives 250$, a Score of
                        // 900 gives Score : 900, and a Level02 of 12 gives Level : 12.
                        ChapterTwoOwner.StoreMoneytext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(ChapterTwoOwner.Money.ToString(), "$");
                        ChapterTwoOwner.StoreMoneytextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(ChapterTwoOwner.Money.ToString(), "$");
                        ChapterTwoOwner.ScoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", ChapterTwoOwner.Score.ToString());
                        ChapterTwoOwner.ScoreTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", ChapterTwoOwner.Score.ToString());
                        ChapterTwoOwner.LevelText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", ChapterTwoOwner.Level02.ToString());
                        ChapterTwoOwner.LevelTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", ChapterTwoOwner.Level02.ToString());
                        // The money background is shown here; the survival set-up hides it again
                        // along with the money text.
                        ChapterTwoOwner.MoneyBK.renderer.enabled = true;
                        ChapterTwoOwner.LevelComplete = false;
                        // The spawner is looked up before the dispatch, because set-ups reach it
                        // through EnemySpawner without finding it themselves, as the level set-up
                        // generators in this file do. FindObjectOfType gives null when the scene
                        // has no EnemySpawn.
                        ChapterTwoOwner.EnemySpawner = (EnemySpawn)Object.FindObjectOfType(typeof(EnemySpawn));
                        // Dispatch on LevelIndex. Levels 1 to 24 each have their own set-up, some
                        // started as coroutines and the rest called directly. The tests are
                        // separate ifs rather than an else chain, but their ranges never overlap,
                        // so at most one set-up runs. A LevelIndex of 0 or below runs none.
                        if (LevelIndex == 1)
                        {
                            ChapterTwoOwner.StartCoroutine(ChapterTwoOwner.ChapterTwoLevel01());
                        }
                        if (LevelIndex == 2)
                        {
                            ChapterTwoOwner.StartCoroutine(ChapterTwoOwner.ChapterTwoLevel02());
                        }
                        if (LevelIndex == 3)
                        {
                            ChapterTwoOwner.StartCoroutine(ChapterTwoOwner.ChapterTwoLevel03());
                        }
                        if (LevelIndex == 4)
                        {
                            // Set-ups called without StartCoroutine finish before the next line
                            // runs. The coroutine set-ups, for levels 1, 2, 3, 5 and 21, may still
                            // be running when KillsLeft is computed below.
                            ChapterTwoOwner.ChapterTwoLevel04();
                        }
                        if (LevelIndex == 5)
                        {
                            ChapterTwoOwner.StartCoroutine(ChapterTwoOwner.ChapterTwoLevel05());
                        }
                        if (LevelIndex == 6)
                        {
                            ChapterTwoOwner.ChapterTwoLevel06();
                        }
                        if (LevelIndex == 7)
                        {
                            ChapterTwoOwner.ChapterTwoLevel07();
                        }
                        if (LevelIndex == 8)
                        {
                            ChapterTwoOwner.ChapterTwoLevel08();
                        }
                        if (LevelIndex == 9)
                        {
                            ChapterTwoOwner.ChapterTwoLevel09();
                        }
                        if (LevelIndex == 10)
                        {
                            ChapterTwoOwner.ChapterTwoLevel10();
                        }
                        if (LevelIndex == 11)
                        {
                            ChapterTwoOwner.ChapterTwoLevel11();
                        }
                        if (LevelIndex == 12)
                        {
                            ChapterTwoOwner.ChapterTwoLevel12();
                        }
                        if (LevelIndex == 13)
                        {
                            ChapterTwoOwner.ChapterTwoLevel13();
                        }
                        if (LevelIndex == 14)
                        {
                            ChapterTwoOwner.ChapterTwoLevel14();
                        }
                        if (LevelIndex == 15)
                        {
                            ChapterTwoOwner.ChapterTwoLevel15();
                        }
                        if (LevelIndex == 16)
                        {
                            ChapterTwoOwner.ChapterTwoLevel16();
                        }
                        if (LevelIndex == 17)
                        {
                            ChapterTwoOwner.ChapterTwoLevel17();
                        }
                        if (LevelIndex == 18)
                        {
                            ChapterTwoOwner.ChapterTwoLevel18();
                        }
                        if (LevelIndex == 19)
                        {
                            ChapterTwoOwner.ChapterTwoLevel19();
                        }
                        if (LevelIndex == 20)
                        {
                            ChapterTwoOwner.ChapterTwoLevel20();
                        }
                        if (LevelIndex == 21)
                        {
                            ChapterTwoOwner.StartCoroutine(ChapterTwoOwner.ChapterTwoLevel21());
                        }
                        if (LevelIndex == 22)
                        {
                            ChapterTwoOwner.ChapterTwoLevel22();
                        }
                        if (LevelIndex == 23)
                        {
                            ChapterTwoOwner.ChapterTwoLevel23();
                        }
                        if (LevelIndex == 24)
                        {
                            ChapterTwoOwner.ChapterTwoLevel24();
                        }
                        // From level 25 on, levels share set-ups: 25 to 29 use ChapterTwoLevel25,
                        // 30 to 34 use ChapterTwoLevel30, and 35 has its own. From 36 on, every
                        // multiple of five up to 70 uses ChapterTwoLevel40, and every other level,
                        // including all from 71, uses ChapterTwoLevel36. For example, level 47
                        // runs ChapterTwoLevel36 and level 55 runs ChapterTwoLevel40.
                        if ((LevelIndex >= 25) && (LevelIndex <= 29))
                        {
                            ChapterTwoOwner.ChapterTwoLevel25();
                        }
                        if ((LevelIndex >= 30) && (LevelIndex <= 34))
                        {
                            ChapterTwoOwner.ChapterTwoLevel30();
                        }
                        if (LevelIndex == 35)
                        {
                            ChapterTwoOwner.ChapterTwoLevel35();
                        }
                        if ((LevelIndex >= 36) && (LevelIndex <= 39))
                        {
                            ChapterTwoOwner.ChapterTwoLevel36();
                        }
                        if ((((LevelIndex == 40) || (LevelIndex == 45)) || (LevelIndex == 50)) || (LevelIndex == 55) || (LevelIndex == 60) || (LevelIndex == 65) || (LevelIndex == 70))
                        {
                            ChapterTwoOwner.ChapterTwoLevel40();
                        }
                        if ((LevelIndex >= 41) && (LevelIndex <= 44))
                        {
                            ChapterTwoOwner.ChapterTwoLevel36();
                        }
                        if ((LevelIndex >= 46) && (LevelIndex <= 49))
                        {
                            ChapterTwoOwner.ChapterTwoLevel36();
                        }
                        if (((LevelIndex >= 51) && (LevelIndex <= 54)) || ((LevelIndex >= 56) && (LevelIndex <= 59)))
                        {
                            ChapterTwoOwner.ChapterTwoLevel36();
                        }
                        if (((LevelIndex >= 61) && (LevelIndex <= 64)) || ((LevelIndex >= 66) && (LevelIndex <= 69)))
                        {
                            ChapterTwoOwner.ChapterTwoLevel36();
                        }
                        if (LevelIndex >= 71)
                        {
                            ChapterTwoOwner.ChapterTwoLevel36();
                        }
                        // KillsLeft is KillsNeeded minus kills, floored at 0. With KillsNeeded 30
                        // and kills 0 the text reads Puppets  : 30. If kills were already 35, it
                        // reads 0 rather than -5.
                        ChapterTwoOwner.KillsLeft = ChapterTwoOwner.KillsNeeded - ChapterTwoOwner.kills;
                        if (ChapterTwoOwner.KillsLeft <= 0)
                        {
                            ChapterTwoOwner.KillsLeft = 0;
                        }
                        ChapterTwoOwner.KillsLeftText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", ChapterTwoOwner.KillsLeft.ToString());
                        ChapterTwoOwner.KillsLeftTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", ChapterTwoOwner.KillsLeft.ToString());
                        YieldDefault(1);
                        return false;
                }
                // Random.Range with int bounds excludes the upper bound, so CountToTrash is 12 to
                // 19. A parking level overrides that first roll with a value from 5 to 7.
                ChapterTwoOwner.CountToTrash = Random.Range(12, 20);
                if (ChapterTwoOwner.ParkingLevel)
                {
                    ChapterTwoOwner.CountToTrash = Random.Range(5, 8);
                }
                _current = new WaitForSeconds(0.1f);
                _state = 2;
                return true;
            }
        }
    }

    /// <summary>
    /// Generator for the survival level. It uses the same trash roll and counter reset as the
    /// chapter two loader, but it blanks the score, money and level texts and loads no progress
    /// before SurvivalLevelChapterTwo is called.
    /// </summary>
    [System.Serializable]
    internal sealed class SurvivalLevelSetup : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal GameManager SurvivalSetupManager;

        public SurvivalLevelSetup(GameManager self_)
        {
            SurvivalSetupManager = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameManager.SurvivalLevelSetup.SurvivalLevelSetupEnumerator(SurvivalSetupManager);
        }

        [System.Serializable]
        internal sealed class SurvivalLevelSetupEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameManager SurvivalOwner;

            public SurvivalLevelSetupEnumerator(GameManager self_)
            {
                SurvivalOwner = self_;
            }

            /// <summary>
            /// After a 0.1-second wait, the second call does all the work and ends. Unlike
            /// ChapterTwoLevelLoad, it waits on no load coroutines.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        if ((SurvivalOwner.Street || SurvivalOwner.Lobby))
                        {
                            SurvivalOwner.TrashCount = SurvivalOwner.CountToTrash;
                        }
                        // Survival Score is reset to 0 in PlayerPrefs and read straight back, so
                        // SurvivalScore starts at 0 and any earlier stored survival score is
                        // overwritten.
                        PlayerPrefs.SetInt("Survival Score", 0);
                        SurvivalOwner.SurvivalScore = PlayerPrefs.GetInt("Survival Score");
                        // The kill text is filled from kills as it stands before the reset a few
                        // lines below, so it shows the count carried over from before this set-up.
                        SurvivalOwner.KillsLeftText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", SurvivalOwner.kills.ToString());
                        SurvivalOwner.KillsLeftTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", SurvivalOwner.kills.ToString());
                        SurvivalOwner.StoreMoneytext.text = " ";
                        SurvivalOwner.StoreMoneytextShadow.text = " ";
                        SurvivalOwner.ScoreText.text = " ";
                        SurvivalOwner.ScoreTextShadow.text = " ";
                        SurvivalOwner.LevelText.text = " ";
                        SurvivalOwner.LevelTextShadow.text = " ";
                        // The money background is hidden for survival, matching the blanked money
                        // text; ChapterTwoLevelLoad turns it back on.
                        SurvivalOwner.MoneyBK.renderer.enabled = false;
                        SurvivalOwner.kills = 0;
                        SurvivalOwner.HeadKills = 0;
                        SurvivalOwner.AccuracyKills = 0;
                        SurvivalOwner.ShotsHit = 0;
                        SurvivalOwner.ShotsFired = 0;
                        SurvivalOwner.LevelScore = 0;
                        SurvivalOwner.MoneyLevel = 0;
                        SurvivalOwner.LevelComplete = false;
                        // The spawner is found before SurvivalLevelChapterTwo is called, in the
                        // same order the chapter loader uses before its dispatch.
                        SurvivalOwner.EnemySpawner = (EnemySpawn)Object.FindObjectOfType(typeof(EnemySpawn));
                        SurvivalOwner.SurvivalLevelChapterTwo();
                        YieldDefault(1);
                        return false;
                }
                // Same roll as the chapter loader: 12 to 19, or 5 to 7 in a parking level.
                SurvivalOwner.CountToTrash = Random.Range(12, 20);
                if (SurvivalOwner.ParkingLevel)
                {
                    SurvivalOwner.CountToTrash = Random.Range(5, 8);
                }
                _current = new WaitForSeconds(0.1f);
                _state = 2;
                return true;
            }
        }
    }

    /// <summary>
    /// Generator for level one. It sets the kill goal, the ammo drops and four waves of spawner
    /// settings, waits 2 seconds, then starts the spawner's own Spawn coroutine. Levels two and
    /// three below follow the same two steps with other numbers and a 1-second wait.
    /// </summary>
    [System.Serializable]
    internal sealed class LevelOneSetup : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal GameManager LevelOneManager;

        public LevelOneSetup(GameManager self_)
        {
            LevelOneManager = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameManager.LevelOneSetup.LevelOneSetupEnumerator(LevelOneManager);
        }

        [System.Serializable]
        internal sealed class LevelOneSetupEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameManager LevelOneOwner;

            public LevelOneSetupEnumerator(GameManager self_)
            {
                LevelOneOwner = self_;
            }

            /// <summary>
            /// All settings are written on the first call, and Spawn is started only on the second
            /// call after the wait, so every value below is in place before Spawn begins.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        // Spawn is started on the spawner itself, so the coroutine belongs to the
                        // spawner object, not to the GameManager. Stopping the GameManager's
                        // coroutines does not stop it.
                        LevelOneOwner.EnemySpawner.StartCoroutine(LevelOneOwner.EnemySpawner.Spawn());
                        YieldDefault(1);
                        return false;
                }
                // Level one needs 10 kills and has 3 ammo drops. The numbered spawner fields come
                // in four sets, 01 to 04. Each set has its own amount, spawn type, enemy index,
                // random selection, available types, on-screen cap and spawn time.
                LevelOneOwner.KillsNeeded = 10;
                LevelOneOwner.AmmoDropInLevel = 3;
                // Numbers01 and Numbers02 are fresh arrays of boxed ints; here Numbers02 has four
                // entries against two in Numbers01.
                LevelOneOwner.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 1 });
                LevelOneOwner.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 1, 2, 3 });
                LevelOneOwner.EnemySpawner.Amount01 = 3;
                LevelOneOwner.EnemySpawner.Amount02 = 5;
                LevelOneOwner.EnemySpawner.Amount03 = 2;
                LevelOneOwner.EnemySpawner.Amount04 = 2;
                LevelOneOwner.EnemySpawner.SpawnTypeWave01 = 1;
                LevelOneOwner.EnemySpawner.SpawnTypeWave02 = 1;
                LevelOneOwner.EnemySpawner.SpawnTypeWave03 = 1;
                LevelOneOwner.EnemySpawner.SpawnTypeWave04 = 1;
                LevelOneOwner.EnemySpawner.EnemyIndex01 = 0;
                LevelOneOwner.EnemySpawner.EnemyIndex02 = 0;
                LevelOneOwner.EnemySpawner.EnemyIndex03 = 0;
                LevelOneOwner.EnemySpawner.EnemyIndex04 = 0;
                LevelOneOwner.EnemySpawner.RandomSelection01 = 1;
                LevelOneOwner.EnemySpawner.RandomSelection02 = 1;
                LevelOneOwner.EnemySpawner.RandomSelection03 = 1;
                LevelOneOwner.EnemySpawner.RandomSelection04 = 1;
                LevelOneOwner.EnemySpawner.EnemysTypeAvailable01 = 4;
                LevelOneOwner.EnemySpawner.EnemysTypeAvailable02 = 2;
                LevelOneOwner.EnemySpawner.EnemysTypeAvailable03 = 4;
                LevelOneOwner.EnemySpawner.EnemysTypeAvailable04 = 4;
                LevelOneOwner.EnemySpawner.MaxEnemysOnScreen01 = 3;
                LevelOneOwner.EnemySpawner.MaxEnemysOnScreen02 = 5;
                LevelOneOwner.EnemySpawner.MaxEnemysOnScreen03 = 4;
                LevelOneOwner.EnemySpawner.MaxEnemysOnScreen04 = 1;
                LevelOneOwner.EnemySpawner.SpawnTime01 = 3;
                LevelOneOwner.EnemySpawner.SpawnTime02 = 2;
                LevelOneOwner.EnemySpawner.SpawnTime03 = 3;
                LevelOneOwner.EnemySpawner.SpawnTime04 = 3;
                _current = new WaitForSeconds(2f);
                _state = 2;
                return true;
            }
        }
    }

    /// <summary>
    /// Generator for level two, with the same two steps as level one.
    /// </summary>
    [System.Serializable]
    internal sealed class LevelTwoSetup : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal GameManager LevelTwoManager;

        public LevelTwoSetup(GameManager self_)
        {
            LevelTwoManager = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameManager.LevelTwoSetup.LevelTwoSetupEnumerator(LevelTwoManager);
        }

        [System.Serializable]
        internal sealed class LevelTwoSetupEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameManager LevelTwoOwner;

            public LevelTwoSetupEnumerator(GameManager self_)
            {
                LevelTwoOwner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        LevelTwoOwner.EnemySpawner.StartCoroutine(LevelTwoOwner.EnemySpawner.Spawn());
                        YieldDefault(1);
                        return false;
                }
                // Level two needs 15 kills and has 3 ammo drops. Waves 03 and 04 use spawn type 2,
                // where level one used 1 for all four waves. The wait before Spawn is 1 second.
                LevelTwoOwner.KillsNeeded = 15;
                LevelTwoOwner.AmmoDropInLevel = 3;
                LevelTwoOwner.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 2 });
                LevelTwoOwner.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 2 });
                LevelTwoOwner.EnemySpawner.Amount01 = 5;
                LevelTwoOwner.EnemySpawner.Amount02 = 3;
                LevelTwoOwner.EnemySpawner.Amount03 = 7;
                LevelTwoOwner.EnemySpawner.Amount04 = 5;
                LevelTwoOwner.EnemySpawner.SpawnTypeWave01 = 1;
                LevelTwoOwner.EnemySpawner.SpawnTypeWave02 = 1;
                LevelTwoOwner.EnemySpawner.SpawnTypeWave03 = 2;
                LevelTwoOwner.EnemySpawner.SpawnTypeWave04 = 2;
                LevelTwoOwner.EnemySpawner.EnemyIndex01 = 2;
                LevelTwoOwner.EnemySpawner.EnemyIndex02 = 0;
                LevelTwoOwner.EnemySpawner.EnemyIndex03 = 2;
                LevelTwoOwner.EnemySpawner.EnemyIndex04 = 0;
                LevelTwoOwner.EnemySpawner.RandomSelection01 = 1;
                LevelTwoOwner.EnemySpawner.RandomSelection02 = 1;
                LevelTwoOwner.EnemySpawner.RandomSelection03 = 1;
                LevelTwoOwner.EnemySpawner.RandomSelection04 = 1;
                LevelTwoOwner.EnemySpawner.EnemysTypeAvailable01 = 4;
                LevelTwoOwner.EnemySpawner.EnemysTypeAvailable02 = 4;
                LevelTwoOwner.EnemySpawner.EnemysTypeAvailable03 = 4;
                LevelTwoOwner.EnemySpawner.EnemysTypeAvailable04 = 4;
                LevelTwoOwner.EnemySpawner.MaxEnemysOnScreen01 = 4;
                LevelTwoOwner.EnemySpawner.MaxEnemysOnScreen02 = 5;
                LevelTwoOwner.EnemySpawner.MaxEnemysOnScreen03 = 5;
                LevelTwoOwner.EnemySpawner.MaxEnemysOnScreen04 = 3;
                LevelTwoOwner.EnemySpawner.SpawnTime01 = 3;
                LevelTwoOwner.EnemySpawner.SpawnTime02 = 2;
                LevelTwoOwner.EnemySpawner.SpawnTime03 = 2;
                LevelTwoOwner.EnemySpawner.SpawnTime04 = 3;
                _current = new WaitForSeconds(1f);
                _state = 2;
                return true;
            }
        }
    }

    /// <summary>
    /// Generator for level three, with the same two steps as levels one and two.
    /// </summary>
    [System.Serializable]
    internal sealed class LevelThreeSetup : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal GameManager LevelThreeManager;

        public LevelThreeSetup(GameManager self_)
        {
            LevelThreeManager = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameManager.LevelThreeSetup.LevelThreeSetupEnumerator(LevelThreeManager);
        }

        [System.Serializable]
        internal sealed class LevelThreeSetupEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameManager LevelThreeOwner;

            public LevelThreeSetupEnumerator(GameManager self_)
            {
                LevelThreeOwner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        LevelThreeOwner.EnemySpawner.StartCoroutine(LevelThreeOwner.EnemySpawner.Spawn());
                        YieldDefault(1);
                        return false;
                }
                // Level three needs 20 kills and has 4 ammo drops. Waves 02 to 04 use spawn type
                // 2, only wave 03 uses random selection 2, and every wave has 2 enemy types
                // available.
                LevelThreeOwner.KillsNeeded = 20;
                LevelThreeOwner.AmmoDropInLevel = 4;
                LevelThreeOwner.EnemySpawner.Numbers01 = new UnityScript.Lang.Array(new object[] { 0, 2 });
                // Numbers02 has three entries here, while both arrays in level two had two.
                LevelThreeOwner.EnemySpawner.Numbers02 = new UnityScript.Lang.Array(new object[] { 0, 9, 2 });
                LevelThreeOwner.EnemySpawner.Amount01 = 5;
                LevelThreeOwner.EnemySpawner.Amount02 = 5;
                LevelThreeOwner.EnemySpawner.Amount03 = 7;
                LevelThreeOwner.EnemySpawner.Amount04 = 3;
                LevelThreeOwner.EnemySpawner.SpawnTypeWave01 = 1;
                LevelThreeOwner.EnemySpawner.SpawnTypeWave02 = 2;
                LevelThreeOwner.EnemySpawner.SpawnTypeWave03 = 2;
                LevelThreeOwner.EnemySpawner.SpawnTypeWave04 = 2;
                LevelThreeOwner.EnemySpawner.EnemyIndex01 = 9;
                LevelThreeOwner.EnemySpawner.EnemyIndex02 = 6;
                LevelThreeOwner.EnemySpawner.EnemyIndex03 = 6;
                LevelThreeOwner.EnemySpawner.EnemyIndex04 = 3;
                LevelThreeOwner.EnemySpawner.RandomSelection01 = 1;
                LevelThreeOwner.EnemySpawner.RandomSelection02 = 1;
                LevelThreeOwner.EnemySpawner.RandomSelection03 = 2;
                LevelThreeOwner.EnemySpawner.RandomSelection04 = 1;
                LevelThreeOwner.EnemySpawner.EnemysTypeAvailable01 = 2;
                LevelThreeOwner.EnemySpawner.EnemysTypeAvailable02 = 2;
                LevelThreeOwner.EnemySpawner.EnemysTypeAvailable03 = 2;
                LevelThreeOwner.EnemySpawner.EnemysTypeAvailable04 = 2;
                LevelThreeOwner.EnemySpawner.MaxEnemysOnScreen01 = 4;
                LevelThreeOwner.EnemySpawner.MaxEnemysOnScreen02 = 5;
                LevelThreeOwner.EnemySpawner.MaxEnemysOnScreen03 = 6;
                LevelThreeOwner.EnemySpawner.MaxEnemysOnScreen04 = 3;
                LevelThreeOwner.EnemySpawner.SpawnTime01 = 3;
                LevelThreeOwner.EnemySpawner.SpawnTime02 = 2;
                LevelThreeOwner.EnemySpawner.SpawnTime03 = 2;
                LevelThreeOwner.EnemySpawner.SpawnTime04 = 2;
                _current = new WaitForSeconds(1f);
                _state = 2;
                return true;
            }
        }
    }

    [System.Serializable]
    internal sealed partial class EmptyLevelSetup : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// The manager handed to each enumerator, which keeps its own reference to it in
        /// EmptySetupOwner.
        /// </summary>
        internal GameManager EmptySetupManager;

        public EmptyLevelSetup(GameManager self_)
        {
            EmptySetupManager = self_;
        }

        /// <summary>
        /// Each call builds a new enumerator over the same manager, so every enumeration starts
        /// from its first state.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameManager.EmptyLevelSetup.EmptyLevelSetupEnumerator(EmptySetupManager);
        }

        [System.Serializable]
        internal sealed partial class EmptyLevelSetupEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameManager EmptySetupOwner;

            public EmptyLevelSetupEnumerator(GameManager self_)
            {
                EmptySetupOwner = self_;
            }
        }
    }
}
