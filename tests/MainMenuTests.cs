/*
 * Drives the main-menu button scripts through a scene built in code and checks where each tap
 * leads. Open calls Launch() for the manager and makes the camera, fade, music and ten menu roots,
 * all inactive. Button<T> places each button on a grid and wires its shared fields by reflection,
 * and Open then wakes everything except three menus and runs the engine loop. Tests tap a button's
 * screen point, read the active menus through Shown, and assert on PlayerPrefs, the manager's
 * flags, EtceteraAndroid's prompts and the scenes asked to load. Open must run before any tap, and
 * each call starts a fresh grid and object list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu scene (1) as these tests lay it out (its scene file is not here): an orthographic main camera on
/// which pixel (x, y) sees world (x - 240, y - 160); each menu a root object holding its buttons; each button a
/// sprite with a box collider at a place of its own. Each scene opens on the GameManager made by Launch().
/// </summary>
public class MainMenuTests : SceneTest
{
    /// <summary>
    /// Every object Obj makes during the current Open. Open's last loop activates them, so the list
    /// is cleared per Open to keep an earlier scene's objects from being switched back on.
    /// </summary>
    private readonly List<GameObject> made = new List<GameObject>();
    /// <summary>
    /// Grid cell for the next Pad, counted from 0 at the top left and reset by Open.
    /// </summary>
    private int slot;
    private GameManager manager;
    private FadeController fade;
    private MusicMainMenu music;
    private GameObject main, play, warning, survival, help, options, credits, ch2Locked, ch2Bought, boss;
    /// <summary>
    /// The menu roots, in the order Shown lists them.
    /// </summary>
    private GameObject[] menus;
    private MainMenuPlayController playButton;
    private OpenHelpButton helpButton;
    private OpenOptionsButton optionsButton;
    private MainCreditsButton creditsButton;
    private MainHelp helpNext;
    private OptionsResumeButton optionsBack;
    private PageSelector pages;
    private CreditsBackButton creditsBack;
    private MainWarningNewGameYes yes;
    private WarningCancelButton cancel;
    private NewGameButton newGame1Hard, newGame2Easy;
    private ChapterSelectButton continue1, continue2;
    private ChapterTwoSelectController chapterTwo;
    private MainMenuSelectMenu toSurvival;
    private CloseHelpButton playHelp;
    private MainChapter02 info;
    private SurvivalMapButton map1, map2, map12, map13;
    private MainSurvivalZombieChoice zombie;
    private NewGameButton2 survivalStart;
    private RightPanelController panel;
    private BossDifficultyButton bossHard;

    /// <summary>
    /// Names of the active menu roots joined by commas in menus order: "Main" when only the main
    /// root is on, "Play,Warning" if both were. An assert on one name therefore also fails when a
    /// second menu stays open.
    /// </summary>
    private string Shown { get { return string.Join(",", menus.Where(m => m.active).Select(m => m.name)); } }

    private GameObject Obj(string name, GameObject parent = null)
    {
        // Made inactive so no script on it wakes before Open has set every field and run its final
        // activation loop.
        GameObject g = new GameObject(name) { active = false };
        // Unity's bool test on the object, so a null parent leaves the new object at the root.
        if (parent) g.transform.parent = parent.transform;
        made.Add(g);
        return g;
    }

    private PackedSprite Sprite(string name, GameObject parent)
    {
        GameObject g = Obj(name, parent);
        // The renderer comes first because the tests read each sprite's renderer.enabled to tell
        // shown from hidden.
        g.AddComponent<MeshRenderer>();
        return g.AddComponent<PackedSprite>();
    }

    /// <summary>A touchable sprite at the next free place on the screen.</summary>
    private GameObject Pad(GameObject menu, string name)
    {
        GameObject g = Sprite(name, menu).gameObject;
        // Nine columns 50 units apart from x = -200, and rows 40 units apart going down from y =
        // 130. Slot 10, for example, is column 1 of row 1 at (-150, 90).
        g.transform.position = new Vector3(-200 + slot % 9 * 50, 130 - slot / 9 * 40, 0);
        slot++;
        // A 40 by 30 box inside the 50 by 40 cell leaves a gap between neighbours, so one touch
        // point hits at most one button.
        g.AddComponent<BoxCollider>().size = new Vector3(40, 30, 1);
        return g;
    }

    /// <summary>A button with its script; Button, ButtonSprite, the fade and the menu music are wired as in every menu.</summary>
    private T Button<T>(GameObject menu, string name, Action<T> set = null) where T : MonoBehaviour
    {
        GameObject g = Pad(menu, name);
        T script = g.AddComponent<T>();
        // Only public fields are seen. "Button" and "ButtonSprite" match by name, the fade and
        // music by type, and every other field is left for set.
        foreach (var f in typeof(T).GetFields())
        {
            if (f.Name == "Button") f.SetValue(script, g);
            else if (f.Name == "ButtonSprite") f.SetValue(script, g.GetComponent<PackedSprite>());
            else if (f.FieldType == typeof(FadeController)) f.SetValue(script, fade);
            else if (f.FieldType == typeof(MusicMainMenu)) f.SetValue(script, music);
        }
        // Runs after the shared wiring, so set may overwrite it; the object is still inactive
        // here.
        set?.Invoke(script);
        return script;
    }

    private SurvivalMapButton Map(int choice, bool chapterTwo = false, bool bossMap = false)
    {
        // Each map is chapter one or chapter two, never both. Map(13, chapterTwo: true) gives
        // Chapter01 false, Chapter02 true, and a Lock sprite child that the survival test reads.
        return Button<SurvivalMapButton>(survival, "Map" + choice, b =>
        {
            (b.MapChoice, b.Chapter01, b.Chapter02, b.BossMap) = (choice, !chapterTwo, chapterTwo, bossMap);
            b.Lock = Sprite("Lock", b.gameObject).gameObject;
        });
    }

    private void Open(float seconds = 1.5f)
    {
        manager = Launch();
        // EtceteraAndroid's alert and review flag are static and read across Opens, so they are
        // cleared here and each scene's assertions see only its own prompt.
        EtceteraAndroid.alert = null;
        EtceteraAndroid.reviewAsked = false;
        // Clearing here means the final loop wakes only this scene's objects, and the grid
        // restarts at slot 0.
        made.Clear();
        slot = 0;

        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        // An orthographic size of 160 is half of a 320-unit view height around the camera,
        // matching the pixel-to-world mapping that Tap relies on.
        Camera camera = cam.AddComponent<Camera>();
        (camera.orthographic, camera.orthographicSize) = (true, 160);
        // No parent, so the fade sprite is a root and the final loop wakes it with the rest.
        PackedSprite black = Sprite("Fade", null);
        fade = black.gameObject.AddComponent<FadeController>();
        (fade.FadeSprite, fade.CutScene02) = (black, true);
        // The camera's fade-in script drives this fade. The first test expects the fade sprite
        // shown at 0.4 s and hidden by 1.4 s.
        cam.AddComponent<MainMCamFadeFromBlack>().FadeSprite = fade;
        GameObject m = Obj("MenuMusic");
        m.AddComponent<AudioSource>();
        music = m.AddComponent<MusicMainMenu>();

        // Each field is assigned inside the array, and the array order is the order Shown reports.
        menus = new[] { main = Obj("Main"), play = Obj("Play"), warning = Obj("Warning"), survival = Obj("Survival"), help = Obj("Help"),
            options = Obj("Options"), credits = Obj("Credits"), ch2Locked = Obj("Ch2Locked"), ch2Bought = Obj("Ch2Bought"), boss = Obj("Boss") };

        // Besides play and main, the play button is given the warning and survival menus.
        playButton = Button<MainMenuPlayController>(main, "Play", b => (b.PlayMenu, b.MainMenu, b.WarningMenu, b.SurvivalMapChoice) = (play, main, warning, survival));
        helpButton = Button<OpenHelpButton>(main, "Help", b => (b.HelpMenu, b.MainMenu) = (help, main));
        optionsButton = Button<OpenOptionsButton>(main, "Options", b => (b.OptionsMenu, b.MainMenu) = (options, main));
        creditsButton = Button<MainCreditsButton>(main, "Credits", b => (b.CreditsMenu, b.MainMenu) = (credits, main));

        helpNext = Button<MainHelp>(help, "HelpNext", b => (b.HelpMenu, b.MainMenu, b.HelpSprite, b.HelpSprite02) = (help, main, Sprite("Page1", help), Sprite("Page2", help)));
        optionsBack = Button<OptionsResumeButton>(options, "OptionsBack", b => (b.OptionsMenu, b.MainMenu) = (options, main));
        // The selector's right arrow is this pad itself. The left arrow is a second pad, and the
        // three page groups sit under the options root.
        pages = Button<PageSelector>(options, "PageRight", p =>
        {
            (p.RightButton, p.RightButtonSprite, p.LeftButton) = (p.gameObject, p.GetComponent<PackedSprite>(), Pad(options, "PageLeft"));
            p.LeftButtonSprite = p.LeftButton.GetComponent<PackedSprite>();
            (p.Group01, p.Group02, p.Group03) = (Obj("Group01", options), Obj("Group02", options), Obj("Group03", options));
            (p.IndexText, p.IndexTextShadow) = (Obj("Index", options).AddComponent<TextMesh>(), Obj("IndexShadow", options).AddComponent<TextMesh>());
        });
        creditsBack = Button<CreditsBackButton>(credits, "CreditsBack", b => (b.CreditsMenu, b.MainMenu) = (credits, main));

        yes = Button<MainWarningNewGameYes>(warning, "Yes");
        // Its MainMenu is the play root, so cancelling a warning goes back to the play menu, as
        // the first test asserts.
        cancel = Button<WarningCancelButton>(warning, "Cancel", b => (b.WarningMenu, b.MainMenu) = (warning, play));
        // Hard chapter-one new game. The menu it leaves is play, and it reaches the warning's yes
        // button through WarningNewGame.
        newGame1Hard = Button<NewGameButton>(play, "NewGame1Hard", b => (b.WarningMenu, b.MainMenu, b.WarningNewGame, b.Chapter01, b.Hard) = (warning, play, yes, true, true));
        continue1 = Button<ChapterSelectButton>(play, "Continue1", b => b.Chapter01 = true);
        // Chooses between the locked and the bought chapter-two menus, both of which start
        // inactive.
        chapterTwo = Button<ChapterTwoSelectController>(play, "Chapter2", b => (b.CH02LockedMenu, b.CH02BoughtMenu, b.CurrentMenu) = (ch2Locked, ch2Bought, play));
        toSurvival = Button<MainMenuSelectMenu>(play, "Survival", b => (b.MenuSelection, b.CurrentMenu) = (survival, play));
        playHelp = Button<CloseHelpButton>(play, "PlayHelp", b => (b.HelpMenu, b.MainMenu) = (help, play));

        // The info button drives the locked menu's store pages. InfoMenu and CH02Menu are the same
        // root, and Ch02Start is the bought menu.
        info = Button<MainChapter02>(ch2Locked, "Info", b =>
        {
            (b.InfoButton, b.InfoButtonSprite, b.CH02Menu, b.InfoMenu, b.MainMenu, b.Ch02Start) = (b.gameObject, b.GetComponent<PackedSprite>(), ch2Locked, ch2Locked, play, ch2Bought);
            (b.CH02Sprite, b.ChapterTwoUnlock, b.BuyNowButton) = (Sprite("InfoPages", ch2Locked), Sprite("Unlocked", ch2Locked), Obj("BuyNow", ch2Locked));
            b.MenuButtonSprite = Sprite("BackToMenu", ch2Locked);
            b.BackToMenu = b.MenuButtonSprite.gameObject;
            // The message script sits on the info button and points back at it; the third test
            // answers the store alert with "No Thanks" and "Yes Please!".
            b.MessageScript = b.gameObject.AddComponent<MainChapterTwoEtcetera>();
            b.MessageScript.MainChapterTwo = b;
        });
        continue2 = Button<ChapterSelectButton>(ch2Bought, "Continue2", b => b.Chapter02 = true);
        newGame2Easy = Button<NewGameButton>(ch2Bought, "NewGame2Easy", b => (b.WarningMenu, b.MainMenu, b.WarningNewGame, b.Chapter02, b.Easy) = (warning, ch2Bought, yes, true, true));

        (map1, map2, map12, map13) = (Map(1), Map(2), Map(12, bossMap: true), Map(13, chapterTwo: true));
        // Map 12 also carries a menu switch from survival to boss, which is how tapping it opens
        // the Boss menu in the survival test.
        MainMenuSelectMenuBroadcast toBoss = map12.gameObject.AddComponent<MainMenuSelectMenuBroadcast>();
        (toBoss.MenuSelection, toBoss.CurrentMenu) = (boss, survival);
        // The zombie choice uses map choice 5 and is chapter one only.
        zombie = Button<MainSurvivalZombieChoice>(survival, "Zombie", b => (b.MapChoice, b.Chapter01, b.Lock) = (5, true, Sprite("Lock", b.gameObject).gameObject));
        survivalStart = Button<NewGameButton2>(survival, "SurvivalStart");
        panel = Button<RightPanelController>(survival, "PanelRight", p =>
            (p.RightButton, p.RightButtonSprite, p.Group01, p.Group02) = (p.gameObject, p.GetComponent<PackedSprite>(), Obj("MapsLeft", survival), Obj("MapsRight", survival)));
        bossHard = Button<BossDifficultyButton>(boss, "BossHard", b => b.Hard = true);

        // The chapter-two and boss menus are saved inactive; everything else wakes with the scene.
        foreach (GameObject g in made)
            if (!new[] { ch2Locked, ch2Bought, boss }.Contains(g.transform.root.gameObject)) g.active = true;
        // Scripts wake and run for the given time; the first test passes 0.4 s so it can look
        // before the rating prompt.
        EngineLoop.Run(seconds);
    }

    private static void Touch(float x, float y, float seconds)
    {
        // One finger in phase Began at pixel (x, y), then the loop runs for the given time.
        Input.touches = new[] { new Touch { fingerId = 0, position = new Vector2(x, y), phase = TouchPhase.Began } };
        EngineLoop.Run(seconds);
    }

    private static void Tap(Component button, float seconds = 0.6f)
    {
        Vector3 p = button.transform.position;
        // World to pixel by the camera mapping: slot 0 at (-200, 130) is touched at (40, 290).
        Touch(p.x + 240, p.y + 160, seconds);
    }

    private static void Taps(Component button, int count, float seconds)
    {
        // Each tap is followed by its own run of the given seconds.
        for (int i = 0; i < count; i++) Tap(button, seconds);
    }

    [Fact]
    public void MainMenu_FadesInAndAsksForARatingAfterHalfASecond_HelpOptionsCreditsPlayWarningAndSurvivalSwitch_AMissDoesNothing()
    {
        // A saved game exists, so Difficult stays 0 and NewGame stays 1 after a warning is
        // cancelled.
        PlayerPrefs.SetInt("NewGame", 1);
        // 0.4 s is before the rating prompt, which the next 0.2 s crosses.
        Open(0.4f);
        Assert.Equal("Main", Shown);
        Assert.True(fade.FadeSprite.renderer.enabled);
        Assert.False(EtceteraAndroid.reviewAsked);
        EngineLoop.Run(0.2f);
        Assert.True(EtceteraAndroid.reviewAsked);

        // (470, 5) lies right of every box, since the last column ends at pixel 460. Only time
        // passes while the fade ends.
        Touch(470, 5, 1f);
        Assert.Equal("Main", Shown);
        Assert.False(fade.FadeSprite.renderer.enabled);

        Tap(helpButton);
        Assert.Equal("Help", Shown);
        // Two taps leave page 2 showing, and the third closes the help.
        Taps(helpNext, 2, 0.1f);
        Assert.Equal((false, true), (helpNext.HelpSprite.renderer.enabled, helpNext.HelpSprite02.renderer.enabled));
        Tap(helpNext, 0.1f);
        Assert.Equal("Main", Shown);

        Tap(optionsButton);
        // The first tap starts the page turn. The second comes 0.1 s later, during the turn, and
        // PressIndex still ends at 2.
        Tap(pages, 0.1f);
        Tap(pages, 0.3f); // a tap during the page turn is ignored
        Assert.Equal(("Options", 2, "2 / 2", -202f, 400f), (Shown, pages.PressIndex, pages.IndexText.text, pages.Group02.transform.localPosition.x, pages.Group01.transform.localPosition.x));
        // The left arrow is a bare Pad with no script, so its transform is what Tap locates.
        Tap(pages.LeftButton.transform, 0.4f);
        Assert.Equal((1, "1 / 2", -160f), (pages.PressIndex, pages.IndexText.text, pages.Group01.transform.localPosition.x));
        Tap(optionsBack);
        Assert.Equal("Main", Shown);

        Tap(creditsButton);
        Assert.Equal("Credits", Shown);
        Tap(creditsBack);
        Assert.Equal("Main", Shown);

        Tap(playButton);
        Assert.Equal("Play", Shown);
        Tap(playHelp);
        Assert.Equal("Help", Shown);
        // helpNext's MainMenu is the main root even when help was opened from play. After three
        // taps the main menu shows, so Play is tapped again.
        Taps(helpNext, 3, 0.1f);
        Tap(playButton);
        Tap(newGame1Hard);
        Assert.Equal("Warning", Shown);
        Tap(cancel);
        // Cancel writes nothing: Difficult stays 0 and the saved NewGame stays 1.
        Assert.Equal(("Play", 0, 1), (Shown, PlayerPrefs.GetInt("Difficult"), PlayerPrefs.GetInt("NewGame")));
        Tap(toSurvival);
        Assert.Equal("Survival", Shown);
        // The panel slides over time. At 0.3 s the two groups sit at 260 and 0, and 0.2 s later
        // Group01 reaches 40.
        Tap(panel, 0.3f);
        Assert.Equal((260f, 0f), (panel.Group02.transform.position.x, panel.Group01.transform.position.x));
        EngineLoop.Run(0.2f);
        Assert.Equal(40f, panel.Group01.transform.position.x);
        // Only scene 1 is loaded, so no tap in this walk started a game.
        Assert.Equal(new[] { 1 }, Application.levelsLoaded);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void NewGame_WithoutASaveStartsTheChapterAtOnce_WithASaveOnlyTheWarningsYesOverwritesIt()
    {
        // No NewGame key is set here, so there is no save to warn about.
        Open();
        Tap(playButton);
        // With no save the new-game tap skips the warning. Play stays shown while the fade reaches
        // full black and the music drops below half volume.
        Tap(newGame1Hard, 1.4f);
        Assert.Equal(("Play", true), (Shown, fade.Alpha >= 1f && fade.FadeSprite.renderer.enabled));
        Assert.True(music.audio.volume < 0.5f);
        EngineLoop.Run(0.3f);
        // The level load comes after the fade, with scene 9 following scene 1.
        Assert.Equal(new[] { 1, 9 }, Application.levelsLoaded);
        // The new game writes hard difficulty, a started game, level 1 and weapon1 7.
        Assert.Equal((1, 1, 1, 7), (PlayerPrefs.GetInt("Difficult"), PlayerPrefs.GetInt("NewGame"), PlayerPrefs.GetInt("GameLevel"), PlayerPrefs.GetInt("weapon1")));
        Assert.True(manager && manager.Chapter01 && !manager.Chapter02);

        // Launch() is called only to save the chapter-two unlock; Open then launches again for the
        // new scene.
        Launch().SaveUnlockCh02();
        PlayerPrefs.SetInt("NewGameChapterTwo", 1);
        PlayerPrefs.SetInt("GameLevelChapterTwo", 12);
        Open();
        Tap(playButton);
        Tap(chapterTwo);
        Tap(newGame2Easy);
        // With a chapter-two save the warning shows, and the saved level 12 and difficulty 0 are
        // still untouched.
        Assert.Equal(("Warning", 12, 0), (Shown, PlayerPrefs.GetInt("GameLevelChapterTwo"), PlayerPrefs.GetInt("DifficultChapterTwo")));
        // Yes overwrites the save: easy is stored as -1, the level as 1, and scene 26 loads.
        Tap(yes, 2f);
        Assert.Equal(new[] { 1, 26 }, Application.levelsLoaded);
        Assert.Equal((-1, 1, 8, 1), (PlayerPrefs.GetInt("DifficultChapterTwo"), PlayerPrefs.GetInt("GameLevelChapterTwo"), PlayerPrefs.GetInt("weapon1"), PlayerPrefs.GetInt("weapon2")));
        Assert.True(manager.Chapter02 && !manager.Chapter01 && !manager.SurvivalMode);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void Continue_GreyedUntilAGameIsStarted_ThenScene4WithTheChaptersWeapons_ChapterTwoOpensItsStorePagesUntilUnlocked()
    {
        Open();
        Tap(playButton);
        // Without a save the continue button is drawn at alpha 0.2, and its tap loads nothing.
        Assert.Equal(0.2f, continue1.ButtonSprite.color.a);
        Tap(continue1, 2f);
        Assert.Equal(new[] { 1 }, Application.levelsLoaded);

        // No unlock is saved, so the chapter-two button opens the locked menu.
        Tap(chapterTwo);
        Assert.Equal("Ch2Locked", Shown);
        // Two taps step the info pages to PressIndex 2 while the back button stays hidden.
        Taps(info, 2, 0.4f);
        Assert.Equal((2, 2, false), (info.PressIndex, info.CH02Sprite.playingAnim, info.BackToMenu.active));
        Tap(info, 1.4f);
        // Skip(2) drops the alert's first two entries and compares only the button labels.
        Assert.Equal(new[] { "No Thanks", "Yes Please!" }, EtceteraAndroid.alert.Skip(2));
        Assert.True(info.BackToMenu.active);
        EtceteraAndroid.pressAlertButton("No Thanks");
        // After "No Thanks", two more taps bring back the play menu with PressIndex reset to 0.
        Taps(info, 2, 1.4f);
        Assert.Equal(("Play", 0), (Shown, info.PressIndex));
        Tap(chapterTwo);
        Taps(info, 3, 1.4f);
        // Answering yes opens exactly one URL, a store link.
        EtceteraAndroid.pressAlertButton("Yes Please!");
        Assert.StartsWith("market://details?id=", Assert.Single(Application.urlsOpened));

        // A saved chapter-one game makes continue load scene 4 with weapon1 7 and weapon2 1.
        PlayerPrefs.SetInt("NewGame", 1);
        Open();
        Tap(playButton);
        Tap(continue1, 2f);
        Assert.Equal(new[] { 1, 4 }, Application.levelsLoaded);
        Assert.Equal((7, 1), (PlayerPrefs.GetInt("weapon1"), PlayerPrefs.GetInt("weapon2")));
        Assert.True(manager.Chapter01 && !manager.Chapter02 && !manager.SurvivalMode);

        Launch().SaveUnlockCh02();
        PlayerPrefs.SetInt("NewGameChapterTwo", 1);
        Open();
        Tap(playButton);
        Tap(chapterTwo);
        // Unlocked and started, chapter two now opens the bought menu, and continuing there sets
        // weapon1 to 8.
        Assert.Equal("Ch2Bought", Shown);
        Tap(continue2, 2f);
        Assert.Equal(new[] { 1, 4 }, Application.levelsLoaded);
        Assert.Equal((8, 1), (PlayerPrefs.GetInt("weapon1"), PlayerPrefs.GetInt("weapon2")));
        Assert.True(manager.Chapter02 && !manager.Chapter01);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void Survival_MapsOpenByLevel_LockedOnesOnlyHint_BossMapLeadsToDifficulty_ZombieToggleAndSurvivalStartLoadScene4()
    {
        // At level 20, maps 1, 2 and 12 open, while map 13 (chapter two) and the zombie choice
        // stay at -1.
        PlayerPrefs.SetInt("GameLevel", 20);
        Open();
        Tap(playButton);
        Tap(toSurvival);
        Assert.Equal(new[] { 1, 1, 1, -1, -1 }, new[] { map1.MapUnlocked, map2.MapUnlocked, map12.MapUnlocked, map13.MapUnlocked, zombie.MapUnlocked });
        Assert.Equal((false, true, true), (map1.Lock.renderer.enabled, map13.Lock.renderer.enabled, zombie.Lock.renderer.enabled));
        // A locked map only shows its hint alert, which the test answers with "OK".
        Tap(map13);
        Assert.Equal("Unlocks at Episode 2 : level 15", EtceteraAndroid.alert[0]);
        EtceteraAndroid.pressAlertButton("OK");
        Tap(zombie);
        Assert.Equal("Unlocks at Episode 1 : level 30", EtceteraAndroid.alert[0]);
        EtceteraAndroid.pressAlertButton("OK");
        // With no saved game, survival start is greyed, and its tap leaves the menu and the
        // manager's modes as they were.
        Assert.Equal(0.2f, survivalStart.ButtonSprite.color.a);
        Tap(survivalStart, 2f);
        Assert.Equal(("Survival", false, false), (Shown, manager.ZombieMode, manager.SurvivalMode));

        // 0.9 s lets the menu switch finish. The boss map sets survival mode, leaves Chapter01
        // false and selects map 12.
        Tap(map12, 0.9f);
        Assert.Equal(("Boss", true, false, 12), (Shown, manager.SurvivalMode, manager.Chapter01, manager.MapSelection));
        Tap(bossHard, 2f);
        Assert.Equal(new[] { 1, 4 }, Application.levelsLoaded);
        Assert.Equal(1, PlayerPrefs.GetInt("DifficultBoss"));

        // Level 30 opens the zombie choice, which sets both zombie flags before map 2 starts the
        // run.
        PlayerPrefs.SetInt("GameLevel", 30);
        Open();
        Tap(playButton);
        Tap(toSurvival);
        Tap(zombie);
        Assert.True(manager.ZombieMode && manager.ZombieModeChapter01);
        Tap(map2, 2f);
        Assert.Equal(new[] { 1, 4 }, Application.levelsLoaded);
        Assert.Equal((true, true, 2), (manager.SurvivalMode, manager.ZombieMode, manager.MapSelection));

        // With a saved game, the survival start button starts a run in scene 4.
        PlayerPrefs.SetInt("NewGame", 1);
        Open();
        Tap(playButton);
        Tap(toSurvival);
        Tap(survivalStart, 2f);
        Assert.Equal(new[] { 1, 4 }, Application.levelsLoaded);
        Assert.True(manager.SurvivalMode);
        Assert.Empty(EngineLoop.exceptions);
    }
}
