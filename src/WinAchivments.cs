/*
 * Records achievements in PlayerPrefs and announces each one with an Android alert. Achivments
 * reads progress values such as kills, levels, money, bought and unlocked weapons, perks, upgrade
 * stages and "Report …" flags. For each condition met, it stores -1 under the matching achievement
 * key if that key has never been written. It then passes the identifier of any key holding -1 to
 * reportAchievementFinished, which stores 1 and shows the alert, so later passes leave that
 * achievement alone. Each achievement key can therefore be absent, -1 (earned but not yet
 * announced) or 1 (announced).
 */
using System;

[Serializable]
public class WinAchivments : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void OnDisable()
    {
    }
    /// <summary>
    /// Maps an achievement identifier to its PlayerPrefs key and alert text, stores 1 under that
    /// key and shows an "ACHIEVEMENT UNLOCKED" alert with an OK button. The checks are separate
    /// ifs, but every identifier string differs, so at most one branch runs. An unknown or null
    /// identifier matches nothing, and the method then returns without touching PlayerPrefs.
    /// Achivments relies on the stored 1: its checks report only keys holding -1, so each
    /// achievement is announced once.
    /// </summary>
    public virtual void reportAchievementFinished(string identifier)
    {
        // Writing 1 here moves the key out of the pending -1 state that Achivments looks for;
        // changing this value would make the achievement be reported again on every pass.
        if (identifier == "468824")
        {
            UnityEngine.PlayerPrefs.SetInt("Untouchable", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Untouchable", "OK");
        }
        if (identifier == "468884")
        {
            UnityEngine.PlayerPrefs.SetInt("Puppet Slayer", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Puppet Slayer", "OK");
        }
        if (identifier == "468894")
        {
            UnityEngine.PlayerPrefs.SetInt("Puppet Master", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Puppet Master", "OK");
        }
        if (identifier == "468904")
        {
            UnityEngine.PlayerPrefs.SetInt("Legendary Puppeteer", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Legendary Puppeteer", "OK");
        }
        if (identifier == "468854")
        {
            UnityEngine.PlayerPrefs.SetInt("Champion Of Janitors", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Champion Of Janitors", "OK");
        }
        if (identifier == "468864")
        {
            UnityEngine.PlayerPrefs.SetInt("Puppet Terminator", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Puppet Terminator", "OK");
        }
        if (identifier == "468874")
        {
            UnityEngine.PlayerPrefs.SetInt("Fully Stocked", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Fully Stocked", "OK");
        }
        if (identifier == "468834")
        {
            UnityEngine.PlayerPrefs.SetInt("Survivor", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Survivor", "OK");
        }
        if (identifier == "468924")
        {
            UnityEngine.PlayerPrefs.SetInt("Floor Cleaner", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Floor Cleaner", "OK");
        }
        if (identifier == "468934")
        {
            UnityEngine.PlayerPrefs.SetInt("Janitor Of The Year", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Janitor Of The Year", "OK");
        }
        if (identifier == "468914")
        {
            UnityEngine.PlayerPrefs.SetInt("Filthy Rich", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Filthy Rich", "OK");
        }
        if (identifier == "468844")
        {
            UnityEngine.PlayerPrefs.SetInt("Super Star", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Super Star", "OK");
        }
        if (identifier == "1129632")
        {
            UnityEngine.PlayerPrefs.SetInt("Conquer the studio", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "The War Continues", "OK");
        }
        if (identifier == "1129642")
        {
            UnityEngine.PlayerPrefs.SetInt("Studio is sparkly clean", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Studio is sparkly clean", "OK");
        }
        if (identifier == "1129682")
        {
            UnityEngine.PlayerPrefs.SetInt("Perky", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Perky", "OK");
        }
        if (identifier == "1130012")
        {
            UnityEngine.PlayerPrefs.SetInt("Fear no evil", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Fear no evil", "OK");
        }
        // The stored key has no apostrophe, while the alert text does; Achivments checks the key
        // spelling, so only the second argument of showAlert may change freely.
        if (identifier == "1130052")
        {
            UnityEngine.PlayerPrefs.SetInt("Whos the boss", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Who\'s the boss?", "OK");
        }
        if (identifier == "1130062")
        {
            UnityEngine.PlayerPrefs.SetInt("Smoking HOT", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Smoking HOT!", "OK");
        }
        if (identifier == "1130072")
        {
            UnityEngine.PlayerPrefs.SetInt("Major Chaos", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Major Chaos", "OK");
        }
        // Besides marking the achievement, this branch resets the "Report Pot of gold" flag to 0
        // so the flag does not trigger the check in Achivments again.
        if (identifier == "1130082")
        {
            UnityEngine.PlayerPrefs.SetInt("Pot of gold", 1);
            UnityEngine.PlayerPrefs.SetInt("Report Pot of gold", 0);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Pot of gold!", "OK");
        }
        if (identifier == "1130092")
        {
            UnityEngine.PlayerPrefs.SetInt("Super Soldier", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Super Soldier", "OK");
        }
        if (identifier == "1130102")
        {
            UnityEngine.PlayerPrefs.SetInt("Professional Cleaner", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Professional Cleaner", "OK");
        }
        if (identifier == "1130112")
        {
            UnityEngine.PlayerPrefs.SetInt("Employee of the year", 1);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Employee of the year", "OK");
        }
        // This branch and the next also clear their "Report …" flags to 0, the same pattern as Pot
        // of gold, because Achivments treats a flag value of 1 as a request to report.
        if (identifier == "468814")
        {
            UnityEngine.PlayerPrefs.SetInt("Puppet Lover", 1);
            UnityEngine.PlayerPrefs.SetInt("Report Puppet Lover", 0);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "Puppet Lover", "OK");
        }
        if (identifier == "1160372")
        {
            UnityEngine.PlayerPrefs.SetInt("YOUR THE BOSS", 1);
            UnityEngine.PlayerPrefs.SetInt("Report YOUR THE BOSS", 0);
            EtceteraAndroid.showAlert("ACHIEVEMENT UNLOCKED", "YOU\'R THE BOSS!", "OK");
        }
    }
    /// <summary>
    /// Only writes the error text to the Unity log; no PlayerPrefs state changes, so a pending -1
    /// key stays pending.
    /// </summary>
    public virtual void reportAchievementFailed(string error)
    {
        UnityEngine.Debug.Log("reportAchievementFailed: " + error);
    }
    /// <summary>
    /// Runs every achievement check in one pass, reading progress from PlayerPrefs each time it is
    /// called. Each block follows the same order: test the progress value, write -1 only if the
    /// achievement key is absent, read the key back, and report when it holds -1. The HasKey guard
    /// keeps an earlier 1 from being overwritten, so calling this repeatedly is harmless for
    /// achievements already announced.
    /// </summary>
    public virtual void Achivments()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a flag that was never set reads as 0
        // and the block is skipped; only a stored value of exactly 1 triggers it.
        var reportYourTheBoss = UnityEngine.PlayerPrefs.GetInt("Report YOUR THE BOSS");
        if (reportYourTheBoss == 1)
        {
            // Without the HasKey test, the -1 would overwrite the 1 stored by
            // reportAchievementFinished, and the achievement would be announced again on every
            // call.
            if (!UnityEngine.PlayerPrefs.HasKey("YOUR THE BOSS"))
            {
                UnityEngine.PlayerPrefs.SetInt("YOUR THE BOSS", -1);
            }
            var unlockAchv = UnityEngine.PlayerPrefs.GetInt("YOUR THE BOSS");
            if (unlockAchv == -1)
            {
                reportAchievementFinished("1160372");
            }
        }
        var reportPuppetLover = UnityEngine.PlayerPrefs.GetInt("Report Puppet Lover");
        if (reportPuppetLover == 1)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Puppet Lover"))
            {
                UnityEngine.PlayerPrefs.SetInt("Puppet Lover", -1);
            }
            var unlockAchv0 = UnityEngine.PlayerPrefs.GetInt("Puppet Lover");
            if (unlockAchv0 == -1)
            {
                reportAchievementFinished("468814");
            }
        }
        // Compares Health for equality with 1, not as a threshold, so any other stored value,
        // including 0 for a missing key, skips this achievement.
        var health = UnityEngine.PlayerPrefs.GetInt("Health");
        if (health == 1)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Untouchable"))
            {
                UnityEngine.PlayerPrefs.SetInt("Untouchable", -1);
            }
            var unlockAchv1 = UnityEngine.PlayerPrefs.GetInt("Untouchable");
            if (unlockAchv1 == -1)
            {
                reportAchievementFinished("468824");
            }
        }
        // Read once and reused by the 500, 1000 and 5000 tiers below and the 10000 tier further
        // down. The tiers are independent ifs, so a first pass at 6000 kills reports three
        // achievements in a row; at 499 none is reported.
        var overallKills = UnityEngine.PlayerPrefs.GetInt("Overall Kills");
        if (overallKills >= 500)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Puppet Slayer"))
            {
                UnityEngine.PlayerPrefs.SetInt("Puppet Slayer", -1);
            }
            var unlockAchv2 = UnityEngine.PlayerPrefs.GetInt("Puppet Slayer");
            if (unlockAchv2 == -1)
            {
                reportAchievementFinished("468884");
            }
        }
        if (overallKills >= 1000)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Puppet Master"))
            {
                UnityEngine.PlayerPrefs.SetInt("Puppet Master", -1);
            }
            var unlockAchv3 = UnityEngine.PlayerPrefs.GetInt("Puppet Master");
            if (unlockAchv3 == -1)
            {
                reportAchievementFinished("468894");
            }
        }
        if (overallKills >= 5000)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Legendary Puppeteer"))
            {
                UnityEngine.PlayerPrefs.SetInt("Legendary Puppeteer", -1);
            }
            var unlockAchv4 = UnityEngine.PlayerPrefs.GetInt("Legendary Puppeteer");
            if (unlockAchv4 == -1)
            {
                reportAchievementFinished("468904");
            }
        }
        // Weapon purchase and unlock flags must equal exactly 1; any other value leaves the
        // achievement untouched.
        var boughtWeapon12 = UnityEngine.PlayerPrefs.GetInt("PlayerWeaponBought12");
        if (boughtWeapon12 == 1)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Champion Of Janitors"))
            {
                UnityEngine.PlayerPrefs.SetInt("Champion Of Janitors", -1);
            }
            var unlockAchv5 = UnityEngine.PlayerPrefs.GetInt("Champion Of Janitors");
            if (unlockAchv5 == -1)
            {
                reportAchievementFinished("468854");
            }
        }
        var boughtWeapon5 = UnityEngine.PlayerPrefs.GetInt("PlayerWeaponBought5");
        if (boughtWeapon5 == 1)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Puppet Terminator"))
            {
                UnityEngine.PlayerPrefs.SetInt("Puppet Terminator", -1);
            }
            var unlockAchv6 = UnityEngine.PlayerPrefs.GetInt("Puppet Terminator");
            if (unlockAchv6 == -1)
            {
                reportAchievementFinished("468864");
            }
        }
        var unlockedWeapon5 = UnityEngine.PlayerPrefs.GetInt("WeaponUnlocked5");
        if (unlockedWeapon5 == 1)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Fully Stocked"))
            {
                UnityEngine.PlayerPrefs.SetInt("Fully Stocked", -1);
            }
            var unlockAchv7 = UnityEngine.PlayerPrefs.GetInt("Fully Stocked");
            if (unlockAchv7 == -1)
            {
                reportAchievementFinished("468874");
            }
        }
        // Three independent tiers at 20, 50 and 100. For example, GameLevel 55 passes the first
        // two, so Survivor and Floor Cleaner can both be reported in the same call, while Janitor
        // Of The Year waits for 100.
        var gameLevel = UnityEngine.PlayerPrefs.GetInt("GameLevel");
        if (gameLevel >= 20)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Survivor"))
            {
                UnityEngine.PlayerPrefs.SetInt("Survivor", -1);
            }
            var unlockAchv8 = UnityEngine.PlayerPrefs.GetInt("Survivor");
            if (unlockAchv8 == -1)
            {
                reportAchievementFinished("468834");
            }
        }
        if (gameLevel >= 50)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Floor Cleaner"))
            {
                UnityEngine.PlayerPrefs.SetInt("Floor Cleaner", -1);
            }
            var unlockAchv9 = UnityEngine.PlayerPrefs.GetInt("Floor Cleaner");
            if (unlockAchv9 == -1)
            {
                reportAchievementFinished("468924");
            }
        }
        if (gameLevel >= 100)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Janitor Of The Year"))
            {
                UnityEngine.PlayerPrefs.SetInt("Janitor Of The Year", -1);
            }
            var unlockAchv10 = UnityEngine.PlayerPrefs.GetInt("Janitor Of The Year");
            if (unlockAchv10 == -1)
            {
                reportAchievementFinished("468934");
            }
        }
        // Kept for the Pot of gold check near the end of the method, which reuses this value
        // instead of reading Player Money again.
        var playerMoney = UnityEngine.PlayerPrefs.GetInt("Player Money");
        if (playerMoney >= 100000)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Filthy Rich"))
            {
                UnityEngine.PlayerPrefs.SetInt("Filthy Rich", -1);
            }
            var unlockAchv11 = UnityEngine.PlayerPrefs.GetInt("Filthy Rich");
            if (unlockAchv11 == -1)
            {
                reportAchievementFinished("468914");
            }
        }
        // MoneyLevel is a separate key from Player Money, and its threshold of 4000 is independent
        // of the 100000 one above.
        var moneyLevel = UnityEngine.PlayerPrefs.GetInt("MoneyLevel");
        if (moneyLevel >= 4000)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Super Star"))
            {
                UnityEngine.PlayerPrefs.SetInt("Super Star", -1);
            }
            var unlockAchv12 = UnityEngine.PlayerPrefs.GetInt("Super Star");
            if (unlockAchv12 == -1)
            {
                reportAchievementFinished("468844");
            }
        }
        // The chapter-two level drives five tiers at 2, 20, 25, 50 and 100, spread through the
        // rest of the method. A value of 30 passes the first three of them.
        var levelChapterTwo = UnityEngine.PlayerPrefs.GetInt("GameLevelChapterTwo");
        if (levelChapterTwo >= 2)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Conquer the studio"))
            {
                UnityEngine.PlayerPrefs.SetInt("Conquer the studio", -1);
            }
            var unlockAchv13 = UnityEngine.PlayerPrefs.GetInt("Conquer the studio");
            if (unlockAchv13 == -1)
            {
                reportAchievementFinished("1129632");
            }
        }
        if (levelChapterTwo >= 20)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Studio is sparkly clean"))
            {
                UnityEngine.PlayerPrefs.SetInt("Studio is sparkly clean", -1);
            }
            var unlockAchv14 = UnityEngine.PlayerPrefs.GetInt("Studio is sparkly clean");
            if (unlockAchv14 == -1)
            {
                reportAchievementFinished("1129642");
            }
        }
        // Stored as 1 once reported, so the perk keys are not read again. The value stays as it
        // was read here, and the -1 test below uses this copy.
        var perky = UnityEngine.PlayerPrefs.GetInt("Perky");
        if (perky != 1)
        {
            var perk27 = UnityEngine.PlayerPrefs.GetInt("Perk" + 27);
            var perk28 = UnityEngine.PlayerPrefs.GetInt("Perk" + 28);
            var perk29 = UnityEngine.PlayerPrefs.GetInt("Perk" + 29);
            var perk30 = UnityEngine.PlayerPrefs.GetInt("Perk" + 30);
            var perk31 = UnityEngine.PlayerPrefs.GetInt("Perk" + 31);
            // The product is non-zero only when all five perk values are non-zero. For example,
            // 1×1×1×1×1 = 1 passes, while 1×1×0×1×1 = 0 fails because Perk29 is missing or 0.
            var perkCount = perk27 * perk28 * perk29 * perk30 * perk31;
            if (perkCount != 0)
            {
                if (!UnityEngine.PlayerPrefs.HasKey("Perky"))
                {
                    UnityEngine.PlayerPrefs.SetInt("Perky", -1);
                }
                if (perky == -1)
                {
                    reportAchievementFinished("1129682");
                }
            }
        }
        if (levelChapterTwo >= 25)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Fear no evil"))
            {
                UnityEngine.PlayerPrefs.SetInt("Fear no evil", -1);
            }
            var unlockAchv15 = UnityEngine.PlayerPrefs.GetInt("Fear no evil");
            if (unlockAchv15 == -1)
            {
                reportAchievementFinished("1130012");
            }
        }
        if (levelChapterTwo >= 50)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Whos the boss"))
            {
                UnityEngine.PlayerPrefs.SetInt("Whos the boss", -1);
            }
            var unlockAchv16 = UnityEngine.PlayerPrefs.GetInt("Whos the boss");
            if (unlockAchv16 == -1)
            {
                reportAchievementFinished("1130052");
            }
        }
        // Same exact-1 purchase test as the other weapon flags, here for two separate
        // achievements.
        var boughtWeapon18 = UnityEngine.PlayerPrefs.GetInt("PlayerWeaponBought18");
        if (boughtWeapon18 == 1)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Smoking HOT"))
            {
                UnityEngine.PlayerPrefs.SetInt("Smoking HOT", -1);
            }
            var unlockAchv17 = UnityEngine.PlayerPrefs.GetInt("Smoking HOT");
            if (unlockAchv17 == -1)
            {
                reportAchievementFinished("1130062");
            }
        }
        var boughtWeapon19 = UnityEngine.PlayerPrefs.GetInt("PlayerWeaponBought19");
        if (boughtWeapon19 == 1)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Major Chaos"))
            {
                UnityEngine.PlayerPrefs.SetInt("Major Chaos", -1);
            }
            var unlockAchv18 = UnityEngine.PlayerPrefs.GetInt("Major Chaos");
            if (unlockAchv18 == -1)
            {
                reportAchievementFinished("1130072");
            }
        }
        // Either the report flag or a balance of at least 1,000,000 qualifies. playerMoney comes
        // from the earlier read, so a balance of 150,000 earns Filthy Rich but not this one unless
        // the flag is 1.
        var reportPotOfGold = UnityEngine.PlayerPrefs.GetInt("Report Pot of gold");
        if (reportPotOfGold == 1 || playerMoney >= 1000000)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Pot of gold"))
            {
                UnityEngine.PlayerPrefs.SetInt("Pot of gold", -1);
            }
            var unlockAchv19 = UnityEngine.PlayerPrefs.GetInt("Pot of gold");
            if (unlockAchv19 == -1)
            {
                reportAchievementFinished("1130082");
            }
        }
        // Skips the 27-key sum once the achievement is stored as 1. As with Perky, the value read
        // here is the one tested against -1 below.
        var supersoldier = UnityEngine.PlayerPrefs.GetInt("Super Soldier");
        if (supersoldier != 1)
        {
            var stageSum = 0;
            var i = 0;
            // Sums UpgradeStage0 through UpgradeStage26 (27 keys, one per weapon); absent stages add 0.
            while (i < 27)
            {
                stageSum += UnityEngine.PlayerPrefs.GetInt("UpgradeStage" + i);
                i++;
            }
            // Requires an exact total, not a minimum. For example, all 27 stages at 3 give 27 × 3
            // = 81 and pass, and 26 stages at 3 plus one at 2 give 80 and fail. Any mix summing to
            // 81 passes too.
            if (stageSum == 81)
            {
                if (!UnityEngine.PlayerPrefs.HasKey("Super Soldier"))
                {
                    UnityEngine.PlayerPrefs.SetInt("Super Soldier", -1);
                }
                if (supersoldier == -1)
                {
                    reportAchievementFinished("1130092");
                }
            }
        }
        // The highest kill tier reuses the overallKills read near the top. Because it sits after
        // the other blocks, it is reported later in the same pass than Puppet Slayer, Puppet
        // Master and Legendary Puppeteer.
        if (overallKills >= 10000)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Professional Cleaner"))
            {
                UnityEngine.PlayerPrefs.SetInt("Professional Cleaner", -1);
            }
            var unlockAchv20 = UnityEngine.PlayerPrefs.GetInt("Professional Cleaner");
            if (unlockAchv20 == -1)
            {
                reportAchievementFinished("1130102");
            }
        }
        // The last chapter-two tier. A value of 100 also satisfies the 2, 20, 25 and 50 tiers, so
        // a first pass can report all five chapter-two level achievements.
        if (levelChapterTwo >= 100)
        {
            if (!UnityEngine.PlayerPrefs.HasKey("Employee of the year"))
            {
                UnityEngine.PlayerPrefs.SetInt("Employee of the year", -1);
            }
            var unlockAchv21 = UnityEngine.PlayerPrefs.GetInt("Employee of the year");
            if (unlockAchv21 == -1)
            {
                reportAchievementFinished("1130112");
            }
        }
    }
    public virtual void Main()
    {
    }
}
