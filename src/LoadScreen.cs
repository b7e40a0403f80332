/*
 * Picks the scene to load and the loading image to show, then loads that scene as soon as the
 * component starts. Start reads the chapter flags and progress values from the GameManager and
 * PlayerPrefs. In story mode it calls LoadingImage to instantiate an image prefab, then maps the
 * saved level to a build index in LevelIndex; in survival mode the map selection sets both the
 * scene and its image. Either path may also turn on BossMode on the manager. LoadMapLevel then
 * loads the chosen index. LevelImage, ImagesIndex and LevelsIndex are working state shared between
 * these steps.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class LoadScreen : MonoBehaviour
{
    /// <summary>
    /// Build index passed to Application.LoadLevel. Start overwrites it only when a rule matches,
    /// so the inspector value is what loads for an unmatched level or map.
    /// </summary>
    public int LevelIndex;

    /// <summary>
    /// Saved level number for the active chapter, read from PlayerPrefs in Start; it drives both
    /// the scene choice and LevelImage, and stays 0 when neither chapter flag is set.
    /// </summary>
    public int Level;

    /// <summary>
    /// Found by type in Start; a GameManager must exist in the scene, or the first flag read on it
    /// throws.
    /// </summary>
    private GameManager manager;

    /// <summary>
    /// Scene build indices used once a chapter's fixed level rules run out; indexed by LevelAfter,
    /// which Start clamps to the list's bounds.
    /// </summary>
    public Array LevelsIndex;

    /// <summary>
    /// Image numbers used for high levels, indexed by ImageAfter; LoadingImage fills it only on
    /// that path.
    /// </summary>
    public Array ImagesIndex;

    /// <summary>
    /// Saved position in LevelsIndex, clamped to 0..count-1 before use; for example, a stored 7 in
    /// chapter one becomes 3 and a stored -2 becomes 0.
    /// </summary>
    public int LevelAfter;

    /// <summary>
    /// Saved position in ImagesIndex, clamped to 0..15 in LoadingImage.
    /// </summary>
    public int ImageAfter;

    /// <summary>
    /// Key into the image table in LoadingImage: it equals Level for low levels, otherwise an
    /// ImagesIndex entry, or 30 for the chapter two level 50 boss. Values outside 1..30 instantiate
    /// nothing.
    /// </summary>
    public int LevelImage;

    public LoadScreen()
    {
        // Both lists start empty, so they are non-null even when neither chapter branch in Start
        // replaces LevelsIndex.
        LevelsIndex = new Array();
        ImagesIndex = new Array();
    }

    public virtual void Start()
    {
        // Must come first, because every later branch, and LoadingImage, reads its flags from this
        // manager.
        manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        // Chapter one is checked first, so if both chapter flags are set, this branch supplies
        // Level and LevelsIndex.
        if (manager.Chapter01)
        {
            Level = PlayerPrefs.GetInt("GameLevel");
            // Four entries, so the valid LevelAfter values are 0..3; the clamp below keeps the
            // later lookup in range.
            LevelsIndex = new Array(new object[] { 5, 12, 13, 14 });
            LevelAfter = PlayerPrefs.GetInt("LevelAfterLevel");
            // PlayerPrefs returns 0 for a missing key, so a fresh save starts at the first entry;
            // negative values are raised to 0.
            if ((LevelAfter <= -1))
            {
                LevelAfter = 0;
            }
            if ((LevelAfter >= 4))
            {
                // The upper bound is the list length minus one.
                LevelAfter = 4 - 1;
            }
        }
        else if (manager.Chapter02)
        {
            // Chapter two reads its own level and position keys, so progress saved for one chapter
            // does not move the other.
            Level = PlayerPrefs.GetInt("GameLevelChapterTwo");
            // Five entries, so LevelAfter is clamped to 0..4.
            LevelsIndex = new Array(new object[] { 17, 18, 19, 20, 28 });
            LevelAfter = PlayerPrefs.GetInt("LevelAfterLevelChapterTwo");
            if ((LevelAfter <= -1))
            {
                LevelAfter = 0;
            }
            if ((LevelAfter >= 5))
            {
                LevelAfter = 5 - 1;
            }
        }

        // Story mode chooses the scene from the saved level. The range checks below are separate
        // ifs, not else-ifs, so a later match overrides an earlier one.
        if (manager.SurvivalMode == false)
        {
            // Runs before LevelIndex is chosen: it hides the manager's text and instantiates the
            // loading image from the same Level.
            LoadingImage();
            // Levels 1..4 map to the first scene of the chapter's set; a level of 0 or below
            // matches no rule and keeps the inspector value.
            if (((Level >= 1) && (Level <= 4)))
            {
                if (manager.Chapter01)
                {
                    LevelIndex = 5;
                }
                else if (manager.Chapter02)
                {
                    LevelIndex = 17;
                }
            }

            if (((Level >= 5) && (Level <= 9)))
            {
                if (manager.Chapter01)
                {
                    LevelIndex = 12;
                }
                else if (manager.Chapter02)
                {
                    LevelIndex = 18;
                }
            }

            if (((Level >= 10) && (Level <= 14)))
            {
                if (manager.Chapter01)
                {
                    LevelIndex = 13;
                }
                else if (manager.Chapter02)
                {
                    LevelIndex = 19;
                }
            }

            // Levels 15..19 use the last scene of the set, and chapter two adds a boss check on
            // level 15 only.
            if (((Level >= 15) && (Level <= 19)))
            {
                if (manager.Chapter01)
                {
                    LevelIndex = 14;
                }
                else if (manager.Chapter02)
                {
                    LevelIndex = 20;
                    if ((Level == 15))
                    {
                        int bossOnLevel15;
                        // The saved flag picks the scene: -1 selects 23 and sets BossMode, 1 keeps
                        // 20, and any other value, including 0 for a missing key, leaves the 20
                        // set above.
                        bossOnLevel15 = PlayerPrefs.GetInt("BossChapterTwoOnLevel15");
                        if (((Level == 15) && (bossOnLevel15 == -1)))
                        {
                            manager.BossMode = true;
                            LevelIndex = 23;
                        }
                        else if (((Level == 15) && (bossOnLevel15 == 1)))
                        {
                            LevelIndex = 20;
                        }
                    }
                }
            }

            // Chapter one levels 20..39 cycle through the four scenes every four levels: 20, 24,
            // 28 and so on give 5, 21 gives 12, 22 gives 13 and 23 gives 14. For example, level 27
            // matches the fourth group and gets 14. Level 20 also has a boss check.
            if (((((((Level == 20) || (Level == 24)) || (Level == 28)) || (Level == 32)) || (Level == 36)) && (manager.Chapter01)))
            {
                LevelIndex = 5;
                if ((Level == 20))
                {
                    int bossOnLevel20;
                    // At level 20 only, -1 selects scene 22 and turns on BossMode; any other value
                    // keeps 5.
                    bossOnLevel20 = PlayerPrefs.GetInt("BossChapterOneOnLevel20");
                    if (((Level == 20) && (bossOnLevel20 == -1)))
                    {
                        manager.BossMode = true;
                        LevelIndex = 22;
                    }
                    else if (((Level == 20) && (bossOnLevel20 == 1)))
                    {
                        LevelIndex = 5;
                    }
                }
            }

            // Chapter two levels 20..24 all use scene 28.
            if ((((Level >= 20) && (Level <= 24)) && (manager.Chapter02)))
            {
                LevelIndex = 28;
            }

            if (((((((Level == 21) || (Level == 25)) || (Level == 29)) || (Level == 33)) || (Level == 37)) && (manager.Chapter01)))
            {
                LevelIndex = 12;
            }

            if (((((((Level == 22) || (Level == 26)) || (Level == 30)) || (Level == 34)) || (Level == 38)) && (manager.Chapter01)))
            {
                LevelIndex = 13;
            }

            if (((((((Level == 23) || (Level == 27)) || (Level == 31)) || (Level == 35)) || (Level == 39)) && (manager.Chapter01)))
            {
                LevelIndex = 14;
            }

            // From level 40, chapter one stops deriving the scene from the level and uses the
            // saved position; for example, LevelAfter 2 gives LevelsIndex[2] = 13.
            if (((manager.Chapter01) && (Level >= 40)))
            {
                LevelIndex = RuntimeServices.UnboxInt32(LevelsIndex[LevelAfter]);
            }

            // From level 25, chapter two takes the scene from the saved position; levels 25 and 50
            // may then replace it with a boss scene.
            if (((manager.Chapter02) && (Level >= 25)))
            {
                LevelIndex = RuntimeServices.UnboxInt32(LevelsIndex[LevelAfter]);
                if ((Level == 25))
                {
                    int bossOnLevel25;
                    // -1 swaps in scene 24 with BossMode on; 1 or any other value keeps the
                    // LevelsIndex entry.
                    bossOnLevel25 = PlayerPrefs.GetInt("BossChapterTwoOnLevel25");
                    if (((Level == 25) && (bossOnLevel25 == -1)))
                    {
                        manager.BossMode = true;
                        LevelIndex = 24;
                    }
                    else if (((Level == 25) && (bossOnLevel25 == 1)))
                    {
                        LevelIndex = RuntimeServices.UnboxInt32(LevelsIndex[LevelAfter]);
                    }
                }

                // Level 50 lies inside this >= 25 branch, so its default is also
                // LevelsIndex[LevelAfter]; a flag of -1 switches to scene 25 in boss mode.
                if ((Level == 50))
                {
                    int bossOnLevel50;
                    bossOnLevel50 = PlayerPrefs.GetInt("BossChapterTwoOnLevel50");
                    if (((Level == 50) && (bossOnLevel50 == -1)))
                    {
                        manager.BossMode = true;
                        LevelIndex = 25;
                    }
                    else if (((Level == 50) && (bossOnLevel50 == 1)))
                    {
                        LevelIndex = RuntimeServices.UnboxInt32(LevelsIndex[LevelAfter]);
                    }
                }
            }
        }
        else if (manager.SurvivalMode)
        {
            // Each map instantiates its image prefab straight from the LoadImages folder in
            // Resources.
            if (manager.MapSelection == 1)
            {
                LevelIndex = 5;
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 01", typeof(UnityEngine.GameObject)));
            }

            if (manager.MapSelection == 2)
            {
                LevelIndex = 12;
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 04", typeof(UnityEngine.GameObject)));
            }

            if (manager.MapSelection == 3)
            {
                LevelIndex = 13;
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 06", typeof(UnityEngine.GameObject)));
            }

            if (manager.MapSelection == 4)
            {
                LevelIndex = 14;
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 09", typeof(UnityEngine.GameObject)));
            }

            if (manager.MapSelection == 11)
            {
                LevelIndex = 21;
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 29", typeof(UnityEngine.GameObject)));
            }

            // Map 12 is a boss map, so it sets BossMode as well as the scene.
            if (manager.MapSelection == 12)
            {
                LevelIndex = 22;
                manager.BossMode = true;
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 28", typeof(UnityEngine.GameObject)));
            }

            // Maps 6..9 and 13..16 are reachable only when this flag is set; otherwise those
            // selections fall through to the inspector LevelIndex.
            if (manager.ChapterTwoBoughtTrue)
            {
                if (manager.MapSelection == 6)
                {
                    LevelIndex = 17;
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 21", typeof(UnityEngine.GameObject)));
                }

                if (manager.MapSelection == 7)
                {
                    LevelIndex = 18;
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 22", typeof(UnityEngine.GameObject)));
                }

                if (manager.MapSelection == 8)
                {
                    LevelIndex = 19;
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 23", typeof(UnityEngine.GameObject)));
                }

                if (manager.MapSelection == 9)
                {
                    LevelIndex = 20;
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 24", typeof(UnityEngine.GameObject)));
                }

                if (manager.MapSelection == 16)
                {
                    LevelIndex = 28;
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 31", typeof(UnityEngine.GameObject)));
                }

                if (manager.MapSelection == 14)
                {
                    LevelIndex = 24;
                    manager.BossMode = true;
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 27", typeof(UnityEngine.GameObject)));
                }

                if (manager.MapSelection == 13)
                {
                    LevelIndex = 23;
                    manager.BossMode = true;
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 28", typeof(UnityEngine.GameObject)));
                }

                if (manager.MapSelection == 15)
                {
                    LevelIndex = 25;
                    manager.BossMode = true;
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 28", typeof(UnityEngine.GameObject)));
                }
            }
        }

        // Runs on every path, so a scene is loaded even when no rule set LevelIndex.
        LoadMapLevel();
    }

    public virtual void LoadMapLevel()
    {
        // Loads by build index, so LevelIndex must match the scene order in the build settings.
        Application.LoadLevel(LevelIndex);
    }

    /// <summary>
    /// Works out LevelImage from the saved progress, then instantiates the matching prefab from
    /// Resources. Each test below checks a different LevelImage value, so at most one prefab is
    /// created. The same number can mean a different prefab in each chapter.
    /// </summary>
    public virtual void LoadingImage()
    {
        // Runs before any branch, so the text is hidden even when no image matches.
        manager.HideText();
        if (manager.Chapter01)
        {
            // Chapter one uses the level number directly up to 23; above that, it reads a saved
            // position into a 16-entry list.
            if ((Level <= 23))
            {
                LevelImage = Level;
            }
            else if ((Level >= 24))
            {
                if (manager.Chapter01)
                {
                    // Sixteen entries, hence the clamp to 0..15 below; for example, a stored 20
                    // becomes 15 and picks the last entry, 2.
                    ImagesIndex = new Array(new object[] { 2, 3, 4, 6, 7, 8, 9, 11, 12, 13, 14, 16, 17, 18, 19, 2 });
                    ImageAfter = PlayerPrefs.GetInt("ImageAfterImage");
                    if ((ImageAfter <= -1))
                    {
                        ImageAfter = 0;
                    }

                    if ((ImageAfter >= 16))
                    {
                        ImageAfter = 16 - 1;
                    }
                }

                // Chapter one lookups yield values between 2 and 19, and each of them has a branch
                // in the image table.
                LevelImage = RuntimeServices.UnboxInt32(ImagesIndex[ImageAfter]);
            }
        }
        else if (manager.Chapter02)
        {
            // Chapter two uses the level number directly up to 29, so LevelImage values 24..29
            // come only from here.
            if ((Level <= 29))
            {
                LevelImage = Level;
            }
            else if ((Level >= 30))
            {
                // Uses the same 16-entry list and the same saved key as chapter one, so both
                // chapters share one ImageAfter position.
                ImagesIndex = new Array(new object[] { 2, 3, 4, 6, 7, 8, 9, 11, 12, 13, 14, 16, 17, 18, 19, 2 });
                ImageAfter = PlayerPrefs.GetInt("ImageAfterImage");
                if ((ImageAfter <= -1))
                {
                    ImageAfter = 0;
                }

                if ((ImageAfter >= 16))
                {
                    ImageAfter = 16 - 1;
                }

                LevelImage = RuntimeServices.UnboxInt32(ImagesIndex[ImageAfter]);
                // At level 50, a boss flag of -1 uses image 30; any other value keeps the lookup
                // result.
                if ((Level == 50))
                {
                    int bossOnLevel50;
                    bossOnLevel50 = PlayerPrefs.GetInt("BossChapterTwoOnLevel50");
                    if (((Level == 50) && (bossOnLevel50 == -1)))
                    {
                        LevelImage = 30;
                    }
                    else if (((Level == 50) && (bossOnLevel50 == 1)))
                    {
                        LevelImage = RuntimeServices.UnboxInt32(ImagesIndex[ImageAfter]);
                    }
                }
            }
        }

        // Image table: each LevelImage number picks one prefab per chapter, and when neither
        // chapter flag is set no prefab is created.
        if ((LevelImage == 1))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 01", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 21", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 2))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 02", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 05", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 3))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 03", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 25", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 4))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 18", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 08", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 5))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 04", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 22", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 6))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 16", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 30", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 7))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 05", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 12", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 8))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 19", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 03", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 9))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 12", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 07", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 10))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 06", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 23", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 11))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 07", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 10", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 12))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 17", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 17", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 13))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 08", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 18", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 14))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 13", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 26", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 15))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 09", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                int bossOnLevel15;
                bossOnLevel15 = PlayerPrefs.GetInt("BossChapterTwoOnLevel15");
                // Chapter two's level 15 image follows the same boss flag as the scene choice; a
                // value other than -1 or 1, such as 0 for a missing key, shows no image.
                if ((bossOnLevel15 == -1))
                {
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 28", typeof(UnityEngine.GameObject)));
                }
                else if ((bossOnLevel15 == 1))
                {
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 24", typeof(UnityEngine.GameObject)));
                }
            }
        }

        if ((LevelImage == 16))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 10", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 16", typeof(UnityEngine.GameObject)));
            }
        }

        // Value 17 has no chapter check and uses the same prefab in both chapters.
        if ((LevelImage == 17))
        {
            UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 15", typeof(UnityEngine.GameObject)));
        }

        if ((LevelImage == 18))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 14", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 11", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 19))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 11", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 14", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 20))
        {
            if (manager.Chapter01)
            {
                int bossOnLevel20;
                // Chapter one's image for value 20 follows the level 20 boss flag; a missing key
                // (0) shows no image.
                bossOnLevel20 = PlayerPrefs.GetInt("BossChapterOneOnLevel20");
                if ((bossOnLevel20 == -1))
                {
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 28", typeof(UnityEngine.GameObject)));
                }
                else if ((bossOnLevel20 == 1))
                {
                    UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 01", typeof(UnityEngine.GameObject)));
                }
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 31", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 21))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 04", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 32", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 22))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 06", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 12", typeof(UnityEngine.GameObject)));
            }
        }

        if ((LevelImage == 23))
        {
            if (manager.Chapter01)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 09", typeof(UnityEngine.GameObject)));
            }
            else if (manager.Chapter02)
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 19", typeof(UnityEngine.GameObject)));
            }
        }

        // Values 24..30 are produced only for chapter two, so each of these tests also requires
        // that flag.
        if (((LevelImage == 24) && (manager.Chapter02)))
        {
            UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 20", typeof(UnityEngine.GameObject)));
        }

        if (((LevelImage == 25) && (manager.Chapter02)))
        {
            int bossOnLevel25;
            // Follows the same flag as the level 25 scene choice: -1 gives one prefab, 1 another,
            // and any other value none.
            bossOnLevel25 = PlayerPrefs.GetInt("BossChapterTwoOnLevel25");
            if ((bossOnLevel25 == -1))
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 27", typeof(UnityEngine.GameObject)));
            }
            else if ((bossOnLevel25 == 1))
            {
                UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 21", typeof(UnityEngine.GameObject)));
            }
        }

        if (((LevelImage == 26) && (manager.Chapter02)))
        {
            UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 22", typeof(UnityEngine.GameObject)));
        }

        if (((LevelImage == 27) && (manager.Chapter02)))
        {
            UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 23", typeof(UnityEngine.GameObject)));
        }

        if (((LevelImage == 28) && (manager.Chapter02)))
        {
            UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 24", typeof(UnityEngine.GameObject)));
        }

        if (((LevelImage == 29) && (manager.Chapter02)))
        {
            UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 31", typeof(UnityEngine.GameObject)));
        }

        // Value 30 is set only for the chapter two level 50 boss, in the lookup above.
        if (((LevelImage == 30) && (manager.Chapter02)))
        {
            UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("LoadImages/LoadImage 27", typeof(UnityEngine.GameObject)));
        }
    }

    public virtual void Main()
    {
    }
}
