/*
 * Checks what the first scene does at start, and how GameManager stores and reads back money, the
 * chapter-two unlock, chapter-two progress, perk counts and upgrade stages. Most tests save with
 * one Launch and read with a later one, so a fresh manager reads PlayerPrefs at its start. Writing
 * a key directly, without the values the manager saves beside it, shows that the read falls back
 * or resets.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void SplashForcesTheScreenAndAsksForTheMenu_TheManagerWritesItsDefaultsAndSurvives()
    {
        // A desktop resolution is set first, so the assert shows the start forcing 480 by 320 full
        // screen.
        Screen.SetResolution(1024, 768, false);
        GameManager manager = Launch();

        Assert.Equal((480, 320, true), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal(new[] { 1 }, Application.levelsLoaded);
        // Unity's bool conversion: the manager is not destroyed when scene 1 is requested.
        Assert.True(manager);
        Assert.Equal(1, PlayerPrefs.GetInt("GameLevel"));
        Assert.Equal(-1, PlayerPrefs.GetInt("NewGame"));
        Assert.Equal(-1, PlayerPrefs.GetInt("SurvivalWeaponBought27"));
        Assert.Equal(0, PlayerPrefs.GetInt("Player Money"));
        Assert.NotEqual("", PlayerPrefs.GetString("GCenterSettings"));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ALaterStartLoadsTheSavedMoneyBack_MoneyWithAWrongHashFallsBackTo2500()
    {
        GameManager manager = Launch();
        manager.Money = 1234;
        Run(manager, manager.SaveMoney());

        Assert.Equal(1234, Launch().Money);

        // A raw write that skips SaveMoney, so the next start falls back to 2500.
        PlayerPrefs.SetInt("Player Money", 999999);
        Assert.Equal(2500, Launch().Money);
    }

    [Fact]
    public void ChapterTwoUnlock_SavedReadsBackAsBought_NoneOrTamperedAsNot()
    {
        Assert.False(Launch().ChapterTwoBoughtTrue);

        Launch().SaveUnlockCh02();
        Assert.True(Launch().ChapterTwoBoughtTrue);
        // Changing one key saved with the unlock is enough for the next start to read chapter two
        // as not bought.
        PlayerPrefs.SetString("DeviceId02", "0");
        Assert.False(Launch().ChapterTwoBoughtTrue);

        PlayerPrefs.DeleteAll();
        Launch().LevelUnlockCh02();
        Assert.True(Launch().ChapterTwoBoughtTrue);
        PlayerPrefs.SetInt("LogTime1", PlayerPrefs.GetInt("LogTime1") + 1);
        Assert.False(Launch().ChapterTwoBoughtTrue);
    }

    [Fact]
    public void AnOldSaveWithoutTheProgressMarkPastLevel34UnlocksChapterTwoAtStart()
    {
        // NewGame 1 with GameLevel 35 and no SecondLaunch02 key: the start grants chapter two and
        // writes SecondLaunch02.
        PlayerPrefs.SetInt("NewGame", 1);
        PlayerPrefs.SetInt("GameLevel", 35);
        Assert.True(Launch().ChapterTwoBoughtTrue);
        Assert.True(PlayerPrefs.HasKey("SecondLaunch02"));
    }
}

public class ProgressSaveTests : SceneTest
{
    [Fact]
    public void ChapterTwoProgressReadsBack_ATamperedScoreIsReset()
    {
        GameManager manager = Launch();
        manager.Level02 = 7;
        manager.Score = 4200;
        manager.SaveChapter02();

        manager = Launch();
        Run(manager, manager.LoadChapter02());
        Assert.Equal((7, 4200), (manager.Level02, manager.Score));

        PlayerPrefs.SetInt("Player ScoreChapterTwo", 99999);
        Run(manager, manager.LoadChapter02());
        Assert.Equal(0, manager.Score);
    }

    [Fact]
    public void PerkCountsReadBackAndGoDownByOne_ATamperedCountIsZeroed()
    {
        GameManager manager = Launch();
        Assert.Equal(0, PlayerPrefs.GetInt("Perk25"));
        manager.SavePerkAmount(27, 3);

        manager = Launch();
        manager.LoadPerkAmount(27);
        Assert.Equal(3, manager.PerkAmount);
        Run(manager, manager.ReduceOnePerkAmount(27));
        manager.LoadPerkAmount(27);
        Assert.Equal(2, manager.PerkAmount);

        // 50 is written directly, so the reduce rejects it and the count reads back as 0.
        PlayerPrefs.SetInt("Perk27", 50);
        Run(manager, manager.ReduceOnePerkAmount(27));
        manager.LoadPerkAmount(27);
        Assert.Equal(0, manager.PerkAmount);
    }

    [Fact]
    public void UpgradeStagesReadBack_ATamperedStageIsZeroedAndSaved()
    {
        Launch().SaveUpgradeStage(5, 2);

        GameManager manager = Launch();
        manager.LoadUpgradeStage(5);
        Assert.Equal(2, manager.WeaponUpgradeStage);

        // A stage of 3 never saved through SaveUpgradeStage loads as 0, and that 0 is written
        // back.
        PlayerPrefs.SetInt("UpgradeStage5", 3);
        manager.LoadUpgradeStage(5);
        Assert.Equal(0, manager.WeaponUpgradeStage);
        Assert.Equal(0, PlayerPrefs.GetInt("UpgradeStage5"));
    }
}
