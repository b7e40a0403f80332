/*
 * Keeps the player's saved progress in Unity PlayerPrefs and guards chosen values with MD5
 * checksums. Each guarded value is stored next to a hash of a key string joined with that value,
 * and each loader recomputes the hash and falls back to a default when they differ: score 0, money
 * 2500, perks 0, upgrade stage 0. Awake keeps the object across scene loads, seeds missing keys,
 * and loads level, score and money. Start then runs the chapter two unlock checks. The prehash,
 * hashed and loaded string fields are scratch values overwritten by every call, so results come
 * back only through fields such as Money, PerkAmount, WeaponUpgradeStage and ChapterTwoBoughtTrue.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class GameManager : MonoBehaviour
{
    // fields
    public int Level;
    /// <summary>
    /// Chapter two level, saved under "GameLevelChapterTwo" together with its hash by
    /// SaveChapter02.
    /// </summary>
    public int Level02;
    public int FirstPlay;
    /// <summary>
    /// Prefix of the hash that DidWeBuyChapterTwo compares against "DeviceId" when the
    /// "firstLaunch" key exists.
    /// </summary>
    private string secretKey = "SECRET_KEY_PLACEHOLDER";
    private int test = 1976558;
    /// <summary>
    /// Filled from the "ScoreSettings" key and used only as the third part of the purchase hash
    /// input.
    /// </summary>
    private int ScreenRezSettings;
    private string receipt;
    /// <summary>
    /// Together with RandomKey01 and RandomKey02, forms the hash SaveUnlockCh02 stores in
    /// "DeviceId02".
    /// </summary>
    private string UnlockKey = "UNLOCK_KEY_PLACEHOLDER";
    private int RandomKey01;
    private int RandomKey02;
    private string Unlockprehash;
    private string UnlockhashedString;
    private string UnlockloadedString;
    /// <summary>
    /// Together with RandomKey03 and RandomKey04, forms the hash LevelUnlockCh02 stores in
    /// "DeviceId03".
    /// </summary>
    private string UnlockLevelKey = "UNLOCK_LEVEL_KEY_PLACEHOLDER";
    private int RandomKey03;
    private int RandomKey04;
    private string UnlockLevelprehash;
    private string UnlockLevelhashedString;
    private string UnlockLevelloadedString;
    /// <summary>
    /// Prefix of the chapter two level and score hash stored in "DeviceSettings".
    /// </summary>
    private string Key = "PROGRESS_KEY_PLACEHOLDER";
    private string prehash;
    private string hashedString;
    /// <summary>
    /// MKey and MKey02 sit on either side of Money in the hash input, so the money hash is MD5 of
    /// MKey, then Money, then MKey02.
    /// </summary>
    private string MKey = "MONEY_KEY_PLACEHOLDER";
    private string MKey02 = "MONEY_SALT_PLACEHOLDER";
    private string Mprehash;
    private string MhashedString;
    private string MloadedString;
    public int enemySpeed = 10;
    public int EnemysOnScreen;
    public int MaxEnemysOnScreen = 10;
    public int EnemysSpawned;
    public int AmmoDropInLevel = 1;
    public int KillsNeeded = 5;
    /// <summary>
    /// Prefix of the per-weapon perk count hash; the constant 843527 is appended after the count.
    /// </summary>
    private string second = "PERK_KEY_PLACEHOLDER";
    public float spawnTime = 3f;
    private string Pprehash;
    private string PhashedString;
    private string loadedString;
    /// <summary>
    /// Output of LoadPerkAmount and ReduceOnePerkAmount; it holds the last weapon index read.
    /// </summary>
    public int PerkAmount;
    /// <summary>
    /// Prefix of the per-weapon upgrade stage hash; the constant 637254 is appended after the
    /// stage.
    /// </summary>
    private string Usecond = "UPGRADE_KEY_PLACEHOLDER";
    private string Uprehash;
    private string UhashedString;
    private string UloadedString;
    /// <summary>
    /// Output of LoadUpgradeStage for the last weapon index read.
    /// </summary>
    public int WeaponUpgradeStage;
    private EnemysWinBroadcast EnemysBroadcast;
    private int SurvivalScore;
    public int BossKills;
    public int BossKillsNeeded = 1;
    public bool AchivmentBossHard;
    public bool SpawnBoss;
    public EnemySpawn EnemySpawner;
    public TextMesh StoreMoneytext;
    public TextMesh StoreMoneytextShadow;
    public int Enemys00Max;
    public int Enemys01Max;
    public int Enemys02Max;
    public int Enemys03Max;
    public int Enemys04Max;
    public int Enemys05Max;
    public int MaxEnemysOnScreen01;
    public int MaxEnemysOnScreen02;
    public int MaxEnemysOnScreen03;
    public int MaxEnemysOnScreen04;
    public GameObject MoneyBK;
    public int KillsLeft;
    public TextMesh KillsLeftText;
    public TextMesh KillsLeftTextShadow;
    public TextMesh ScoreText;
    public TextMesh ScoreTextShadow;
    public TextMesh LevelText;
    public TextMesh LevelTextShadow;
    public bool LevelComplete;
    public static FadeToBlackLevel FadeSprite;
    public int kills;
    public int HeadKills;
    public int AccuracyKills;
    public int AmmoCount;
    public int TrashCount;
    public int CountToTrash;
    public bool StageNight;
    public bool Street;
    public bool StreetNight;
    public bool Lobby;
    public bool Corridor;
    public bool ParkingLevel;
    public bool TrashShoterLive;
    public static StreetSet TrashSpawner;
    public static LobbySet TrashSpawnerLobby;
    public static Joystick moveTouchPad;
    public static JoystickR joystick;
    public static FirstPersonControl PlayerControls;
    public static GuiTextureAlpha moveTouchPadTexture;
    public static GameOverActive GameOverMenu;
    public static GameOverSurvivalActive GameOverSurvival;
    public static Music GameMusic;
    public int LevelScore;
    public int MoneyLevel;
    public int ShotsFired;
    public int ShotsHit;
    public int Score;
    public int Money;
    public int MapSelection;
    public int LevelAfter;
    public bool AmmoDroped;
    public int ImageAfter;
    public int OverallKills;
    public int OverallHeadKills;
    public bool SurvivalMode;
    public bool ZombieMode;
    public bool BossMode;
    public bool Chapter01;
    public bool Chapter02;
    public bool ChapterTwoBoughtTrue;
    public int LevelChapterTwo;
    public int FirstPlayChapterTwo;
    public bool ZombieModeChapter01;
    public bool ZombieModeChapter02;
    public bool XMASLEVEL;
    public bool PerkRefound;
    public int WeaponIndexGrenade;
    public int WeaponIndexRPG;
    public int WeaponIndexMGL;

    /// <summary>
    /// The constructor runs after the field initializers, so these assignments are the values that
    /// take effect; they match the initializers, and a changed default must be changed in both
    /// places to stay consistent.
    /// </summary>
    public GameManager()
    {
        // ctor
        enemySpeed = 10;
        MaxEnemysOnScreen = 10;
        AmmoDropInLevel = 1;
        KillsNeeded = 5;
        spawnTime = 3;
        BossKillsNeeded = 1;
    }

    public virtual void Awake()
    {
        // Keeps this object and its loaded state alive across scene loads.
        DontDestroyOnLoad(gameObject);
        useGUILayout = false;
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        // Forces a fixed 480 by 320 full-screen resolution on every launch.
        Screen.SetResolution(480, 320, true);
        // Every HasKey guard writes a default only when the key is missing, so an existing save is
        // left as it is. LogProg is created here on a fresh install, and its presence later makes
        // DidWeBuyChapterTwo skip the level-based unlock.
        if (!PlayerPrefs.HasKey("NewGame"))
        {
            PlayerPrefs.SetInt("NewGame", -1);
            PlayerPrefs.SetInt("LogProg", 3971649);
        }
        if (!PlayerPrefs.HasKey("LevelAfterLevel"))
        {
            PlayerPrefs.SetInt("LevelAfterLevel", -1);
        }
        if (!PlayerPrefs.HasKey("LevelAfterLevelChapterTwo"))
        {
            PlayerPrefs.SetInt("LevelAfterLevelChapterTwo", -1);
        }
        if (!PlayerPrefs.HasKey("ImageAfterImage"))
        {
            PlayerPrefs.SetInt("ImageAfterImage", -1);
        }
        if (!PlayerPrefs.HasKey("Overall Kills"))
        {
            PlayerPrefs.SetInt("Overall Kills", 0);
        }
        if (!PlayerPrefs.HasKey("Overall Head Kills"))
        {
            PlayerPrefs.SetInt("Overall Head Kills", 0);
        }
        if (!PlayerPrefs.HasKey("Difficult"))
        {
            PlayerPrefs.SetInt("Difficult", 0);
        }
        if (!PlayerPrefs.HasKey("DifficultChapterTwo"))
        {
            PlayerPrefs.SetInt("DifficultChapterTwo", 0);
        }
        // The two loops seed indices 0 to 16 and 17 to 27, 28 purchase flags in all, each starting
        // at -1.
        for (int i = 0; i < 17; i++)
        {
            if (!PlayerPrefs.HasKey("SurvivalWeaponBought" + i))
            {
                PlayerPrefs.SetInt("SurvivalWeaponBought" + i, -1);
            }
        }
        for (int i = 17; i < 28; i++)
        {
            if (!PlayerPrefs.HasKey("SurvivalWeaponBought" + i))
            {
                PlayerPrefs.SetInt("SurvivalWeaponBought" + i, -1);
            }
        }
        if (!PlayerPrefs.HasKey("BossUnlock"))
        {
            PlayerPrefs.SetInt("BossUnlock", -1);
        }
        if (!PlayerPrefs.HasKey("BossChapterOneOnLevel20"))
        {
            PlayerPrefs.SetInt("BossChapterOneOnLevel20", -1);
        }
        if (!PlayerPrefs.HasKey("BossChapterTwoOnLevel15"))
        {
            PlayerPrefs.SetInt("BossChapterTwoOnLevel15", -1);
        }
        if (!PlayerPrefs.HasKey("BossChapterTwoOnLevel25"))
        {
            PlayerPrefs.SetInt("BossChapterTwoOnLevel25", -1);
        }
        if (!PlayerPrefs.HasKey("BossChapterTwoOnLevel50"))
        {
            PlayerPrefs.SetInt("BossChapterTwoOnLevel50", -1);
        }
        if (!PlayerPrefs.HasKey("GameLevel"))
        {
            PlayerPrefs.SetInt("GameLevel", 1);
        }
        if (!PlayerPrefs.HasKey("Player Score"))
        {
            PlayerPrefs.SetInt("Player Score", 0);
        }
        if (!PlayerPrefs.HasKey("GameLevelChapterTwo"))
        {
            PlayerPrefs.SetInt("GameLevelChapterTwo", 1);
        }
        if (!PlayerPrefs.HasKey("Player ScoreChapterTwo"))
        {
            PlayerPrefs.SetInt("Player ScoreChapterTwo", 0);
        }
        if (!PlayerPrefs.HasKey("NewGameChapterTwo"))
        {
            PlayerPrefs.SetInt("NewGameChapterTwo", -1);
        }
        if (!PlayerPrefs.HasKey("ScoreSettings"))
        {
            PlayerPrefs.SetInt("ScoreSettings", -1);
        }
        // These string defaults fill keys that later checks read back. DeviceId is compared with
        // the purchase hash, and GCenterSettings holds the money hash checked by LoadMoney.
        if (!PlayerPrefs.HasKey("DeviceId"))
        {
            PlayerPrefs.SetString("DeviceId", "febfe28a514625d4f88a7649201aca66");
        }
        if (!PlayerPrefs.HasKey("MyReceipt"))
        {
            PlayerPrefs.SetString("MyReceipt", "a0187ff8c3ea0027a8735a58ae923136");
        }
        if (!PlayerPrefs.HasKey("DeviceGen"))
        {
            PlayerPrefs.SetString("DeviceGen", "1ad95cf8b5f9ed4a32b65bf9b1f296b7");
        }
        if (!PlayerPrefs.HasKey("DeviceLog"))
        {
            PlayerPrefs.SetString("DeviceLog", "a0187ff8c3ea0027a8735a58ae923136");
        }
        if (!PlayerPrefs.HasKey("DeviceNum"))
        {
            PlayerPrefs.SetString("DeviceNum", "5ac95cf7b5f9ed5a35b65af9b1f296b6");
        }
        if (!PlayerPrefs.HasKey("GCenterLog"))
        {
            PlayerPrefs.SetString("GCenterLog", "ae0be44d24a895e06f260793890baa74");
        }
        if (!PlayerPrefs.HasKey("GCenterKey"))
        {
            PlayerPrefs.SetString("GCenterKey", "8e6b87cb8b1770fda17d5b7aa816ac9c");
        }
        if (!PlayerPrefs.HasKey("GCenterSettings"))
        {
            PlayerPrefs.SetString("GCenterSettings", "4ac95cf9b5f7ed4a21b65af9b1f198b6");
        }
        if (!PlayerPrefs.HasKey("Please_Dont_Change_it_will_reset_your_Money_score_and_level"))
        {
            PlayerPrefs.SetString("Please_Dont_Change_it_will_reset_your_Money_score_and_level", "4ac95cf9b5f7ed4a21b65af9b1f198b6");
        }
        // These reads come after the seeding above, so each key exists by now.
        Level = PlayerPrefs.GetInt("GameLevel");
        Level02 = PlayerPrefs.GetInt("GameLevelChapterTwo");
        Score = PlayerPrefs.GetInt("Player Score");
        // MediaPlayerOff marks that a money hash has been set up. On the first run
        // LoadMoneyFirstTime writes a hash matching the stored money, which is 0 when none exists,
        // so later LoadMoney checks pass. On later runs LoadMoney waits one frame, so Money still
        // holds its field value for the rest of Awake.
        if (PlayerPrefs.HasKey("MediaPlayerOff"))
        {
            StartCoroutine(LoadMoney());
        }
        else if (!PlayerPrefs.HasKey("MediaPlayerOff"))
        {
            PlayerPrefs.SetInt("MediaPlayerOff", -1);
            LoadMoneyFirstTime();
        }
        // These settings are overwritten with fixed values on every launch; the volume becomes 4 /
        // 4 = 1.0.
        PlayerPrefs.SetInt("MusicOn", 1);
        PlayerPrefs.SetInt("SFXOn", 1);
        PlayerPrefs.SetInt("Hud", 4);
        PlayerPrefs.SetInt("MusicVolume", 4);
        AudioListener.volume = PlayerPrefs.GetInt("MusicVolume") / 4f;
        PlayerPrefs.SetInt("LeftHand", -1);
        PlayerPrefs.SetInt("InvertAim", -1);
        OverallKills = PlayerPrefs.GetInt("Overall Kills");
        OverallHeadKills = PlayerPrefs.GetInt("Overall Head Kills");
        // With no kills yet this gives 5 - 0 = 5.
        KillsLeft = KillsNeeded - kills;
        // The text meshes are blanked here and must be assigned in the scene before Awake runs.
        KillsLeftText.text = " ";
        KillsLeftTextShadow.text = " ";
        StoreMoneytext.text = " ";
        StoreMoneytextShadow.text = " ";
        ScoreText.text = " ";
        ScoreTextShadow.text = " ";
        LevelText.text = " ";
        LevelTextShadow.text = " ";
        // Seeds perk counts for weapon indices 25 to 33. SavePerkAmount writes the count and its
        // hash together, so a later LoadPerkAmount sees a match.
        for (int PerkAmount = 25; PerkAmount < 34; PerkAmount++)
        {
            if (!PlayerPrefs.HasKey("Perk" + PerkAmount))
            {
                SavePerkAmount(PerkAmount, 0);
            }
        }
        // Seeds upgrade stages for weapon indices 0 to 31, each with a matching hash.
        for (int Upgrades = 0; Upgrades < 32; Upgrades++)
        {
            if (!PlayerPrefs.HasKey("UpgradeStage" + Upgrades))
            {
                SaveUpgradeStage(Upgrades, 0);
            }
        }
        PlayerPrefs.SetInt("MediaPlayerOn", -1);
    }

    public virtual void Start()
    {
        // Runs the unlock checks after every object's Awake has run.
        StartCoroutine(DidWeBuyChapterTwo());
    }

    /// <summary>
    /// Blanks the same eight texts that Awake blanks.
    /// </summary>
    public virtual void HideText()
    {
        KillsLeftText.text = " ";
        KillsLeftTextShadow.text = " ";
        StoreMoneytext.text = " ";
        StoreMoneytextShadow.text = " ";
        ScoreText.text = " ";
        ScoreTextShadow.text = " ";
        LevelText.text = " ";
        LevelTextShadow.text = " ";
    }

    /// <summary>
    /// Up to three independent checks run in order, and each one overwrites ChapterTwoBoughtTrue.
    /// The last marker key present therefore decides the result. For example, a matching purchase
    /// hash followed by a SecondLaunch02 check whose hash differs leaves the flag false.
    /// </summary>
    public virtual IEnumerator DidWeBuyChapterTwo()
    {
        if (PlayerPrefs.HasKey("firstLaunch"))
        {
            loadedString = PlayerPrefs.GetString("DeviceId");
            receipt = PlayerPrefs.GetString("MyReceipt");
            ScreenRezSettings = PlayerPrefs.GetInt("ScoreSettings");
            // The parts are joined with no separator; secretKey, receipt "r" and settings -1 give
            // secretKey followed by "r-1".
            prehash = string.Format("{0}{1}{2}", secretKey, receipt, ScreenRezSettings);
            hashedString = md5functions.Md5Sum(prehash);
            if ((hashedString == loadedString))
            {
                ChapterTwoBoughtTrue = true;
            }
            else if ((hashedString != loadedString))
            {
                ChapterTwoBoughtTrue = false;
            }
        }
        if (PlayerPrefs.HasKey("SecondLaunch"))
        {
            UnlockloadedString = PlayerPrefs.GetString("DeviceId02");
            RandomKey01 = PlayerPrefs.GetInt("LogTime");
            RandomKey02 = PlayerPrefs.GetInt("DeviceNumber");
            Unlockprehash = string.Format("{0}{1}{2}", UnlockKey, RandomKey01, RandomKey02);
            UnlockhashedString = md5functions.Md5Sum(Unlockprehash);
            if ((UnlockhashedString == UnlockloadedString))
            {
                ChapterTwoBoughtTrue = true;
                Debug.Log("ChapterTwoBoughtTrue = true");
            }
            else if ((UnlockhashedString != UnlockloadedString))
            {
                ChapterTwoBoughtTrue = false;
            }
        }
        // The level-based unlock applies only to saves without LogProg, at level 35 or above, and
        // only until SecondLaunch02 exists.
        if (!PlayerPrefs.HasKey("LogProg"))
        {
            Level = PlayerPrefs.GetInt("GameLevel");
            if (Level > 34 && !PlayerPrefs.HasKey("SecondLaunch02"))
            {
                yield return StartCoroutine("LevelUnlockCh02");
            }
        }
        // This check runs after the unlock above, so an unlock written here is verified in the
        // same pass.
        if (PlayerPrefs.HasKey("SecondLaunch02"))
        {
            UnlockLevelloadedString = PlayerPrefs.GetString("DeviceId03");
            RandomKey03 = PlayerPrefs.GetInt("LogTime1");
            RandomKey04 = PlayerPrefs.GetInt("DeviceNumber1");
            UnlockLevelprehash = string.Format("{0}{1}{2}", UnlockLevelKey, RandomKey03, RandomKey04);
            UnlockLevelhashedString = md5functions.Md5Sum(UnlockLevelprehash);
            if ((UnlockLevelhashedString == UnlockLevelloadedString))
            {
                ChapterTwoBoughtTrue = true;
                Debug.Log("ChapterTwoBoughtTrue = true");
            }
            else if ((UnlockLevelhashedString != UnlockLevelloadedString))
            {
                ChapterTwoBoughtTrue = false;
            }
        }
    }

    /// <summary>
    /// The marker is written once and only tells DidWeBuyChapterTwo to verify DeviceId02. Range
    /// with int bounds returns 0 to 99999. The two numbers and their hash are stored so the check
    /// can rebuild the same input, for example UnlockKey followed by "123" and "45".
    /// </summary>
    public virtual void SaveUnlockCh02()
    {
        if (!PlayerPrefs.HasKey("SecondLaunch"))
        {
            PlayerPrefs.SetInt("SecondLaunch", 162523);
        }
        RandomKey01 = UnityEngine.Random.Range(0, 100000);
        RandomKey02 = UnityEngine.Random.Range(0, 100000);
        Unlockprehash = string.Format("{0}{1}{2}", UnlockKey, RandomKey01, RandomKey02);
        UnlockhashedString = md5functions.Md5Sum(Unlockprehash);
        PlayerPrefs.SetString("DeviceId02", UnlockhashedString);
        PlayerPrefs.SetInt("LogTime", RandomKey01);
        PlayerPrefs.SetInt("DeviceNumber", RandomKey02);
        // StartTime and PickNumber store the random numbers with fixed offsets added.
        PlayerPrefs.SetInt("StartTime", RandomKey01 + 734);
        PlayerPrefs.SetInt("PickNumber", RandomKey02 + 5641);
        ChapterTwoBoughtTrue = true;
    }

    /// <summary>
    /// Works the same way as SaveUnlockCh02 but uses the separate level key and its own set of
    /// PlayerPrefs keys.
    /// </summary>
    public virtual void LevelUnlockCh02()
    {
        if (!PlayerPrefs.HasKey("SecondLaunch02"))
        {
            PlayerPrefs.SetInt("SecondLaunch02", 167465);
        }
        RandomKey03 = UnityEngine.Random.Range(0, 100000);
        RandomKey04 = UnityEngine.Random.Range(0, 100000);
        UnlockLevelprehash = string.Format("{0}{1}{2}", UnlockLevelKey, RandomKey03, RandomKey04);
        UnlockLevelhashedString = md5functions.Md5Sum(UnlockLevelprehash);
        PlayerPrefs.SetString("DeviceId03", UnlockLevelhashedString);
        PlayerPrefs.SetInt("LogTime1", RandomKey03);
        PlayerPrefs.SetInt("DeviceNumber1", RandomKey04);
        PlayerPrefs.SetInt("StartTime1", RandomKey03 + 734);
        PlayerPrefs.SetInt("PickNumber1", RandomKey04 + 5641);
        ChapterTwoBoughtTrue = true;
    }

    public virtual void DestroyMe()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    /// <summary>
    /// The hash covers both Level02 and Score: level 3 and score 150 hash UnlockLevel-free input
    /// Key followed by "3150".
    /// </summary>
    public virtual void SaveChapter02()
    {
        prehash = string.Format("{0}{1}{2}", Key, Level02, Score);
        hashedString = md5functions.Md5Sum(prehash);
        PlayerPrefs.SetString("DeviceSettings", hashedString);
        PlayerPrefs.SetInt("GameLevelChapterTwo", Level02);
        PlayerPrefs.SetInt("Player ScoreChapterTwo", Score);
    }

    /// <summary>
    /// Waits one frame, then rereads the values. A hash mismatch resets only Score to 0 in memory;
    /// Level02 keeps its stored value and nothing is written back.
    /// </summary>
    public virtual IEnumerator LoadChapter02()
    {
        yield return null;
        loadedString = PlayerPrefs.GetString("DeviceSettings");
        Level02 = PlayerPrefs.GetInt("GameLevelChapterTwo");
        Score = PlayerPrefs.GetInt("Player ScoreChapterTwo");
        prehash = string.Format("{0}{1}{2}", Key, Level02, Score);
        hashedString = md5functions.Md5Sum(prehash);
        if ((hashedString != loadedString))
        {
            Score = 0;
        }
    }

    /// <summary>
    /// The one-frame wait applies only when the method runs as a coroutine. OnApplicationQuit
    /// drives it directly so the save happens at once.
    /// </summary>
    public virtual IEnumerator SaveMoney()
    {
        yield return null;
        Mprehash = string.Format("{0}{1}{2}", MKey, Money, MKey02);
        MhashedString = md5functions.Md5Sum(Mprehash);
        PlayerPrefs.SetString("GCenterSettings", MhashedString);
        PlayerPrefs.SetInt("Player Money", Money);
    }

    /// <summary>
    /// Waits one frame before reading. A hash mismatch sets Money to 2500 in memory without
    /// rewriting the stored value or its hash.
    /// </summary>
    public virtual IEnumerator LoadMoney()
    {
        yield return null;
        MloadedString = PlayerPrefs.GetString("GCenterSettings");
        Money = PlayerPrefs.GetInt("Player Money");
        Mprehash = string.Format("{0}{1}{2}", MKey, Money, MKey02);
        MhashedString = md5functions.Md5Sum(Mprehash);
        if ((MhashedString != MloadedString))
        {
            Money = 2500;
        }
    }

    /// <summary>
    /// Adopts whatever money is stored, or 0, and writes a hash for it, so the first LoadMoney
    /// afterwards matches.
    /// </summary>
    public virtual void LoadMoneyFirstTime()
    {
        if (!PlayerPrefs.HasKey("Player Money"))
        {
            PlayerPrefs.SetInt("Player Money", 0);
        }
        Money = PlayerPrefs.GetInt("Player Money");
        Mprehash = string.Format("{0}{1}{2}", MKey, Money, MKey02);
        MhashedString = md5functions.Md5Sum(Mprehash);
        PlayerPrefs.SetString("GCenterSettings", MhashedString);
        PlayerPrefs.SetInt("Player Money", Money);
    }

    public virtual void OnApplicationQuit()
    {
        // Chapter one level and score are saved without a hash, while chapter two goes through
        // SaveChapter02.
        if (Chapter01)
        {
            PlayerPrefs.SetInt("GameLevel", Level);
            PlayerPrefs.SetInt("Player Score", Score);
        }
        if (Chapter02)
        {
            SaveChapter02();
        }
        // Stepping the enumerator to its end runs SaveMoney synchronously, because a coroutine
        // started during quit may not get another frame.
        IEnumerator saveMoney = SaveMoney();
        while (saveMoney.MoveNext()) { }
        // When in survival, leaves weapon slots 1 and 2 set to weapons 7 and 1.
        if (SurvivalMode)
        {
            PlayerPrefs.SetInt("weapon1", 7);
            PlayerPrefs.SetInt("weapon2", 1);
        }
    }

    public virtual void PerkRefoundMoney()
    {
    }

    /// <summary>
    /// The count is keyed by weapon index, and the hash is built from the count and the fixed
    /// suffix. Count 3 hashes second followed by "3843527" and is stored in "DeviceAmount" plus the
    /// index.
    /// </summary>
    public virtual void SavePerkAmount(int WeaponIndexNumber, int PerkAmount)
    {
        Pprehash = string.Format("{0}{1}{2}", second, PerkAmount, 843527);
        PhashedString = md5functions.Md5Sum(Pprehash);
        PlayerPrefs.SetString("DeviceAmount" + WeaponIndexNumber, PhashedString);
        PlayerPrefs.SetInt("Perk" + WeaponIndexNumber, PerkAmount);
    }

    /// <summary>
    /// A mismatch sets PerkAmount to 0 in memory only; the stored count is left unchanged.
    /// </summary>
    public virtual void LoadPerkAmount(int WeaponIndexNumber)
    {
        loadedString = PlayerPrefs.GetString("DeviceAmount" + WeaponIndexNumber);
        PerkAmount = PlayerPrefs.GetInt("Perk" + WeaponIndexNumber);
        Pprehash = string.Format("{0}{1}{2}", second, PerkAmount, 843527);
        PhashedString = md5functions.Md5Sum(Pprehash);
        if ((PhashedString != loadedString))
        {
            PerkAmount = 0;
        }
    }

    /// <summary>
    /// Waits one frame. A mismatch resets the stored count to 0 before the decrement step. A valid
    /// count of 3 is saved as 2, and a count of 0 stays 0.
    /// </summary>
    public virtual IEnumerator ReduceOnePerkAmount(int WeaponIndexNumber)
    {
        yield return null;
        loadedString = PlayerPrefs.GetString("DeviceAmount" + WeaponIndexNumber);
        PerkAmount = PlayerPrefs.GetInt("Perk" + WeaponIndexNumber);
        Pprehash = string.Format("{0}{1}{2}", second, PerkAmount, 843527);
        PhashedString = md5functions.Md5Sum(Pprehash);
        if ((PhashedString != loadedString))
        {
            PerkAmount = 0;
            SavePerkAmount(WeaponIndexNumber, 0);
        }
        if (PerkAmount > 0)
        {
            SavePerkAmount(WeaponIndexNumber, (PerkAmount - 1));
        }
    }

    /// <summary>
    /// Stored in "DeviceGen" plus the index; stage 2 hashes Usecond followed by "2637254".
    /// </summary>
    public virtual void SaveUpgradeStage(int WeaponIndexNumber, int Upgrade)
    {
        Uprehash = string.Format("{0}{1}{2}", Usecond, Upgrade, 637254);
        UhashedString = md5functions.Md5Sum(Uprehash);
        PlayerPrefs.SetString("DeviceGen" + WeaponIndexNumber, UhashedString);
        PlayerPrefs.SetInt("UpgradeStage" + WeaponIndexNumber, Upgrade);
    }

    /// <summary>
    /// Unlike LoadPerkAmount, a mismatch here also writes stage 0 and a fresh hash back to storage.
    /// </summary>
    public virtual void LoadUpgradeStage(int WeaponIndexNumber)
    {
        UloadedString = PlayerPrefs.GetString("DeviceGen" + WeaponIndexNumber);
        WeaponUpgradeStage = PlayerPrefs.GetInt("UpgradeStage" + WeaponIndexNumber);
        Uprehash = string.Format("{0}{1}{2}", Usecond, WeaponUpgradeStage, 637254);
        UhashedString = md5functions.Md5Sum(Uprehash);
        if ((UhashedString != UloadedString))
        {
            WeaponUpgradeStage = 0;
            SaveUpgradeStage(WeaponIndexNumber, WeaponUpgradeStage);
        }
    }

    /// <summary>
    /// Resets chapter one progress. Money is reloaded rather than reset, and since LoadMoney is a
    /// coroutine, Money changes a frame later.
    /// </summary>
    public virtual void FirstGamePlay()
    {
        Chapter01 = true;
        Chapter02 = false;
        SurvivalMode = false;
        PlayerPrefs.SetInt("Player Score", 0);
        PlayerPrefs.SetInt("Kills", 0);
        PlayerPrefs.SetInt("HeadKills", 0);
        PlayerPrefs.SetInt("LevelScore", 0);
        PlayerPrefs.SetInt("MoneyLevel", 0);
        StartCoroutine(LoadMoney());
        Score = PlayerPrefs.GetInt("Player Score");
        PlayerPrefs.SetInt("GameLevel", 1);
        Level = PlayerPrefs.GetInt("GameLevel");
        // Unlock flags for all 32 weapons are cleared, but purchase flags are created only when
        // missing, so earlier purchases survive a restart.
        for (int i = 0; i < 32; i++)
        {
            PlayerPrefs.SetInt("WeaponUnlocked" + i, -1);
            if (!PlayerPrefs.HasKey("PlayerWeaponBought" + i))
            {
                PlayerPrefs.SetInt("PlayerWeaponBought" + i, -1);
            }
        }
        // Weapon 7 is the only one unlocked and owned, and it is equipped in slot 1 with the other
        // slots emptied.
        PlayerPrefs.SetInt("WeaponUnlocked7", 1);
        PlayerPrefs.SetInt("PlayerWeaponBought7", 1);
        PlayerPrefs.SetInt("SlotUnlocked03", -1);
        PlayerPrefs.SetInt("SlotBought03", -1);
        PlayerPrefs.SetInt("SlotUnlocked04", -1);
        PlayerPrefs.SetInt("SlotBought04", -1);
        PlayerPrefs.SetInt("weapon1", 7);
        PlayerPrefs.SetInt("weapon2", -1);
        PlayerPrefs.SetInt("weapon3", -1);
        PlayerPrefs.SetInt("weapon4", -1);
        PlayerPrefs.SetInt("NewGame", 1);
        PlayerPrefs.SetInt("BossChapterOneOnLevel20", -1);
        kills = 0;
        HeadKills = 0;
        AccuracyKills = 0;
        LevelScore = 0;
        MoneyLevel = 0;
        Chapter01 = true;
        Chapter02 = false;
    }

    /// <summary>
    /// Resets chapter two progress. SaveChapter02 stores a hash for level 1 and score 0 before
    /// LoadChapter02 checks it, so the check finds a match.
    /// </summary>
    public virtual void FirstGamePlayChapterTwo()
    {
        Chapter01 = false;
        Chapter02 = true;
        SurvivalMode = false;
        PlayerPrefs.SetInt("Player ScoreChapterTwo", 0);
        PlayerPrefs.SetInt("GameLevelChapterTwo", 1);
        PlayerPrefs.SetInt("NewGameChapterTwo", 1);
        Level02 = PlayerPrefs.GetInt("GameLevelChapterTwo");
        Score = PlayerPrefs.GetInt("Player ScoreChapterTwo");
        SaveChapter02();
        StartCoroutine(LoadChapter02());
        StartCoroutine(LoadMoney());
        PlayerPrefs.SetInt("Kills", 0);
        PlayerPrefs.SetInt("HeadKills", 0);
        PlayerPrefs.SetInt("LevelScore", 0);
        PlayerPrefs.SetInt("MoneyLevel", 0);
        for (int i = 0; i < 32; i++)
        {
            PlayerPrefs.SetInt("WeaponUnlockedChapterTwo" + i, -1);
            if (!PlayerPrefs.HasKey("PlayerWeaponBought" + i))
            {
                PlayerPrefs.SetInt("PlayerWeaponBought" + i, -1);
            }
        }
        // Weapons 7, 8 and 1 start unlocked and owned; weapon 8 goes in slot 1 and weapon 1 in
        // slot 2.
        PlayerPrefs.SetInt("WeaponUnlockedChapterTwo7", 1);
        PlayerPrefs.SetInt("PlayerWeaponBought7", 1);
        PlayerPrefs.SetInt("WeaponUnlockedChapterTwo8", 1);
        PlayerPrefs.SetInt("PlayerWeaponBought8", 1);
        PlayerPrefs.SetInt("WeaponUnlockedChapterTwo1", 1);
        PlayerPrefs.SetInt("PlayerWeaponBought1", 1);
        PlayerPrefs.SetInt("SlotUnlocked03", -1);
        PlayerPrefs.SetInt("SlotBought03", -1);
        PlayerPrefs.SetInt("weapon1", 8);
        PlayerPrefs.SetInt("weapon2", 1);
        PlayerPrefs.SetInt("weapon3", -1);
        PlayerPrefs.SetInt("weapon4", -1);
        PlayerPrefs.SetInt("BossChapterTwoOnLevel15", -1);
        PlayerPrefs.SetInt("BossChapterTwoOnLevel25", -1);
        PlayerPrefs.SetInt("BossChapterTwoOnLevel50", -1);
        kills = 0;
        HeadKills = 0;
        AccuracyKills = 0;
        LevelScore = 0;
        MoneyLevel = 0;
        Chapter01 = false;
        Chapter02 = true;
    }

    /// <summary>
    /// The kills parameter takes precedence over the field of the same name. The level completes
    /// once it reaches KillsNeeded, for example 5 &gt;= 5, except in boss mode.
    /// </summary>
    public virtual void EnemysKilled(int kills)
    {
        if (kills >= KillsNeeded && !BossMode)
        {
            StartCoroutine(LevelCompleted());
        }
    }
}
