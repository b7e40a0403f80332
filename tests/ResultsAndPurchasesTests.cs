/*
 * Drives the result screens, cash store and link buttons through a simulated engine loop, and
 * checks what each one writes to PlayerPrefs and which alerts, level loads, purchases and pages it
 * asks for. ResultSceneTest builds the shared scene: a camera, scripts whose empty art fields are
 * filled in, and taps that turn a world point into a touch for one frame. Each test launches a
 * GameManager and stores its inputs in PlayerPrefs or on the manager. It then advances time with
 * EngineLoop.Run or Frame before asserting. Every test ends by checking that no frame raised an
 * exception.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Shared scene parts: a main camera at the origin looking down +z, scripts with their art wired, touches.</summary>
public abstract class ResultSceneTest : SceneTest
{
    /// <summary>
    /// Tap's projection expects this camera at the origin, facing +z, with Unity's default 60
    /// degree vertical field of view.
    /// </summary>
    protected static void MainCamera() { new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>(); }

    /// <summary>A visible part: an object with a renderer.</summary>
    protected static GameObject Part(string name) { GameObject g = new GameObject(name); g.AddComponent<MeshRenderer>(); return g; }

    /// <summary>A button with its collider, 5 units in front of the camera.</summary>
    protected static GameObject Button(string name, float x = 0, float y = 0)
    {
        GameObject g = Part(name);
        // z = 5 puts the button in front of the camera; x and y are world units, which Tap
        // converts to pixels.
        g.transform.position = new Vector3(x, y, 5);
        g.AddComponent<BoxCollider>();
        return g;
    }

    /// <summary>The script on a new object with the given fields set; art fields left empty (GameObject, sprite, text) get a part each, as the scene has.</summary>
    protected static T Make<T>(string name, Action<T> set = null) where T : MonoBehaviour
    {
        // The setter runs before the fill, so fields it set are kept and only fields still null
        // get a new part.
        return FirstScene.AddScript<T>(name, s =>
        {
            set?.Invoke(s);
            // GetFields() returns only public fields. Value-type fields are never null, and
            // reference fields of any other type stay null.
            foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(s) == null))
            {
                if (f.FieldType == typeof(GameObject)) f.SetValue(s, Part(f.Name));
                else if (f.FieldType == typeof(TextMesh) || typeof(SpriteBase).IsAssignableFrom(f.FieldType)) f.SetValue(s, Part(f.Name).AddComponent(f.FieldType));
            }
        });
    }

    /// <summary>One frame with a new touch on the screen point where the world point appears.</summary>
    protected static void Tap(Vector3 p)
    {
        // h is tan 30°, half the view height at distance 1 for a 60 degree vertical field; the
        // half width is 1.5 times that.
        float h = (float)Math.Tan(30 * Mathf.Deg2Rad);
        // Projects p onto a 480 by 320 screen centred at (240, 160). For example, Nowhere (4, 2.5,
        // 5) gives about (462, 299), near the top-right corner, and a button at (0, 0, 5) gives
        // the centre.
        Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Began, position = new Vector2(240 + 240 * p.x / (p.z * h * 1.5f), 160 + 160 * p.y / (p.z * h)) } };
        EngineLoop.Frame();
    }
    protected static void Tap(GameObject button) { Tap(button.transform.position); }
    /// <summary>
    /// Sits well clear of every button these tests place, so a touch there tests what happens on a
    /// miss.
    /// </summary>
    protected static readonly Vector3 Nowhere = new Vector3(4, 2.5f, 5);

    protected static ScoreOffline Scores() { return Make<ScoreOffline>("Scores"); }
}

public class LevelWonTests : ResultSceneTest
{
    /// <summary>
    /// Chapter01 is set before the screen is made, and the screen gets a centred Continue button,
    /// its achievement and fade scripts, and a WaitTime of 1.
    /// </summary>
    private static WinScreen WinScreen(GameManager manager)
    {
        manager.Chapter01 = true;
        MainCamera();
        return Make<WinScreen>("WinScreen", w =>
        {
            w.Button = Button("Continue");
            w.Achivments = Make<WinAchivments>("Achivments");
            w.FadeSprite = Make<FadeController>("Fade");
            w.WaitTime = 1;
        });
    }

    [Fact]
    public void StatsCountUpAfterTheUnlockCard_ScoreAndAwardsAreSaved_ContinueGoesToTheStore()
    {
        GameManager manager = Launch();
        // Difficult 1 is shown as HARD below; the other values are what the stats count up to and
        // print.
        foreach (var (key, value) in new[] { ("GameLevel", 3), ("Difficult", 1), ("Overall Kills", 300), ("HeadKills", 12), ("Accuracy", 75),
                                             ("LevelScore", 3000), ("Player Score", 45000), ("MoneyLevel", 4000), ("Player Money", 150000) })
            PlayerPrefs.SetInt(key, value);
        WinScreen screen = WinScreen(manager);

        EngineLoop.Run(1);
        Assert.True(screen.WeaponUnlock.renderer.enabled);
        Assert.Equal(8, screen.WeaponUnlockSprite.playingAnim);
        Assert.Equal("DIFFICULTY : HARD ", screen.LevelText.text);
        Tap(screen.Button);                       // no skipping while the card shows
        EngineLoop.Run(0.5f);
        // Half a second after the tap, TotalMoney07 is still 0, so the tap did not jump to the
        // final values.
        Assert.Equal(0, screen.TotalMoney07);
        EngineLoop.Run(1.5f);
        Assert.InRange(screen.Accuracy03, 1, 74);   // counting up, one per frame

        // Eight more seconds let every stat finish. The texts then match the stored values, with '
        // %' after accuracy and ' $' after money.
        EngineLoop.Run(8);
        Assert.False(screen.WeaponUnlock.renderer.enabled);
        Assert.Equal(new[] { "12", "75 %", "3000", "300", "45000", "4000 $", "150000 $" },
            new[] { screen.HeadShotsText02, screen.AccuracyText03, screen.LevelScoreText04, screen.PuppetsDownText01, screen.OverallScoreText05, screen.MoneyEarnedText06, screen.TotalMoneyText07 }.Select(t => t.text));
        // Both awards are saved as 1, but the alert shown names only Super Star.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Filthy Rich"), PlayerPrefs.GetInt("Super Star")));
        Assert.Equal(new[] { "ACHIEVEMENT UNLOCKED", "Super Star", "OK" }, EtceteraAndroid.alert);
        Assert.Equal((true, 2), (screen.Continue, screen.ButtonSprite.playingAnim));

        // Once counting is done, a touch away from the button loads nothing new; the list still
        // holds only 1.
        Tap(Nowhere);
        EngineLoop.Run(2);
        Assert.Equal(new[] { 1 }, Application.levelsLoaded);
        // Continue then adds level 4 to the loaded levels.
        Tap(screen.Button);
        EngineLoop.Run(2);
        Assert.Equal(new[] { 1, 4 }, Application.levelsLoaded);

        // A new score board reads the saved scores: only the third overall text shows 45000, and
        // the other two show 0.
        ScoreOffline scores = Scores();
        EngineLoop.Frame();
        Assert.Equal(("0", "0", "45000"), (scores.OverallScoreText01.text, scores.OverallScoreText02.text, scores.OverallScoreText03.text));
        // A medal whose award is saved shows at full alpha. One whose award was never saved is
        // dimmed to 0.2.
        AchivmentMedal won = Make<AchivmentMedal>("Medal", m => m.SuperStar = true), notWon = Make<AchivmentMedal>("Medal", m => m.Untouchable = true);
        EngineLoop.Frame();
        Assert.Equal((1f, 0.2f), (won.MedalSprite.color.a, notWon.MedalSprite.color.a));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ATouchBeforeTheResultsAreReadSkipsNothing_TheScoreIsSavedForTheDifficulty()
    {
        GameManager manager = Launch();
        PlayerPrefs.SetInt("Difficult", 1);
        PlayerPrefs.SetInt("Player Score", 45000);
        WinScreen(manager);
        // At 60 fps the touch comes after one short frame. The finally block restores the 30 fps
        // default so later tests keep their timing.
        EngineLoop.frameTime = 1f / 60;            // a phone at 60 fps
        try
        {
            EngineLoop.Frame();
            Tap(Nowhere);
            EngineLoop.Run(12);
        }
        finally { EngineLoop.frameTime = 1f / 30; }
        // Even with the early touch, the score with Difficult at 1 lands in L03.
        Assert.Equal(45000, PlayerPrefs.GetInt("L03"));
        Assert.Empty(EngineLoop.exceptions);
    }

    /// <summary>A level won: the stats skipped by a touch, then Continue.</summary>
    private static void WinLevel(GameManager manager)
    {
        // A touch half a second in, Continue one second later, then two seconds for it to take
        // effect.
        WinScreen screen = WinScreen(manager);
        EngineLoop.Run(0.5f);
        Tap(Nowhere);
        EngineLoop.Run(1);
        Tap(screen.Button);
        EngineLoop.Run(2);
    }

    [Fact]
    public void SuperSoldierIsAwardedWhenAll27WeaponsAreFullyUpgraded_OneStageShortIsNot()
    {
        GameManager manager = Launch();
        for (int i = 0; i < 27; i++) PlayerPrefs.SetInt("UpgradeStage" + i, i == 26 ? 2 : 3);   // weapons 0..26, stage 3 is the top
        WinLevel(manager); WinLevel(manager);
        Assert.False(PlayerPrefs.HasKey("Super Soldier"));

        // This brings all 27 weapons to stage 3. The next wins save the award, and its name is the
        // alert's second entry.
        PlayerPrefs.SetInt("UpgradeStage26", 3);
        WinLevel(manager); WinLevel(manager);
        Assert.Equal(1, PlayerPrefs.GetInt("Super Soldier"));
        Assert.Equal("Super Soldier", EtceteraAndroid.alert[1]);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void SurvivalResultsCountUpAndSaveTheKillsForTheMap_ZombieModeKeepsItsOwnScore()
    {
        GameManager manager = Launch();
        (manager.SurvivalMode, manager.MapSelection) = (true, 2);
        // MapSelection 2 makes the kills land under the key MapSelection02.
        foreach (var (key, value) in new[] { ("Kills", 150), ("HeadKills", 20), ("Accuracy", 60) }) PlayerPrefs.SetInt(key, value);
        MainCamera();
        WinScreenSurvival screen = Make<WinScreenSurvival>("WinScreenSurvival");

        EngineLoop.Run(1);
        // The kills are saved within the first second, before any touch.
        Assert.Equal(150, PlayerPrefs.GetInt("MapSelection02"));
        // A touch then fills in the final texts and sets Continue within 0.1 s.
        Tap(Nowhere);
        EngineLoop.Run(0.1f);
        Assert.Equal(("150", "20", "60 %", true), (screen.PuppetsDownText01.text, screen.HeadShotsText02.text, screen.AccuracyText03.text, screen.Continue));

        // In zombie mode a second screen keeps 90 kills apart. The map's entry keeps 150, the
        // zombie text shows 90 and map 4 shows 0.
        manager.ZombieMode = true;
        PlayerPrefs.SetInt("Kills", 90);
        Make<WinScreenSurvival>("WinScreenSurvival");
        EngineLoop.Run(1);
        ScoreOffline scores = Scores();
        EngineLoop.Frame();
        Assert.Equal(("150", "90", "0"), (scores.MapSelectionText02.text, scores.MapSelectionTextZ.text, scores.MapSelectionText04.text));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class CashAndLinksTests : ResultSceneTest
{
    [Fact]
    public void ChoosingAPackEndsUnpaidAndMoneyStays_TheStoresOwnSuccessAddsThePack_AMissBuysNothing()
    {
        GameManager manager = Launch();
        // SaveMoney is run so that PlayerPrefs also holds 1000 before the store opens.
        manager.Money = 1000;
        Run(manager, manager.SaveMoney());
        MainCamera();
        Make<StoreButtonSound>("StoreSounds");
        int[] prices = { 25000, 75000, 250000, 1000000 };
        IAPMoneyBroadcast packs = Make<IAPMoneyBroadcast>("CashPacks", b =>
        {
            // The four packs are wired by reflection to fields numbered 01 to 04. Their buttons
            // sit at x = -2, -0.5, 1 and 2.5, and each listener is a child of the broadcast,
            // carrying its own price.
            for (int i = 0; i < 4; i++)
            {
                typeof(IAPMoneyBroadcast).GetField("StarsButton0" + (i + 1)).SetValue(b, Button("Pack" + (i + 1), 1.5f * i - 2));
                GameObject listener = new GameObject("Listener" + (i + 1));
                listener.transform.parent = b.transform;
                IAP_Money money = listener.AddComponent<IAP_Money>();
                typeof(IAP_Money).GetField("Stars0" + (i + 1)).SetValue(money, true);
                (money.StarPrice, money.StarsBroadcast) = (prices[i], b);
                typeof(IAPMoneyBroadcast).GetField("StarsListner0" + (i + 1)).SetValue(b, listener);
            }
        });
        EngineLoop.Frame();

        Tap(Nowhere);
        EngineLoop.Run(0.5f);
        Assert.Empty(IABAndroid.purchasesAsked);

        // Pack 2 costs 75000. The store is asked for one purchase and "Purchase failed" is shown,
        // with pack 2's listener active and money still 1000.
        Tap(packs.StarsButton02);
        EngineLoop.Run(0.5f);
        Assert.Equal("Purchase failed", EtceteraAndroid.alert[0]);
        string pack = Assert.Single(IABAndroid.purchasesAsked);
        Assert.True(packs.StarsListner02.active && !packs.StarsListner01.active);
        Assert.Equal((1000, 1000), (manager.Money, PlayerPrefs.GetInt("Player Money")));

        // Dismissing the alert and then raising the store's success event for the same pack id
        // adds the pack: 1000 + 75000 = 76000, in memory and in PlayerPrefs.
        EtceteraAndroid.pressAlertButton("OK");
        IABAndroidManager.RaisePurchaseSucceededForTest(pack);
        EngineLoop.Run(1);
        Assert.Equal((76000, 76000), (manager.Money, PlayerPrefs.GetInt("Player Money")));
        Assert.EndsWith("$75,000 Cash Pack Bought", EtceteraAndroid.alert[0]);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void NotEnoughCashAlert_NoThanksStaysInTheStore_YesPleaseOpensTheCashPage()
    {
        GameManager manager = Launch();
        manager.Chapter01 = true;
        // 100 is below this weapon's price of 5000, so tapping it raises the not-enough-cash
        // alert.
        manager.Money = 100;
        PlayerPrefs.SetInt("WeaponUnlocked5", 1);
        MainCamera();
        Make<StoreButtonSound>("StoreSounds");
        StoreSelection store = Make<StoreSelection>("StoreSelection", s => s.SideButtons = Make<SideButtonsBroadcast>("SideButtons"));
        // StoreSideButtons is set after Make returns because the side buttons need the store
        // object itself.
        store.StoreSideButtons = Make<StoreSideButtonR>("SideButtonR", r => (r.SlotB, r.StoreSelectionB) = (Make<SlotBroadcast>("Slots"), store));
        WeaponSlotBroadcast slots = Make<WeaponSlotBroadcast>("WeaponSlots");
        GameObject stats = Part("Stats");
        Make<IAP_BuyStars>("MoneyPopUp", p => (p.StoreSelection, p.WeaponSlot, p.StatsSpriteRender) = (store, slots, stats));
        // The weapon gets its own renderer and two child parts, and is parented under the slot
        // broadcast.
        WeaponTouch item = Make<WeaponTouch>("Weapon5", w =>
        {
            w.gameObject.AddComponent<MeshRenderer>();
            Part("Price").transform.parent = w.transform;
            Part("Tag").transform.parent = w.transform;
            w.transform.parent = slots.transform;
            (w.SelectedWeapon, w.StatsSpriteRender, w.ActiveWeapon) = (Button("Weapon5"), stats, slots);
            (w.WeaponIndexNumber, w.WeaponPrice, w.Ranged) = (5, 5000, true);
        });
        EngineLoop.Run(1);

        Tap(item.SelectedWeapon);
        EngineLoop.Run(1);
        Assert.Equal(new[] { "Not Enough Cash!", "Would you like to buy extra cash?", "No Thanks", "Yes Please!" }, EtceteraAndroid.alert);
        // The flag stays set while the alert is open, and either answer clears it.
        Assert.True(item.NotEnoughMoneyOneTime);
        EtceteraAndroid.pressAlertButton("No Thanks");
        EngineLoop.Run(0.5f);
        Assert.False(item.NotEnoughMoneyOneTime);
        // Group09 at x = -33 is the cash page position. No Thanks leaves the group elsewhere, and
        // Yes Please moves it there.
        Assert.NotEqual(-33f, store.StoreSideButtons.Group09.transform.localPosition.x);

        Tap(item.SelectedWeapon);
        EngineLoop.Run(1);
        EtceteraAndroid.pressAlertButton("Yes Please!");
        EngineLoop.Run(0.5f);
        Assert.False(item.NotEnoughMoneyOneTime);
        Assert.Equal(-33f, store.StoreSideButtons.Group09.transform.localPosition.x);
        // Money is still 100, because opening the cash page buys nothing.
        Assert.Equal((1, 100), (store.BuyButtonSprite.playingAnim, manager.Money));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void LinkButtonsOpenTheirPageAfterTheTouch_AMissOpensNothing()
    {
        Launch();
        MainCamera();
        // Each link script gets a button and a flag that picks its page; Site, Rate and Trailer
        // share one class.
        MainMenuCreditsSite site = Make<MainMenuCreditsSite>("Site", b => (b.Button, b.Site) = (Button("SiteButton", -2), true));
        MainMenuCreditsSite rate = Make<MainMenuCreditsSite>("Rate", b => (b.Button, b.Rate) = (Button("RateButton", 0), true));
        MainMenuCreditsSite trailer = Make<MainMenuCreditsSite>("Trailer", b => (b.Button, b.Trailer) = (Button("TrailerButton", 2), true));
        MainMenuPlayHaven review = Make<MainMenuPlayHaven>("Review", b => b.Button = Button("ReviewButton", -2, 2));
        MainMenuOpenFeint board = Make<MainMenuOpenFeint>("Board", b => (b.Button, b.LeaderBoards) = (Button("BoardButton", 2, 2), true));
        EngineLoop.Frame();

        Tap(Nowhere);
        EngineLoop.Run(1);
        Assert.Empty(Application.urlsOpened);
        Assert.Empty(EtceteraAndroid.webViews);

        // Site and Trailer open web views and Rate opens a market URL, each checked right after
        // its tap with no extra time run.
        Tap(site.Button);
        Tap(trailer.Button);
        Assert.Equal(new[] { "http://www.game.example/", "http://www.game.example/youtube.html" }, EtceteraAndroid.webViews);
        Tap(rate.Button);
        Assert.Equal(new[] { "market://details?id=YOUR_APP_ID" }, Application.urlsOpened);

        // Review and board first play animation 1 and act only after a delay, so their checks come
        // after 0.6 s.
        Tap(review.Button);
        Assert.Equal(1, review.ButtonSprite.playingAnim);
        EngineLoop.Run(0.6f);
        Assert.Equal(2, Application.urlsOpened.Count);
        Assert.StartsWith("itms-apps://", Application.urlsOpened[1]);

        Tap(board.Button);
        Assert.Equal(1, board.ButtonSprite.playingAnim);
        EngineLoop.Run(0.6f);
        // After the delay the board's animation is back to 0, and neither the URL list nor the web
        // view list has grown.
        Assert.Equal((0, 2, 2), (board.ButtonSprite.playingAnim, Application.urlsOpened.Count, EtceteraAndroid.webViews.Count));
        Assert.Empty(EngineLoop.exceptions);
    }
}
