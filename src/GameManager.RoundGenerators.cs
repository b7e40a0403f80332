/*
 * Runs GameManager's round transitions as Boo generator enumerators that Unity steps as
 * coroutines: level completion, game over, survival start, loading a numbered level, resetting a
 * chapter for its boss level, and the boss-defeat sequence's state. A generator hands the owning
 * GameManager to a fresh enumerator. Each MoveNext switches on _state, does one stretch of work,
 * then calls Yield with the next state and a wait object, so the following call resumes at that
 * case. The sequences share the same GameManager fields and static scene references, and keep
 * progress in PlayerPrefs keys that the load and reset paths read back. State 1 is the finished
 * state: final steps call YieldDefault(1) and return false, and any later MoveNext hits case 1 and
 * stops.
 */
using System;

public partial class GameManager : UnityEngine.MonoBehaviour
{
    internal sealed partial class LevelCompleteGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal sealed partial class LevelCompleteEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Every run refreshes the kill counter, ammo, trash and the kill label. It goes
            /// further only when kills reach KillsNeeded outside survival and boss mode and the
            /// level is not yet complete. Then, across states 2 to 5, it saves stats, fades out,
            /// resets counters, advances the chapter level and loads scene 15. Setting
            /// LevelComplete on the way blocks a second run from repeating that work.
            /// </summary>
            public override bool MoveNext()
            {
                // States without their own case, including the one a fresh enumerator starts in,
                // fall to default.
                switch (_state)
                {
                    default:
                        // KillsLeft is the remaining count clamped at zero: KillsNeeded 20 with
                        // kills 23 gives -3, which becomes 0, so the label never shows a negative
                        // number.
                        Owner.KillsLeft = Owner.KillsNeeded - Owner.kills;
                        if (Owner.KillsLeft <= 0)
                        {
                            Owner.KillsLeft = 0;
                        }
                        // Refills only when ammo is used up and AmmoDroped is set. Clearing
                        // AmmoDroped makes the 50-round refill happen once per drop rather than on
                        // every run.
                        if (Owner.AmmoCount <= 0 && Owner.AmmoDroped)
                        {
                            Owner.AmmoCount = 50;
                            Owner.AmmoDroped = false;
                        }
                        // Trash restocks only in Street or Lobby, once TrashCount has run down to
                        // zero and while the level is unfinished. The counter is reset to
                        // CountToTrash, the value picked by the start coroutines.
                        if ((Owner.Street || Owner.Lobby) && (Owner.TrashCount <= 0 && !Owner.LevelComplete))
                        {
                            // The street branch is skipped when Lobby is also set, so with both
                            // flags on only the LobbySet path runs.
                            if (Owner.Street && !Owner.Lobby)
                            {
                                // FindObjectOfType returns the first active StreetSet in the
                                // scene, or null if there is none. The result goes into a static
                                // field shared by all GameManager code.
                                GameManager.TrashSpawner = (StreetSet)UnityEngine.Object.FindObjectOfType(typeof(StreetSet));
                            }
                            if (Owner.Lobby)
                            {
                                GameManager.TrashSpawnerLobby = (LobbySet)UnityEngine.Object.FindObjectOfType(typeof(LobbySet));
                            }
                            // The counter is reset even when no spawn follows, so the next restock
                            // waits until TrashCount is back at zero.
                            Owner.TrashCount = Owner.CountToTrash;
                            // TrashShoterLive suppresses only the spawn call; the counter reset
                            // above still happens.
                            if (!Owner.TrashShoterLive)
                            {
                                if (Owner.Street && !Owner.Lobby)
                                {
                                    GameManager.TrashSpawner.SpawnTrash();
                                }
                                if (Owner.Lobby)
                                {
                                    // The lobby spawner's SpawnTrash is started as a coroutine on
                                    // that object, while the street spawner's SpawnTrash is called
                                    // directly.
                                    GameManager.TrashSpawnerLobby.StartCoroutine_Auto(GameManager.TrashSpawnerLobby.SpawnTrash());
                                }
                            }
                        }
                        // In normal levels the label shows remaining kills; in survival it shows
                        // the running kill total. Boss mode leaves the label untouched in both
                        // cases.
                        if (!Owner.SurvivalMode)
                        {
                            if (!Owner.BossMode)
                            {
                                Owner.KillsLeftText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", Owner.KillsLeft.ToString());
                                Owner.KillsLeftTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", Owner.KillsLeft.ToString());
                            }
                        }
                        else if (Owner.SurvivalMode && !Owner.BossMode)
                        {
                            // Survival shows kills itself, since it has no target to count down
                            // to.
                            Owner.KillsLeftText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", Owner.kills.ToString());
                            Owner.KillsLeftTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", Owner.kills.ToString());
                        }
                        // FinalPuppet fires once kills is one short of the target, e.g.
                        // KillsNeeded 20 with kills 19. It is called again on every run while this
                        // holds, until LevelComplete is set.
                        if (Owner.kills >= Owner.KillsNeeded - 1 && !Owner.LevelComplete && !Owner.SurvivalMode)
                        {
                            GameManager.PlayerControls = (FirstPersonControl)UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl));
                            GameManager.PlayerControls.FinalPuppet();
                        }
                        // Everything below needs the target reached and runs once per level,
                        // because LevelComplete, set next, makes later runs return here. Survival
                        // and boss mode never finish a level through this path.
                        if (Owner.kills < Owner.KillsNeeded || Owner.LevelComplete || Owner.SurvivalMode || Owner.BossMode)
                        {
                            return false;
                        }
                        Owner.LevelComplete = true;
                        // Only chapter one writes the running total to "Player Score" here.
                        if (Owner.Chapter01)
                        {
                            UnityEngine.PlayerPrefs.SetInt("Player Score", Owner.Score);
                        }
                        UnityEngine.PlayerPrefs.SetInt("Kills", Owner.kills);
                        UnityEngine.PlayerPrefs.SetInt("HeadKills", Owner.HeadKills);
                        // Accuracy is an integer percentage: 7 hits from 9 shots gives 700 / 9 =
                        // 77. The cap of 100 covers ShotsHit exceeding ShotsFired. With no shots
                        // fired, 0 is stored and no division happens.
                        if (Owner.ShotsFired != 0)
                        {
                            Owner.AccuracyKills = Owner.ShotsHit * 100 / Owner.ShotsFired;
                            if (Owner.AccuracyKills > 100)
                            {
                                Owner.AccuracyKills = 100;
                            }
                            UnityEngine.PlayerPrefs.SetInt("Accuracy", Owner.AccuracyKills);
                        }
                        else
                        {
                            if (Owner.ShotsFired == 0)
                            {
                                UnityEngine.PlayerPrefs.SetInt("Accuracy", 0);
                            }
                        }
                        UnityEngine.PlayerPrefs.SetInt("LevelScore", Owner.LevelScore);
                        // The overall totals add this level's counts to the values read at level
                        // load. OverallKills and OverallHeadKills themselves are not changed here.
                        UnityEngine.PlayerPrefs.SetInt("Overall Kills", Owner.OverallKills + Owner.kills);
                        UnityEngine.PlayerPrefs.SetInt("Overall Head Kills", Owner.OverallHeadKills + Owner.HeadKills);
                        // Looked up again so that LevelComplete runs on the FirstPersonControl
                        // present in the current scene.
                        GameManager.PlayerControls = (FirstPersonControl)UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl));
                        GameManager.PlayerControls.StartCoroutine_Auto(GameManager.PlayerControls.LevelComplete());
                        // FadeSprite is only located here; its fade starts in state 2, after the
                        // wait.
                        GameManager.FadeSprite = (FadeToBlackLevel)UnityEngine.Object.FindObjectOfType(typeof(FadeToBlackLevel));
                        // WaitForSeconds counts scaled game time, so this pauses two seconds at
                        // timeScale 1 before resuming at case 2.
                        return Yield(2, new UnityEngine.WaitForSeconds(2f));
                    // The finished state set by YieldDefault(1) in state 5; any further MoveNext
                    // just reports the end.
                    case 1:
                        return false;
                    case 2:
                        // SaveMoney is started and not waited on. MoneyLevel is written straight
                        // after, and the music and screen fades then run side by side during the
                        // next two-second wait.
                        Owner.StartCoroutine_Auto(Owner.SaveMoney());
                        UnityEngine.PlayerPrefs.SetInt("MoneyLevel", Owner.MoneyLevel);
                        GameManager.GameMusic = (Music)UnityEngine.Object.FindObjectOfType(typeof(Music));
                        GameManager.GameMusic.StartCoroutine_Auto(GameManager.GameMusic.MusicFade());
                        GameManager.FadeSprite.StartCoroutine_Auto(GameManager.FadeSprite.FadeToBlack());
                        return Yield(3, new UnityEngine.WaitForSeconds(2f));
                    case 3:
                        // EnemySpawner is the reference found by the start coroutines and is used
                        // here without a new lookup. Spawning and puppets are stopped before the
                        // per-level counters and labels are cleared.
                        Owner.EnemySpawner.StopSpawn();
                        Owner.EnemysBroadcast = (EnemysWinBroadcast)UnityEngine.Object.FindObjectOfType(typeof(EnemysWinBroadcast));
                        Owner.EnemysBroadcast.StopAllPuppets();
                        Owner.kills = 0;
                        Owner.HeadKills = 0;
                        Owner.AccuracyKills = 0;
                        Owner.ShotsHit = 0;
                        Owner.ShotsFired = 0;
                        Owner.LevelScore = 0;
                        Owner.MoneyLevel = 0;
                        Owner.EnemysSpawned = 0;
                        Owner.EnemysOnScreen = 0;
                        Owner.KillsLeftText.text = " ";
                        Owner.KillsLeftTextShadow.text = " ";
                        Owner.StoreMoneytext.text = " ";
                        Owner.StoreMoneytextShadow.text = " ";
                        Owner.ScoreText.text = " ";
                        Owner.ScoreTextShadow.text = " ";
                        Owner.LevelText.text = " ";
                        Owner.LevelTextShadow.text = " ";
                        Owner.HideText();
                        // Chapter one saves the new level number at once, and a later LevelLoad
                        // run reads it back from "GameLevel".
                        if (Owner.Chapter01)
                        {
                            Owner.Level = Owner.Level + 1;
                            UnityEngine.PlayerPrefs.SetInt("NewGame", 1);
                            UnityEngine.PlayerPrefs.SetInt("GameLevel", Owner.Level);
                            // From level 40 on, LevelAfter cycles through 0 to 3 across
                            // completions. When the new level is exactly 40 it stores 0; each
                            // later completion adds one to the stored value, and 4 wraps to 0.
                            // Example: stored 3 at new level 44 becomes 4, which is reset and
                            // saved as 0.
                            if (Owner.Level >= 40)
                            {
                                Owner.LevelAfter = UnityEngine.PlayerPrefs.GetInt("LevelAfterLevel");
                                Owner.LevelAfter = Owner.LevelAfter + 1;
                                if (Owner.Level == 40)
                                {
                                    Owner.LevelAfter = 0;
                                }
                                UnityEngine.PlayerPrefs.SetInt("LevelAfterLevel", Owner.LevelAfter);
                                if (Owner.LevelAfter >= 4)
                                {
                                    Owner.LevelAfter = 0;
                                    UnityEngine.PlayerPrefs.SetInt("LevelAfterLevel", Owner.LevelAfter);
                                }
                            }
                            // ImageAfter follows the same pattern from level 24 with a cycle of
                            // 16. New level 24 stores 0, later completions store 1, 2 and so on up
                            // to 15, and 16 wraps back to 0.
                            if (Owner.Level >= 24)
                            {
                                Owner.ImageAfter = UnityEngine.PlayerPrefs.GetInt("ImageAfterImage");
                                Owner.ImageAfter = Owner.ImageAfter + 1;
                                if (Owner.Level == 24)
                                {
                                    Owner.ImageAfter = 0;
                                }
                                UnityEngine.PlayerPrefs.SetInt("ImageAfterImage", Owner.ImageAfter);
                                if (Owner.ImageAfter >= 16)
                                {
                                    Owner.ImageAfter = 0;
                                    UnityEngine.PlayerPrefs.SetInt("ImageAfterImage", Owner.ImageAfter);
                                }
                            }
                        }
                        else
                        {
                            // Chapter two advances Level02, calls SaveChapter02 right after the
                            // increment and sets "NewGameChapterTwo"; chapter one's "GameLevel" is
                            // left as it is.
                            if (Owner.Chapter02)
                            {
                                Owner.Level02 = Owner.Level02 + 1;
                                Owner.SaveChapter02();
                                UnityEngine.PlayerPrefs.SetInt("NewGameChapterTwo", 1);
                                // Chapter two's LevelAfter cycle uses its own key, starts at new
                                // level 25 and has five values, 0 to 4, wrapping at 5.
                                if (Owner.Level02 >= 25)
                                {
                                    Owner.LevelAfter = UnityEngine.PlayerPrefs.GetInt("LevelAfterLevelChapterTwo");
                                    Owner.LevelAfter = Owner.LevelAfter + 1;
                                    if (Owner.Level02 == 25)
                                    {
                                        Owner.LevelAfter = 0;
                                    }
                                    UnityEngine.PlayerPrefs.SetInt("LevelAfterLevelChapterTwo", Owner.LevelAfter);
                                    if (Owner.LevelAfter >= 5)
                                    {
                                        Owner.LevelAfter = 0;
                                        UnityEngine.PlayerPrefs.SetInt("LevelAfterLevelChapterTwo", Owner.LevelAfter);
                                    }
                                }
                                // This image cycle uses the same "ImageAfterImage" key as chapter
                                // one, so both chapters advance and reset one stored counter.
                                if (Owner.Level02 >= 24)
                                {
                                    Owner.ImageAfter = UnityEngine.PlayerPrefs.GetInt("ImageAfterImage");
                                    Owner.ImageAfter = Owner.ImageAfter + 1;
                                    if (Owner.Level02 == 24)
                                    {
                                        Owner.ImageAfter = 0;
                                    }
                                    UnityEngine.PlayerPrefs.SetInt("ImageAfterImage", Owner.ImageAfter);
                                    if (Owner.ImageAfter >= 16)
                                    {
                                        Owner.ImageAfter = 0;
                                        UnityEngine.PlayerPrefs.SetInt("ImageAfterImage", Owner.ImageAfter);
                                    }
                                }
                            }
                        }
                        // All five scene flags are cleared. The trash logic above and in the start
                        // coroutines checks Street and Lobby.
                        Owner.StageNight = false;
                        Owner.Street = false;
                        Owner.StreetNight = false;
                        Owner.Lobby = false;
                        Owner.Corridor = false;
                        // The value read from "weapon3" is passed to ReduceOnePerkAmount unless it
                        // is -1. PlayerPrefs.GetInt returns 0 for a missing key, so only an
                        // explicit -1 skips the call.
                        PerkIndex = UnityEngine.PlayerPrefs.GetInt("weapon3");
                        if (PerkIndex != -1)
                        {
                            // Yielding the Coroutine object makes Unity resume this enumerator at
                            // state 4 only after ReduceOnePerkAmount has finished.
                            return Yield(4, Owner.StartCoroutine(Owner.ReduceOnePerkAmount(PerkIndex)));
                        }
                        return Yield(5, new UnityEngine.WaitForSeconds(0.5f));
                    case 4:
                        // Both routes meet at the same half-second wait, so the perk step only
                        // adds its own duration before state 5.
                        return Yield(5, new UnityEngine.WaitForSeconds(0.5f));
                    case 5:
                        // LoadLevel(15) replaces the current scene. YieldDefault(1) marks the run
                        // finished in case MoveNext is called again.
                        UnityEngine.Application.LoadLevel(15);
                        YieldDefault(1);
                        return false;
                }
            }
        }
    }
    /// <summary>
    /// Game-over sequence. It slows time and disables input. Survival then shows its results, fades
    /// and loads scene 11; other modes save money, reset counters and open the game-over menu.
    /// </summary>
    [Serializable()]
    internal sealed class GameOverGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        /// <summary>
        /// The GameManager whose fields the sequence reads and resets; handed unchanged to each
        /// enumerator.
        /// </summary>
        internal GameManager Owner;
        public GameOverGenerator(GameManager self_) : base()
        {
            Owner = self_;
        }
        /// <summary>
        /// Each call returns a new enumerator at the default case, so enumerating twice runs the
        /// sequence twice. Only Owner's fields are shared between runs.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new GameManager.GameOverGenerator.GameOverEnumerator(Owner);
        }
        [Serializable()]
        internal sealed class GameOverEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Holds the value read from "weapon3"; -1 skips the perk reduction.
            /// </summary>
            internal int PerkIndex;
            internal GameManager Owner;
            public GameOverEnumerator(GameManager self_) : base()
            {
                Owner = self_;
            }
            /// <summary>
            /// After default, survival goes through states 4, 5 and 6 (results, fade, scene load).
            /// Other modes go to state 3, passing through state 2 when a perk reduction is awaited,
            /// and open the game-over menu there.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // A level that has already been completed cannot also end in game over;
                        // the run stops before touching time scale or input.
                        if (Owner.LevelComplete)
                        {
                            return false;
                        }
                        // Every object used in later states is looked up now and kept in statics,
                        // except FadeSprite and GameMusic, which state 5 finds itself.
                        GameManager.moveTouchPadTexture = (GuiTextureAlpha)UnityEngine.Object.FindObjectOfType(typeof(GuiTextureAlpha));
                        GameManager.moveTouchPad = (Joystick)UnityEngine.Object.FindObjectOfType(typeof(Joystick));
                        GameManager.joystick = (JoystickR)UnityEngine.Object.FindObjectOfType(typeof(JoystickR));
                        GameManager.PlayerControls = (FirstPersonControl)UnityEngine.Object.FindObjectOfType(typeof(FirstPersonControl));
                        GameManager.GameOverMenu = (GameOverActive)UnityEngine.Object.FindObjectOfType(typeof(GameOverActive));
                        GameManager.GameOverSurvival = (GameOverSurvivalActive)UnityEngine.Object.FindObjectOfType(typeof(GameOverSurvivalActive));
                        // timeScale 0.4 slows the game and stretches every scaled wait below.
                        // WaitForSeconds(1f) lasts 2.5 real seconds, and each two-second wait
                        // before state 5 lasts 5.
                        UnityEngine.Time.timeScale = 0.4f;
                        GameManager.moveTouchPadTexture.Opacity();
                        GameManager.moveTouchPad.enabled = false;
                        GameManager.joystick.enabled = false;
                        GameManager.PlayerControls.enabled = false;
                        // Survival stores only its kill and accuracy figures and skips the money
                        // save and counter reset of the other path; its counters are zeroed in
                        // state 6.
                        if (Owner.SurvivalMode)
                        {
                            UnityEngine.PlayerPrefs.SetInt("Kills", Owner.kills);
                            UnityEngine.PlayerPrefs.SetInt("HeadKills", Owner.HeadKills);
                            // Same integer percentage as level completion: 3 hits of 12 shots is
                            // 300 / 12 = 25, capped at 100. No shots stores 0.
                            if (Owner.ShotsFired != 0)
                            {
                                Owner.AccuracyKills = Owner.ShotsHit * 100 / Owner.ShotsFired;
                                if (Owner.AccuracyKills > 100)
                                {
                                    Owner.AccuracyKills = 100;
                                }
                                UnityEngine.PlayerPrefs.SetInt("Accuracy", Owner.AccuracyKills);
                            }
                            else
                            {
                                if (Owner.ShotsFired == 0)
                                {
                                    UnityEngine.PlayerPrefs.SetInt("Accuracy", 0);
                                }
                            }
                            // At timeScale 0.4 this second of game time lasts 2.5 real seconds
                            // before the survival results appear.
                            return Yield(4, new UnityEngine.WaitForSeconds(1f));
                        }
                        // SaveMoney runs without being awaited; the counters below are cleared
                        // right away.
                        Owner.StartCoroutine_Auto(Owner.SaveMoney());
                        // Achivment is called only when the run ends with zero kills. The check
                        // happens before kills is reset below.
                        if (Owner.kills == 0)
                        {
                            Owner.Achivment();
                        }
                        Owner.EnemysSpawned = 0;
                        Owner.EnemysOnScreen = 0;
                        Owner.kills = 0;
                        Owner.HeadKills = 0;
                        Owner.AccuracyKills = 0;
                        Owner.MoneyLevel = 0;
                        Owner.StageNight = false;
                        Owner.Street = false;
                        Owner.StreetNight = false;
                        Owner.Lobby = false;
                        Owner.Corridor = false;
                        // Boss mode never reduces the perk. Other modes wait for
                        // ReduceOnePerkAmount to finish (state 2) before the two-second wait of
                        // state 3.
                        if (!Owner.BossMode)
                        {
                            PerkIndex = UnityEngine.PlayerPrefs.GetInt("weapon3");
                            if (PerkIndex != -1)
                            {
                                return Yield(2, Owner.StartCoroutine(Owner.ReduceOnePerkAmount(PerkIndex)));
                            }
                        }
                        // Still under timeScale 0.4, so this two-second wait lasts 5 real seconds
                        // before the menu opens.
                        return Yield(3, new UnityEngine.WaitForSeconds(2f));
                    case 1:
                        return false;
                    case 2:
                        return Yield(3, new UnityEngine.WaitForSeconds(2f));
                    case 3:
                        // The menu opens while timeScale is still 0.4; unlike survival's state 5,
                        // this path does not set it back to 1.
                        GameManager.GameOverMenu.ActivateChildren();
                        YieldDefault(1);
                        return false;
                    case 4:
                        // Survival shows its own result screen and keeps going, unlike state 3,
                        // which ends the sequence.
                        GameManager.GameOverSurvival.ActivateChildren();
                        return Yield(5, new UnityEngine.WaitForSeconds(2f));
                    case 5:
                        // Time returns to normal speed here, so the following two-second wait
                        // lasts two real seconds.
                        UnityEngine.Time.timeScale = 1f;
                        GameManager.FadeSprite = (FadeToBlackLevel)UnityEngine.Object.FindObjectOfType(typeof(FadeToBlackLevel));
                        GameManager.GameMusic = (Music)UnityEngine.Object.FindObjectOfType(typeof(Music));
                        GameManager.GameMusic.StartCoroutine_Auto(GameManager.GameMusic.MusicFade());
                        GameManager.FadeSprite.StartCoroutine_Auto(GameManager.FadeSprite.FadeToBlackNose());
                        return Yield(6, new UnityEngine.WaitForSeconds(2f));
                    case 6:
                        Owner.EnemysSpawned = 0;
                        Owner.EnemysOnScreen = 0;
                        Owner.kills = 0;
                        Owner.HeadKills = 0;
                        Owner.AccuracyKills = 0;
                        Owner.MoneyLevel = 0;
                        // Before the scene changes, "weapon1" and "weapon2" are overwritten with
                        // the fixed values 7 and 1 and the counters are zeroed again.
                        // LoadLevel(11) then replaces the scene.
                        UnityEngine.PlayerPrefs.SetInt("weapon1", 7);
                        UnityEngine.PlayerPrefs.SetInt("weapon2", 1);
                        Owner.HideText();
                        UnityEngine.Application.LoadLevel(11);
                        YieldDefault(1);
                        return false;
                }
            }
        }
    }
    /// <summary>
    /// Starts a survival round. It picks the trash count, waits briefly, clears the labels and
    /// round counters, finds the enemy spawner and hands off to the normal or XMAS survival setup.
    /// </summary>
    [Serializable()]
    internal sealed class SurvivalStartGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        internal GameManager Owner;
        public SurvivalStartGenerator(GameManager self_) : base()
        {
            Owner = self_;
        }
        /// <summary>
        /// A new enumerator per call, so each run starts again at the default case.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameManager.SurvivalStartGenerator.SurvivalStartEnumerator(Owner);
        }
        [Serializable()]
        internal sealed class SurvivalStartEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameManager Owner;
            public SurvivalStartEnumerator(GameManager self_) : base()
            {
                Owner = self_;
            }
            /// <summary>
            /// Two steps: default picks CountToTrash and waits 0.1 s; case 2 resets, sets up and
            /// ends.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // Random.Range with int arguments excludes the upper bound, so
                        // CountToTrash is 10 to 14.
                        Owner.CountToTrash = UnityEngine.Random.Range(10, 15);
                        return Yield(2, new UnityEngine.WaitForSeconds(0.1f));
                    case 1:
                        return false;
                    case 2:
                        // TrashCount is primed only when Street or Lobby is already set; otherwise
                        // it keeps its old value.
                        if ((Owner.Street || Owner.Lobby))
                        {
                            Owner.TrashCount = Owner.CountToTrash;
                        }
                        // The stored survival score is zeroed and read back, so SurvivalScore
                        // starts the round at 0.
                        UnityEngine.PlayerPrefs.SetInt("Survival Score", 0);
                        Owner.SurvivalScore = UnityEngine.PlayerPrefs.GetInt("Survival Score");
                        // The label is written from kills before kills is cleared a few lines
                        // down, so it shows the count as it stood when this step began.
                        Owner.KillsLeftText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", Owner.kills.ToString());
                        Owner.KillsLeftTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", Owner.kills.ToString());
                        Owner.StoreMoneytext.text = " ";
                        Owner.StoreMoneytextShadow.text = " ";
                        Owner.ScoreText.text = " ";
                        Owner.ScoreTextShadow.text = " ";
                        Owner.LevelText.text = " ";
                        Owner.LevelTextShadow.text = " ";
                        // Survival hides the money background that LevelLoad turns on.
                        Owner.MoneyBK.renderer.enabled = false;
                        Owner.kills = 0;
                        Owner.HeadKills = 0;
                        Owner.AccuracyKills = 0;
                        Owner.ShotsHit = 0;
                        Owner.ShotsFired = 0;
                        Owner.LevelScore = 0;
                        Owner.MoneyLevel = 0;
                        Owner.LevelComplete = false;
                        // The spawner is found before the setup call, and the level-complete
                        // sequence later calls StopSpawn on this same reference.
                        Owner.EnemySpawner = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
                        // Exactly one setup runs: SurvivalLevelXMAS when XMASLEVEL is set,
                        // SurvivalLevel otherwise.
                        if (!Owner.XMASLEVEL)
                        {
                            Owner.SurvivalLevel();
                        }
                        else
                        {
                            if (Owner.XMASLEVEL)
                            {
                                Owner.SurvivalLevelXMAS();
                            }
                        }
                        // Marks the run finished; a further MoveNext returns false at case 1.
                        YieldDefault(1);
                        return false;
                }
            }
        }
    }
    /// <summary>
    /// Loads a numbered level. The number given to the constructor is copied into each enumerator.
    /// After a short wait, the enumerator reloads saved progress into the labels and calls the
    /// setup method matching that number.
    /// </summary>
    [Serializable()]
    internal sealed class LevelLoadGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        /// <summary>
        /// Chooses which setup method runs; it is not compared with the saved Level.
        /// </summary>
        internal int LevelNumber;
        internal GameManager Owner;
        public LevelLoadGenerator(int ThisLevel, GameManager self_) : base()
        {
            LevelNumber = ThisLevel;
            Owner = self_;
        }
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameManager.LevelLoadGenerator.LevelLoadEnumerator(LevelNumber, Owner);
        }
        [Serializable()]
        internal sealed class LevelLoadEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Copy of the generator's number, so every run uses the value the generator was built
            /// with.
            /// </summary>
            internal int LevelNumber;
            internal GameManager Owner;
            public LevelLoadEnumerator(int ThisLevel, GameManager self_) : base()
            {
                LevelNumber = ThisLevel;
                Owner = self_;
            }
            /// <summary>
            /// Same two-step shape as the survival start: pick CountToTrash and wait 0.1 s, then
            /// reset, reload and set up in case 2.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // Range(9, 14) gives 9 to 13, one lower at each end than survival's 10 to
                        // 14.
                        Owner.CountToTrash = UnityEngine.Random.Range(9, 14);
                        return Yield(2, new UnityEngine.WaitForSeconds(0.1f));
                    case 1:
                        return false;
                    case 2:
                        if ((Owner.Street || Owner.Lobby))
                        {
                            Owner.TrashCount = Owner.CountToTrash;
                        }
                        // "Health" is written as 1 every time a level loads.
                        UnityEngine.PlayerPrefs.SetInt("Health", 1);
                        Owner.kills = 0;
                        Owner.HeadKills = 0;
                        Owner.AccuracyKills = 0;
                        Owner.ShotsHit = 0;
                        Owner.ShotsFired = 0;
                        Owner.LevelScore = 0;
                        Owner.MoneyLevel = 0;
                        // Level, score and overall totals are read back from the keys the
                        // level-complete sequence writes. LoadMoney is started but not awaited, so
                        // the money label shows Money as it stands once that coroutine reaches its
                        // first yield.
                        Owner.Level = UnityEngine.PlayerPrefs.GetInt("GameLevel");
                        Owner.StartCoroutine_Auto(Owner.LoadMoney());
                        Owner.Score = UnityEngine.PlayerPrefs.GetInt("Player Score");
                        Owner.OverallKills = UnityEngine.PlayerPrefs.GetInt("Overall Kills");
                        Owner.OverallHeadKills = UnityEngine.PlayerPrefs.GetInt("Overall Head Kills");
                        Owner.StoreMoneytext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Owner.Money.ToString(), "$");
                        Owner.StoreMoneytextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Owner.Money.ToString(), "$");
                        Owner.ScoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", Owner.Score.ToString());
                        Owner.ScoreTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", Owner.Score.ToString());
                        Owner.LevelText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", Owner.Level.ToString());
                        Owner.LevelTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", Owner.Level.ToString());
                        Owner.MoneyBK.renderer.enabled = true;
                        Owner.LevelComplete = false;
                        Owner.EnemySpawner = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
                        // Each if is checked separately, but the ranges never overlap, so at most
                        // one setup runs and numbers below 1 run none. Examples: 2 calls LevelS02,
                        // 27 calls Level25, 33 calls Level30 and 35 calls Level35.
                        if (LevelNumber == 1)
                        {
                            Owner.Level01();
                        }
                        if (LevelNumber == 2)
                        {
                            Owner.LevelS02();
                        }
                        if (LevelNumber == 3)
                        {
                            Owner.Level03();
                        }
                        if (LevelNumber == 4)
                        {
                            Owner.Level04();
                        }
                        if (LevelNumber == 5)
                        {
                            Owner.Level05();
                        }
                        if (LevelNumber == 6)
                        {
                            Owner.Level06();
                        }
                        if (LevelNumber == 7)
                        {
                            Owner.Level07();
                        }
                        if (LevelNumber == 8)
                        {
                            Owner.Level08();
                        }
                        if (LevelNumber == 9)
                        {
                            Owner.Level09();
                        }
                        if (LevelNumber == 10)
                        {
                            Owner.Level10();
                        }
                        if (LevelNumber == 11)
                        {
                            Owner.Level11();
                        }
                        if (LevelNumber == 12)
                        {
                            Owner.Level12();
                        }
                        if (LevelNumber == 13)
                        {
                            Owner.Level13();
                        }
                        if (LevelNumber == 14)
                        {
                            Owner.Level14();
                        }
                        if (LevelNumber == 15)
                        {
                            Owner.Level15();
                        }
                        if (LevelNumber == 16)
                        {
                            Owner.Level16();
                        }
                        if (LevelNumber == 17)
                        {
                            Owner.Level17();
                        }
                        if (LevelNumber == 18)
                        {
                            Owner.Level18();
                        }
                        if (LevelNumber == 19)
                        {
                            Owner.Level19();
                        }
                        if (LevelNumber == 20)
                        {
                            Owner.Level20();
                        }
                        if (LevelNumber == 21)
                        {
                            Owner.Level21();
                        }
                        if (LevelNumber == 22)
                        {
                            Owner.Level22();
                        }
                        if (LevelNumber == 23)
                        {
                            Owner.Level23();
                        }
                        if (LevelNumber == 24)
                        {
                            Owner.Level24();
                        }
                        if ((LevelNumber >= 25 && LevelNumber <= 29))
                        {
                            Owner.Level25();
                        }
                        if ((LevelNumber >= 30 && LevelNumber <= 34))
                        {
                            Owner.Level30();
                        }
                        if (LevelNumber == 35)
                        {
                            Owner.Level35();
                        }
                        if ((LevelNumber >= 36 && LevelNumber <= 39))
                        {
                            Owner.Level36();
                        }
                        // Every fifth level from 40 to 70 uses Level40. The numbers in between,
                        // and every level from 71 up, use Level36, so 47 and 75 both go to Level36
                        // while 55 goes to Level40.
                        if ((LevelNumber == 40 || LevelNumber == 45 || LevelNumber == 50 || LevelNumber == 55 || LevelNumber == 60 || LevelNumber == 65 || LevelNumber == 70))
                        {
                            Owner.Level40();
                        }
                        if ((LevelNumber >= 41 && LevelNumber <= 44))
                        {
                            Owner.Level36();
                        }
                        if ((LevelNumber >= 46 && LevelNumber <= 49))
                        {
                            Owner.Level36();
                        }
                        if (((LevelNumber >= 51 && LevelNumber <= 54) || (LevelNumber >= 56 && LevelNumber <= 59)))
                        {
                            Owner.Level36();
                        }
                        if (((LevelNumber >= 61 && LevelNumber <= 64) || (LevelNumber >= 66 && LevelNumber <= 69)))
                        {
                            Owner.Level36();
                        }
                        if (LevelNumber >= 71)
                        {
                            Owner.Level36();
                        }
                        // KillsLeft is computed only after the setup call, from whatever
                        // KillsNeeded it leaves. With kills zeroed above, the label shows
                        // KillsNeeded, or 0 if that is not positive.
                        Owner.KillsLeft = Owner.KillsNeeded - Owner.kills;
                        if (Owner.KillsLeft <= 0)
                        {
                            Owner.KillsLeft = 0;
                        }
                        Owner.KillsLeftText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", Owner.KillsLeft.ToString());
                        Owner.KillsLeftTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Puppets  : ", Owner.KillsLeft.ToString());
                        YieldDefault(1);
                        return false;
                }
            }
        }
    }
    /// <summary>
    /// Prepares the boss level of the current chapter. It clears the labels and counters, reloads
    /// the chapter's saved progress, then starts BossLevel.
    /// </summary>
    [Serializable()]
    internal sealed class ChapterResetGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal GameManager Owner;
        public ChapterResetGenerator(GameManager self_) : base()
        {
            Owner = self_;
        }
        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new GameManager.ChapterResetGenerator.ChapterResetEnumerator(Owner);
        }
        [Serializable()]
        internal sealed class ChapterResetEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal GameManager Owner;
            public ChapterResetEnumerator(GameManager self_) : base()
            {
                Owner = self_;
            }
            /// <summary>
            /// The last step sits after the switch: cases 2 and 4 break out to it. The chapter-two
            /// path reaches it only after waiting on LoadChapter02 (state 3) and then LoadMoney
            /// (state 4).
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    default:
                        // The 0.1-second wait comes before any label or counter is cleared.
                        return Yield(2, new UnityEngine.WaitForSeconds(0.1f));
                    case 1:
                        return false;
                    case 2:
                        Owner.LevelText.text = " ";
                        Owner.LevelTextShadow.text = " ";
                        Owner.KillsLeftText.text = " ";
                        Owner.KillsLeftTextShadow.text = " ";
                        Owner.StoreMoneytext.text = " ";
                        Owner.StoreMoneytextShadow.text = " ";
                        Owner.ScoreText.text = " ";
                        Owner.ScoreTextShadow.text = " ";
                        Owner.MoneyBK.renderer.enabled = false;
                        Owner.kills = 0;
                        Owner.HeadKills = 0;
                        Owner.AccuracyKills = 0;
                        Owner.ShotsHit = 0;
                        Owner.ShotsFired = 0;
                        Owner.LevelScore = 0;
                        Owner.MoneyLevel = 0;
                        // Chapter one reloads everything in this step and starts LoadMoney without
                        // waiting. Chapter two instead waits for both coroutines before filling
                        // its labels.
                        if (Owner.Chapter01)
                        {
                            Owner.Level = UnityEngine.PlayerPrefs.GetInt("GameLevel");
                            Owner.StartCoroutine_Auto(Owner.LoadMoney());
                            Owner.Score = UnityEngine.PlayerPrefs.GetInt("Player Score");
                            Owner.OverallKills = UnityEngine.PlayerPrefs.GetInt("Overall Kills");
                            Owner.OverallHeadKills = UnityEngine.PlayerPrefs.GetInt("Overall Head Kills");
                            Owner.StoreMoneytext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Owner.Money.ToString(), "$");
                            Owner.StoreMoneytextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Owner.Money.ToString(), "$");
                            Owner.ScoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", Owner.Score.ToString());
                            Owner.ScoreTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", Owner.Score.ToString());
                            Owner.LevelText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", Owner.Level.ToString());
                            Owner.LevelTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", Owner.Level.ToString());
                            Owner.MoneyBK.renderer.enabled = true;
                        }
                        else if (Owner.Chapter02)
                        {
                            // Yielding the Coroutine makes case 3 run only after LoadChapter02 has
                            // finished.
                            return Yield(3, Owner.StartCoroutine(Owner.LoadChapter02()));
                        }
                        // With neither chapter flag set, the labels stay blank and the run goes
                        // straight to the boss setup below.
                        break;
                    case 3:
                        // LoadMoney is awaited here, so the money label in case 4 is filled after
                        // it completes.
                        return Yield(4, Owner.StartCoroutine(Owner.LoadMoney()));
                    case 4:
                        Owner.OverallKills = UnityEngine.PlayerPrefs.GetInt("Overall Kills");
                        Owner.OverallHeadKills = UnityEngine.PlayerPrefs.GetInt("Overall Head Kills");
                        Owner.StoreMoneytext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Owner.Money.ToString(), "$");
                        Owner.StoreMoneytextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Owner.Money.ToString(), "$");
                        Owner.ScoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", Owner.Score.ToString());
                        Owner.ScoreTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", Owner.Score.ToString());
                        // Chapter two shows Level02 in the level label. Score is shown as it
                        // stands, without the "Player Score" read that chapter one does.
                        Owner.LevelText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", Owner.Level02.ToString());
                        Owner.LevelTextShadow.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level : ", Owner.Level02.ToString());
                        Owner.MoneyBK.renderer.enabled = true;
                        break;
                }
                // Shared tail for every path that leaves the switch through break. It clears
                // LevelComplete so the new level can finish, finds the spawner and starts
                // BossLevel as a separate coroutine, then ends.
                Owner.LevelComplete = false;
                Owner.EnemySpawner = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
                Owner.StartCoroutine_Auto(Owner.BossLevel());
                YieldDefault(1);
                return false;
            }
        }
    }
    [Serializable()]
    internal sealed partial class BossDefeatSequence : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        /// <summary>
        /// Passed to each new BossDefeatEnumerator, which stores it as BossLevelManager.
        /// </summary>
        internal GameManager Owner;
        public BossDefeatSequence(GameManager self_) : base()
        {
            Owner = self_;
        }
        /// <summary>
        /// A new enumerator per call, each with ReportYOURTHEBOSS at its default of 0.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameManager.BossDefeatSequence.BossDefeatEnumerator(Owner);
        }
        [Serializable()]
        internal sealed partial class BossDefeatEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// ReportYOURTHEBOSS and BossLevelManager make up the state that the boss-defeat
            /// sequence keeps between steps.
            /// </summary>
            internal int ReportYOURTHEBOSS;
            internal GameManager BossLevelManager;
            /// <summary>
            /// BossLevelManager receives the same GameManager the generator holds.
            /// </summary>
            public BossDefeatEnumerator(GameManager self_) : base()
            {
                BossLevelManager = self_;
            }
        }
    }
}
