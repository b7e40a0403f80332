/*
 * Rebuilds the store scene in code for the store tests. Store creates each object and wires every
 * script's public fields as the scene file would: the tabs and side buttons share nine groups and
 * page labels, and the items under the hub share one stats panel and the loadout pictures. Each
 * button is a PackedSprite with a box collider placed along the camera ray through a screen point,
 * and that point is kept so Tap can touch the same pixel later. Open starts a new game and saves
 * money before Visit builds the store. The tests then tap it and read PlayerPrefs, texts and
 * sprite animations.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The store scene, laid out as its scene file would: a camera, the tabs and side buttons, the items
/// under the store hub, the stats panel, the loadout slots under their relay, money, music and exit.
/// Every button is a box in front of the camera at a screen point; Tap touches it there.
/// </summary>
public class Store
{
    /// <summary>
    /// The manager passed to Open or Visit; tests use it to run its save and load coroutines.
    /// </summary>
    public GameManager manager;
    public StoreSelection tabs;
    public StoreSideButtonR side;
    public WeaponSlotBroadcast hub;
    public StatsBroadcast stats;
    /// <summary>
    /// Items by their WeaponIndexNumber: 2, 3, 27 and 29.
    /// </summary>
    public readonly Dictionary<int, WeaponTouch> items = new Dictionary<int, WeaponTouch>();
    public SlotBroadcast slots;
    /// <summary>
    /// The three loadout pictures, one per category; which category each serves is set by the
    /// Melee, Ranged or Perk flag in LoadoutPicture.
    /// </summary>
    public WeaponSlot01 meleeSlot, rangedSlot, perkSlot;
    public WeaponSlot02 slot2;
    public WeaponSlot03 slot3;
    public WeaponSlot04 slot4;
    public WeaponSlot04B slot4B;
    public TextMesh money, pageLabel;
    public StoreExitButton exit;
    public AudioSource musicSource;
    public FadeController fade;
    private Camera camera;
    /// <summary>
    /// The screen pixel each Button was placed at. Tap looks buttons up here, so only objects made
    /// by Button can be tapped.
    /// </summary>
    private readonly Dictionary<GameObject, Vector2> at = new Dictionary<GameObject, Vector2>();

    // Screen points (pixels from the bottom left) of the dialogs' Yes and No areas.
    public static readonly Vector2 ItemYes = new Vector2(39, 65);
    /// <summary>
    /// The tests touch these points with phase Ended, while buttons are tapped with Began.
    /// </summary>
    public static readonly Vector2 SlotYes = new Vector2(40, 110), SlotNo = new Vector2(140, 110);

    /// <summary>A new game in chapter one at the given level with the given money saved, then the store.</summary>
    public static Store Open(GameManager manager, int level, int money, System.Action saves = null)
    {
        // Order: new-game defaults first, then money through SaveMoney, then the caller's saves,
        // so values written in saves are the last ones before the store is built.
        manager.FirstGamePlay();
        EngineLoop.Run(0.1f);
        manager.Money = money;
        // SaveMoney is a coroutine, so it runs on the manager and is given the 0.1 s that follows
        // to write PlayerPrefs.
        manager.StartCoroutine(manager.SaveMoney());
        EngineLoop.Run(0.1f);
        saves?.Invoke();
        return Visit(manager, level);
    }

    /// <summary>The store of chapter one at the given level, with what is saved.</summary>
    public static Store Visit(GameManager manager, int level)
    {
        // Chapter and level are set before Build so the store's scripts find them when they start;
        // in the tests, level 7 opens weapon 2 and level 11 opens weapon 3.
        manager.Chapter01 = true;
        PlayerPrefs.SetInt("GameLevel", level);
        // Cleared so an alert checked later can only come from this visit.
        EtceteraAndroid.alert = null;
        Store store = new Store { manager = manager };
        store.Build();
        // 0.6 s of play lets every script start and lay out its page before the test touches
        // anything.
        EngineLoop.Run(0.6f);
        return store;
    }

    public void Tap(GameObject button, float wait = 0.1f) { Touch(at[button], TouchPhase.Began, wait); }
    public void Tap(Component button, float wait = 0.1f) { Tap(button.gameObject, wait); }

    /// <summary>A finger at a screen point for one frame, then the given seconds of play.</summary>
    public static void Touch(Vector2 point, TouchPhase phase, float wait = 0.1f)
    {
        Input.touches = new[] { new Touch { fingerId = 0, position = point, phase = phase } };
        EngineLoop.Frame();
        EngineLoop.Run(wait);
    }

    private static GameObject Obj(string name, Component parent)
    {
        GameObject g = new GameObject(name);
        g.AddComponent<MeshRenderer>();
        // Unity's bool conversion: with no parent, the object stays at the scene root.
        if (parent) g.transform.parent = parent.transform;
        return g;
    }
    private static T Part<T>(string name, Component parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }

    private PackedSprite Button(string name, float x, float y, Component parent = null)
    {
        PackedSprite b = Part<PackedSprite>(name, parent);
        // Placed ten units along the ray through the pixel, so a ray cast from that same pixel
        // meets the collider added next.
        b.transform.position = camera.ScreenPointToRay(new Vector2(x, y)).GetPoint(10);
        b.gameObject.AddComponent<BoxCollider>();
        at[b.gameObject] = new Vector2(x, y);
        return b;
    }

    private void Build()
    {
        // The camera comes first because Button projects screen points through it.
        camera = Part<Camera>("Main Camera");
        camera.tag = "MainCamera";
        Part<StoreButtonSound>("ButtonSounds");

        StoreMoney shown = Part<StoreMoney>("Money");
        // Chained assignment: the money text is both StoreMoney's field and Store.money, which the
        // tests read.
        shown.StoreMoneytext = money = Part<TextMesh>("MoneyText", shown);
        shown.StoreMoneytextShadow = Part<TextMesh>("MoneyShadow", shown);

        // The stats panel that every item fills, with its Yes and No buttons.
        PackedSprite panel = Part<PackedSprite>("StatsPanel");
        // The name, Yes and No sprites under this one stats panel are shared by every item built
        // below.
        PackedSprite name1 = Part<PackedSprite>("Name", panel), name2 = Part<PackedSprite>("Name02", panel);
        PackedSprite yes = Part<PackedSprite>("Yes", panel), no = Part<PackedSprite>("No", panel);
        stats = Part<StatsBroadcast>("Stats");
        stats.PowerBar = Obj("Power", stats); stats.PowerBarNextUpgrade = Obj("PowerNext", stats);
        stats.SpeedBar = Obj("Speed", stats); stats.SpeedBarNextUpgrade = Obj("SpeedNext", stats);
        stats.RangeBar = Obj("Range", stats); stats.RangeBarNextUpgrade = Obj("RangeNext", stats);
        stats.FireRateBar = Obj("FireRate", stats); stats.FireRateBarNextUpgrade = Obj("FireRateNext", stats);
        stats.StatsCircle01 = Part<PackedSprite>("Circle1", stats);
        stats.StatsCircle02 = Part<PackedSprite>("Circle2", stats);
        stats.StatsCircle03 = Part<PackedSprite>("Circle3", stats);
        stats.UpgradeTextGroup = Obj("UpgradeText", stats);
        stats.UpgradePriceText = Part<TextMesh>("UpgradePrice", stats.UpgradeTextGroup.transform);
        stats.UpgradePriceTextShadow = Part<TextMesh>("UpgradePriceShadow", stats.UpgradeTextGroup.transform);

        // Tabs, and the side buttons under their relay; both share the page labels and groups.
        GameObject[] groups = new GameObject[9];
        // Nine page groups, Group01 to Group09, handed to both the tabs and the side buttons so
        // either can move them.
        for (int i = 0; i < 9; i++) groups[i] = Obj("Group0" + (i + 1), null);
        pageLabel = Part<TextMesh>("Index");
        TextMesh shadow = Part<TextMesh>("IndexShadow"), episode = Part<TextMesh>("Episode"), episodeShadow = Part<TextMesh>("EpisodeShadow");
        SideButtonsBroadcast sideRelay = Part<SideButtonsBroadcast>("SideButtons");
        // Right sits at (460, 180) and Left at (20, 180), both under the side-button relay, which
        // the tabs are also given.
        PackedSprite right = Button("Right", 460, 180, sideRelay), left = Button("Left", 20, 180, sideRelay);
        side = Part<StoreSideButtonR>("SideButtonR", sideRelay);
        side.RightButton = right.gameObject; side.RightButtonSprite = right;
        side.LeftButton = left.gameObject; side.LeftButtonSprite = left;
        side.Group01 = groups[0]; side.Group02 = groups[1]; side.Group03 = groups[2]; side.Group04 = groups[3]; side.Group05 = groups[4];
        side.Group06 = groups[5]; side.Group07 = groups[6]; side.Group08 = groups[7]; side.Group09 = groups[8];
        side.IndexText = pageLabel; side.IndexTextShadow = shadow; side.EpisodeText = episode; side.EpisodeTextShadow = episodeShadow;
        tabs = Part<StoreSelection>("Tabs");
        PackedSprite fireArms = Button("FireArms", 60, 290), melee = Button("Melee", 150, 290), perks = Button("Perks", 240, 290), buy = Button("Buy", 330, 290);
        tabs.FireArmsButton = fireArms.gameObject; tabs.FireArmsButtonSprite = fireArms;
        tabs.MeleeButton = melee.gameObject; tabs.MeleeButtonSprite = melee;
        tabs.PerksButton = perks.gameObject; tabs.PerksButtonSprite = perks;
        tabs.BuyButton = buy.gameObject; tabs.BuyButtonSprite = buy;
        tabs.Group01 = groups[0]; tabs.Group02 = groups[1]; tabs.Group03 = groups[2]; tabs.Group04 = groups[3]; tabs.Group05 = groups[4];
        tabs.Group06 = groups[5]; tabs.Group07 = groups[6]; tabs.Group08 = groups[7]; tabs.Group09 = groups[8];
        tabs.StoreSideButtons = side; tabs.SideButtons = sideRelay; tabs.SideButtonsGO = sideRelay.gameObject;
        tabs.IndexText = pageLabel; tabs.IndexTextShadow = shadow; tabs.EpisodeText = episode; tabs.EpisodeTextShadow = episodeShadow;
        // The side buttons and the tabs hold references to each other.
        side.StoreSelectionB = tabs;

        hub = Part<WeaponSlotBroadcast>("StoreHub");
        IAP_BuyStars cash = Part<IAP_BuyStars>("BuyCash");
        // The cash purchase is wired to the tabs, hub and stats panel but gets no Button, so the
        // tests never tap it.
        cash.StoreSelection = tabs; cash.WeaponSlot = hub; cash.StatsSpriteRender = panel.gameObject;

        // The loadout slots under their relay: the pictures of the equipped weapons, the active
        // slot choice, and slots 3 and 4 for sale.
        SlotBroadcast slotRelay = slots = Part<SlotBroadcast>("Slots");
        // The side buttons reach the loadout slots through this relay.
        side.SlotB = slotRelay;
        PackedSprite pic1 = Part<PackedSprite>("Pic1", slotRelay), pic1New = Part<PackedSprite>("Pic1New", slotRelay);
        PackedSprite pic2 = Part<PackedSprite>("Pic2", slotRelay), pic2New = Part<PackedSprite>("Pic2New", slotRelay);
        PackedSprite pic3 = Part<PackedSprite>("Pic3", slotRelay), pic3New = Part<PackedSprite>("Pic3New", slotRelay);
        PackedSprite pic4 = Part<PackedSprite>("Pic4", slotRelay);
        // Loadout pictures at y 20 and x 250, 300 and 350 for melee, ranged and perk; the tests
        // read the equipped weapon from their Pic sprites.
        meleeSlot = LoadoutPicture(Button("MeleeSlot", 250, 20, slotRelay), pic1, pic1New, s => s.Melee = true);
        rangedSlot = LoadoutPicture(Button("RangedSlot", 300, 20, slotRelay), pic2, pic2New, s => s.Ranged = true);
        perkSlot = LoadoutPicture(Button("PerkSlot", 350, 20, slotRelay), pic3, pic3New, s => s.Perk = true);

        PackedSprite b2 = Button("Slot2", 300, 60, slotRelay);
        // Slot 2 is built without a price, tag or buy dialog, unlike slots 3 and 4B.
        slot2 = b2.gameObject.AddComponent<WeaponSlot02>();
        slot2.SelectedSlot = b2.gameObject; slot2.SelectedSlotSprite = b2; slot2.SlotBroadcast = hub; slot2.SlotActiveTopBroadcast = slotRelay;
        slot2.WeaponSlotPic02 = pic2.gameObject; slot2.WeaponSlotPicSprite02 = pic2;

        PackedSprite b3 = Button("Slot3", 350, 60, slotRelay);
        slot3 = b3.gameObject.AddComponent<WeaponSlot03>();
        TextMesh price3 = Part<TextMesh>("Price", b3);
        PackedSprite tag3 = Part<PackedSprite>("Tag", b3), dialog3 = Part<PackedSprite>("BuyDialog", b3);
        PackedSprite yes3 = Part<PackedSprite>("Yes", dialog3), no3 = Part<PackedSprite>("No", dialog3);
        slot3.SelectedSlot = b3.gameObject; slot3.SelectedSlotSprite = b3; slot3.SlotBroadcast = hub; slot3.SlotActiveTopBroadcast = slotRelay;
        slot3.SlotPriceText = price3; slot3.priceTextGO = price3.gameObject; slot3.YellowPriceTag = tag3; slot3.YellowTabGO = tag3.gameObject;
        slot3.StatBuySprite = dialog3; slot3.StatBuyGameObject = dialog3.gameObject;
        slot3.StatsYes = yes3; slot3.StatsYesRender = yes3.gameObject; slot3.StatsNo = no3; slot3.StatsNoRender = no3.gameObject;
        // Slot 3 costs 2000; with SlotUnlocked03 saved as 1, the test finds its 2000$ price shown.
        slot3.WeaponSlotPic03 = pic3.gameObject; slot3.WeaponSlotPicSprite = pic3; slot3.SlotPrice = 2000;

        PackedSprite b4 = Button("Slot4", 400, 60, slotRelay);
        slot4 = b4.gameObject.AddComponent<WeaponSlot04>();
        slot4.SlotPriceText = Part<TextMesh>("Price", b4);
        slot4.YellowPriceTag = Part<PackedSprite>("Tag", b4);
        // Slot 4 has an explanation sprite and no buy dialog; 4B, built next at (450, 60), has the
        // dialog.
        slot4.bunnyExplainSprite = Part<PackedSprite>("Explain", b4); slot4.bunnyExplainGameObject = slot4.bunnyExplainSprite.gameObject;
        slot4.SelectedSlot = b4.gameObject; slot4.SelectedSlotSprite = b4; slot4.SlotBroadcast = hub; slot4.SlotActiveTopBroadcast = slotRelay;
        slot4.WeaponSlotPic04 = pic4.gameObject; slot4.WeaponSlotPicSprite = pic4; slot4.SlotPrice = 800;

        PackedSprite b4B = Button("Slot4B", 450, 60, slotRelay);
        slot4B = b4B.gameObject.AddComponent<WeaponSlot04B>();
        TextMesh price4B = Part<TextMesh>("Price", b4B);
        PackedSprite tag4B = Part<PackedSprite>("Tag", b4B), dialog4B = Part<PackedSprite>("BuyDialog", b4B);
        PackedSprite yes4B = Part<PackedSprite>("Yes", dialog4B), no4B = Part<PackedSprite>("No", dialog4B);
        slot4B.SelectedSlot = b4B.gameObject; slot4B.SelectedSlotSprite = b4B; slot4B.SlotBroadcast = hub; slot4B.SlotActiveTopBroadcast = slotRelay;
        slot4B.SlotPriceText = price4B; slot4B.priceTextGO = price4B.gameObject; slot4B.YellowPriceTag = tag4B; slot4B.YellowTabGO = tag4B.gameObject;
        slot4B.StatBuySprite = dialog4B; slot4B.StatBuyGameObject = dialog4B.gameObject;
        slot4B.StatsYes = yes4B; slot4B.StatsYesRender = yes4B.gameObject; slot4B.StatsNo = no4B; slot4B.StatsNoRender = no4B.gameObject;
        // Both 4 and 4B show picture 4 and cost 800, and 4B also carries SlotIndexNumber 4.
        slot4B.WeaponSlotPic04 = pic4.gameObject; slot4B.WeaponSlotPicSprite = pic4; slot4B.SlotIndexNumber = 4; slot4B.SlotPrice = 800;

        // The items under the store hub: weapon 2 (for sale from level 7), weapon 3 (from level 11),
        // perk 29 (from level 3) and perk 27 (from level 16).
        Item(2, 120, 1500, w => { w.Ranged = true; w.UpgradePrice01 = 500; w.UpgradePrice02 = 1000; w.UpgradePrice03 = 2000; });
        Item(3, 180, 2500, w => w.Ranged = true);
        Item(29, 240, 400, w => { w.Perk = true; w.PerkSellAmount = 3; });
        Item(27, 300, 600, w => { w.Perk = true; w.PerkSellAmount = 3; });

        // Builds one item button at (x, 170) under the hub with its price text, tag and lock. It
        // gives the item the shared slot pictures and stats panel, and lets kind mark its category
        // last.
        void Item(int index, float x, int price, System.Action<WeaponTouch> kind)
        {
            PackedSprite b = Button("Item" + index, x, 170, hub);
            TextMesh priceText = Part<TextMesh>("Price", b);
            PackedSprite tag = Part<PackedSprite>("Tag", b);
            WeaponTouch w = b.gameObject.AddComponent<WeaponTouch>();
            w.SelectedWeapon = b.gameObject; w.WeaponSprite = b; w.WeaponPriceText = priceText; w.YellowPriceTag = tag;
            w.LockSprite = Obj("Lock", b);
            w.WeaponSlotPic01 = pic1; w.WeaponSlotPic01New = pic1New; w.WeaponSlotPic02 = pic2; w.WeaponSlotPic02New = pic2New;
            w.WeaponSlotPic03 = pic3; w.WeaponSlotPic04 = pic4; w.ActiveWeapon = hub;
            w.StatsSpriteBK = panel; w.StatsSpriteRender = panel.gameObject; w.StatsWeaponName = name1; w.StatsWeaponName02 = name2;
            w.StatsYes = yes; w.StatsYesRender = yes.gameObject; w.StatsNo = no; w.StatsNoRender = no.gameObject;
            // Every item has power 5; with it, the buy test expects the power bar's x scale at
            // 0.5.
            w.WeaponIndexNumber = index; w.WeaponPrice = price; w.WeaponPower = 5;
            kind(w);
            // Checked after kind, which is what sets Perk; only perks get the count texts under
            // them.
            if (w.Perk)
            {
                StorePerkAmount amount = Part<StorePerkAmount>("Amount", b);
                amount.PerkAmounttext = Part<TextMesh>("Count", amount); amount.PerkAmounttextShadow = Part<TextMesh>("CountShadow", amount);
                amount.PerkAmountSlottext = Part<TextMesh>("SlotCount", amount); amount.PerkAmountSlottextShadow = Part<TextMesh>("SlotCountShadow", amount);
            }
            items[index] = w;
        }

        exit = Part<StoreExitButton>("Exit");
        PackedSprite exitButton = Button("ExitButton", 440, 300, exit);
        exit.ExitButton = exitButton.gameObject; exit.ExitButtonSprite = exitButton;
        fade = Part<FadeController>("Fade");
        fade.FadeSprite = fade.gameObject.AddComponent<PackedSprite>();
        GameObject musicObject = Obj("Music", null);
        musicSource = musicObject.AddComponent<AudioSource>();
        // MusicStore sits on the object whose AudioSource is musicSource, so the exit test can
        // watch that volume fall.
        exit.StoreMusic = musicObject.AddComponent<MusicStore>();
        exit.FadeSprite = fade;
    }

    /// <summary>The count shown under a perk.</summary>
    public string PerkCount(int index)
    {
        // Finds the StorePerkAmount under the item. Only perk items have one, so pass a perk
        // index.
        return ((StorePerkAmount)items[index].GetComponentInChildren(typeof(StorePerkAmount))).PerkAmounttext.text;
    }

    /// <summary>
    /// All three button fields are cleared, kind sets one flag, and only the matching field gets
    /// this button, so each picture answers one category.
    /// </summary>
    private WeaponSlot01 LoadoutPicture(PackedSprite button, PackedSprite pic, PackedSprite picNew, System.Action<WeaponSlot01> kind)
    {
        WeaponSlot01 s = button.gameObject.AddComponent<WeaponSlot01>();
        s.WeaponSlotPicSprite01 = pic; s.WeaponSlotPicSprite02 = picNew;
        s.MeleeButton = s.RangedButton = s.PerkButton = null;
        kind(s);
        if (s.Melee) s.MeleeButton = button.gameObject;
        if (s.Ranged) s.RangedButton = button.gameObject;
        if (s.Perk) s.PerkButton = button.gameObject;
        // Reads tabs, side and hub, so Build calls this only after those exist.
        s.StoreSelect = tabs; s.StoreSideButtons = side; s.weaponslotbroadcast = hub;
        return s;
    }
}

public class StoreCategoryTests : SceneTest
{
    [Fact]
    public void TabsOpenTheirCategoryAndTheSideButtonsPageAndWrap_TheHiddenSideButtonsIgnoreATouchOnPerks()
    {
        // Level 7 with no money; the store opens on a tab with three pages.
        Store store = Store.Open(Launch(), level: 7, money: 0);
        Assert.Equal("1 / 3", store.pageLabel.text);

        store.Tap(store.tabs.FireArmsButton, 0.8f);
        Assert.Equal("1 / 4", store.pageLabel.text);
        // Left from page 1 wraps to 4 / 4, and Right from page 4 wraps back to 1.
        store.Tap(store.side.LeftButton, 0.6f);
        Assert.Equal("4 / 4", store.pageLabel.text);
        store.Tap(store.side.RightButton, 0.6f);
        Assert.Equal("1 / 4", store.pageLabel.text);
        store.Tap(store.side.RightButton, 0.6f);
        Assert.Equal("2 / 4", store.pageLabel.text);

        store.Tap(store.tabs.MeleeButton, 0.8f);
        Assert.Equal("1 / 3", store.pageLabel.text);
        store.Tap(store.side.RightButton, 0.6f);
        Assert.Equal("2 / 3", store.pageLabel.text);

        // Perks has no pages: the label is a single space, the side buttons are hidden and Group08
        // sits at x 34. A tap on the hidden Right button leaves both as they are.
        store.Tap(store.tabs.PerksButton, 0.8f);
        Assert.Equal(" ", store.pageLabel.text);
        Assert.False(store.side.RightButton.renderer.enabled);
        Assert.Equal(34f, store.side.Group08.transform.localPosition.x);
        store.Tap(store.side.RightButton, 0.6f);
        Assert.Equal(" ", store.pageLabel.text);
        Assert.Equal(34f, store.side.Group08.transform.localPosition.x);

        // The buy tab moves Group09 to x -33, and going back to fire arms shows the side buttons
        // again on page 1 of 4.
        store.Tap(store.tabs.BuyButton, 0.8f);
        Assert.Equal(-33f, store.side.Group09.transform.localPosition.x);
        store.Tap(store.tabs.FireArmsButton, 0.8f);
        Assert.True(store.side.RightButton.renderer.enabled);
        Assert.Equal("1 / 4", store.pageLabel.text);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class StoreProgressTests : SceneTest
{
    [Fact]
    public void TheHubOffersTheWeaponsOfTheLevelReached_ALockedOneIgnoresATouch()
    {
        Store store = Store.Open(Launch(), level: 7, money: 5000);
        WeaponTouch open = store.items[2], locked = store.items[3];

        // Reaching level 7 saves weapon 2 as unlocked, shows its price and hides its lock, while
        // weapon 3 stays locked.
        Assert.Equal(1, PlayerPrefs.GetInt("WeaponUnlocked2"));
        Assert.True(open.UnLocked);
        Assert.False(open.LockSprite.renderer.enabled);
        Assert.Equal("1500$", open.WeaponPriceText.text);
        Assert.True(locked.Locked);
        Assert.True(locked.LockSprite.renderer.enabled);

        // A locked item answers a touch with no animation (-1), no stats panel and no charge.
        store.Tap(locked, 0.5f);
        Assert.Equal(-1, locked.WeaponSprite.playingAnim);
        Assert.False(locked.StatsSpriteRender.active);
        Assert.Equal(5000, PlayerPrefs.GetInt("Player Money"));

        // A later visit at level 11 unlocks weapon 3 and keeps weapon 2.
        store = Store.Visit(Launch(), level: 11);
        Assert.True(store.items[3].UnLocked);
        Assert.True(store.items[2].UnLocked);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class StoreBuyTests : SceneTest
{
    [Fact]
    public void YesBuysTheWeaponWithTheSavedMoneyAndEquipsItInItsSlot()
    {
        Store store = Store.Open(Launch(), level: 7, money: 2000);
        WeaponTouch gun = store.items[2];

        // The first tap opens the stats panel. Yes, touched with Ended, then buys the weapon: 2000
        // - 1500 leaves 500.
        store.Tap(gun);
        Assert.True(gun.StatsSpriteRender.active);
        Assert.Equal(0.5f, store.stats.PowerBar.transform.localScale.x);
        Store.Touch(Store.ItemYes, TouchPhase.Ended, 1f);

        Assert.Equal(500, PlayerPrefs.GetInt("Player Money"));
        Assert.Equal("500$", store.money.text);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerWeaponBought2"));
        // weapon2 now holds 2, the weapon just bought, and the second slot picture plays it.
        Assert.Equal(2, PlayerPrefs.GetInt("weapon2"));
        Assert.Equal(2, gun.WeaponSlotPic02.playingAnim);
        // The price of the next upgrade follows, with stage one at 500.
        Assert.Equal("500 ?", store.stats.UpgradePriceText.text);
        Assert.Equal(500, Launch().Money);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void NotEnoughMoneyFlashesAndOffersCash_NoThanksLeavesMoneyAndWeapon()
    {
        Store store = Store.Open(Launch(), level: 7, money: 1000);
        WeaponTouch gun = store.items[2];

        // 1000 is short of 1500, so the item plays animation 2 and, 0.5 s later, the cash alert
        // appears with these four strings.
        store.Tap(gun);
        Assert.Equal(2, gun.WeaponSprite.playingAnim);
        EngineLoop.Run(0.5f);
        Assert.Equal(new[] { "Not Enough Cash!", "Would you like to buy extra cash?", "No Thanks", "Yes Please!" }, EtceteraAndroid.alert);

        // Declining closes the offer and leaves both money and purchase unchanged.
        EtceteraAndroid.pressAlertButton("No Thanks");
        Assert.False(gun.NotEnoughMoneyOneTime);
        Assert.Equal(1000, PlayerPrefs.GetInt("Player Money"));
        Assert.Equal(-1, PlayerPrefs.GetInt("PlayerWeaponBought2"));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class StoreUpgradeTests : SceneTest
{
    [Fact]
    public void UpgradesTakeABoughtWeaponFromStage0To3AtTheirPrices_NoFourthIsSold_TheStageLoadsInTheGameManager()
    {
        // Weapon 2 is saved as bought and equipped before the store is built.
        Store store = Store.Open(Launch(), level: 7, money: 5000, () =>
        {
            PlayerPrefs.SetInt("PlayerWeaponBought2", 1);
            PlayerPrefs.SetInt("weapon2", 2);
        });
        store.Tap(store.items[2]);
        Assert.Equal("500 ?", store.stats.UpgradePriceText.text);

        foreach (var (stage, left, nextPrice) in new[] { (1, 4500, "1000 ?"), (2, 3500, "2000 ?"), (3, 1500, null) })
        {
            // Each Yes buys the next stage: 5000 - 500 = 4500, then - 1000 = 3500, then - 2000 =
            // 1500, and the price label moves to the next stage.
            Store.Touch(Store.ItemYes, TouchPhase.Ended, 2f);
            Assert.Equal((stage, left), (PlayerPrefs.GetInt("UpgradeStage2"), PlayerPrefs.GetInt("Player Money")));
            if (nextPrice != null) Assert.Equal(nextPrice, store.stats.UpgradePriceText.text);
        }
        // At stage 3 the Yes button is hidden, and one more Yes changes neither the stage nor the
        // money.
        Assert.False(store.items[2].StatsYesRender.renderer.enabled);
        Store.Touch(Store.ItemYes, TouchPhase.Ended, 2f);
        Assert.Equal((3, 1500), (PlayerPrefs.GetInt("UpgradeStage2"), PlayerPrefs.GetInt("Player Money")));

        // The stage saved by the store is the one GameManager loads.
        GameManager manager = Launch();
        manager.LoadUpgradeStage(2);
        Assert.Equal(3, manager.WeaponUpgradeStage);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class StorePerkTests : SceneTest
{
    [Fact]
    public void APerkPackRaisesTheCountShownAndOutlivesTheEndOfLevelCheck_ALockedPerkSellsNothing()
    {
        // Perk 29 opens at level 7 and perk 27 only at 16; with no pack bought, the count shows a
        // single space.
        Store store = Store.Open(Launch(), level: 7, money: 1000);
        Assert.Equal(" ", store.PerkCount(29));

        store.Tap(store.items[29]);
        // One pack of 3 for 400: Perk29 becomes 3, money goes 1000 - 400 = 600, and weapon3 now
        // holds 29.
        Store.Touch(Store.ItemYes, TouchPhase.Ended, 2f);
        Assert.Equal((3, 600, "3"), (PlayerPrefs.GetInt("Perk29"), PlayerPrefs.GetInt("Player Money"), store.PerkCount(29)));
        Assert.Equal(29, PlayerPrefs.GetInt("weapon3"));

        // Tapping the locked perk 27 sells nothing.
        store.Tap(store.items[27], 1f);
        Assert.Equal((0, 600, " "), (PlayerPrefs.GetInt("Perk27"), PlayerPrefs.GetInt("Player Money"), store.PerkCount(27)));

        // The manager's reduce takes the count from 3 to 2, so the count the store wrote passes
        // the manager's check.
        Run(store.manager, store.manager.ReduceOnePerkAmount(29));
        store.manager.LoadPerkAmount(29);
        Assert.Equal(2, store.manager.PerkAmount);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class StoreSlotTests : SceneTest
{
    [Fact]
    public void SlotPicturesShowTheEquippedWeaponsAndOpenTheirPage_ThenTakeATapAgain_AMissChangesNothing()
    {
        // weapon2 is saved as 5 before the build, so the ranged picture shows 5 and the melee one
        // shows 7.
        Store store = Store.Open(Launch(), level: 7, money: 0, () => PlayerPrefs.SetInt("weapon2", 5));
        Assert.Equal((7, true), (store.meleeSlot.WeaponSlotPicSprite01.playingAnim, store.meleeSlot.WeaponSlotPicSprite01.renderer.enabled));
        Assert.Equal((5, true), (store.rangedSlot.WeaponSlotPicSprite01.playingAnim, store.rangedSlot.WeaponSlotPicSprite01.renderer.enabled));

        // Tapping a picture opens its category, ranged at 2 / 4 and melee at 1 / 3, and a second
        // tap on ranged works again.
        store.Tap(store.rangedSlot, 1f);
        Assert.Equal("2 / 4", store.pageLabel.text);
        store.Tap(store.meleeSlot, 1f);
        Assert.Equal("1 / 3", store.pageLabel.text);
        store.Tap(store.rangedSlot, 1f);
        Assert.Equal("2 / 4", store.pageLabel.text);

        // A touch at (240, 120) hits no button and leaves the page as it was.
        Store.Touch(new Vector2(240, 120), TouchPhase.Began, 1f);
        Assert.Equal("2 / 4", store.pageLabel.text);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void SlotsThreeAndFourAreBoughtWithSavedMoneyAndChosenAsActive_NoAndASingleSlotChangeNothing()
    {
        // 3600 money, and slot 3 saved as unlocked so its 2000$ price is shown.
        Store store = Store.Open(Launch(), level: 7, money: 3600, () => PlayerPrefs.SetInt("SlotUnlocked03", 1));
        Assert.Equal(("2000$", true), (store.slot3.SlotPriceText.text, store.slot3.priceTextGO.renderer.enabled));

        // With only one slot, tapping slot 2 leaves its sprite at animation 0.
        store.Tap(store.slot2);
        Assert.Equal(0, store.slot2.SelectedSlotSprite.playingAnim);
        store.Tap(store.slot3);
        Assert.True(store.slot3.StatBuyGameObject.active);
        // No closes the dialog and charges nothing.
        Store.Touch(Store.SlotNo, TouchPhase.Ended);
        Assert.Equal((false, 3600), (store.slot3.StatBuyGameObject.active, PlayerPrefs.GetInt("Player Money")));

        store.Tap(store.slot3);
        // Yes buys slot 3: 3600 - 2000 = 1600, SlotBought03 becomes 1, and slot 2 learns that more
        // slots are open.
        Store.Touch(Store.SlotYes, TouchPhase.Ended, 0.5f);
        Assert.Equal((1600, 1), (PlayerPrefs.GetInt("Player Money"), PlayerPrefs.GetInt("SlotBought03")));
        Assert.True(store.slot2.MoreSlotsOpen);

        // Choosing slot 3 as active plays animation 2 on it and 0 on slot 2, and marks the perk
        // item for slot 3. Choosing slot 2 then reverses this for the weapon.
        store.Tap(store.slot3);
        Assert.Equal((0, 2), (store.slot2.SelectedSlotSprite.playingAnim, store.slot3.SelectedSlotSprite.playingAnim));
        Assert.True(store.items[29].slotWeapon3);
        store.Tap(store.slot2);
        Assert.Equal((2, 0), (store.slot2.SelectedSlotSprite.playingAnim, store.slot3.SelectedSlotSprite.playingAnim));
        Assert.True(store.items[2].slotWeapon2);

        // Broadcast the way the game would, to put slot 4 on sale. Then slot 4 costs 1600 - 800 =
        // 800, and 4B costs 800 - 800 = 0, shown as 0$.
        store.slots.BroadcastMessage("SlotForSale", 4, SendMessageOptions.DontRequireReceiver);
        store.Tap(store.slot4);
        Store.Touch(Store.SlotYes, TouchPhase.Ended, 0.5f);
        Assert.Equal((800, 1), (PlayerPrefs.GetInt("Player Money"), PlayerPrefs.GetInt("SlotBought04")));
        store.Tap(store.slot4B);
        Store.Touch(Store.SlotYes, TouchPhase.Ended, 0.5f);
        Assert.Equal(0, PlayerPrefs.GetInt("Player Money"));
        Assert.Equal("0$", store.money.text);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheFingerLiftingOffASlotLeavesItsBuyPanelOpen_ABoughtSlotIsStillBoughtOnTheNextVisit()
    {
        Store store = Store.Open(Launch(), level: 7, money: 1000);
        store.slots.BroadcastMessage("SlotForSale", 4, SendMessageOptions.DontRequireReceiver);
        store.Tap(store.slot4B);
        Store.Touch(new Vector2(450, 60), TouchPhase.Ended);   // the tap ends where it began
        // Lifting the finger on the slot itself keeps the buy dialog open; Yes then buys the slot,
        // 1000 - 800 = 200.
        Assert.True(store.slot4B.StatBuyGameObject.active);
        Store.Touch(Store.SlotYes, TouchPhase.Ended, 0.5f);
        Assert.Equal((200, 1), (PlayerPrefs.GetInt("Player Money"), PlayerPrefs.GetInt("SlotBought04")));

        // The next visit reads the purchase back: 4B is bought and no longer for sale.
        store = Store.Visit(Launch(), level: 7);
        Assert.Equal((true, false), (store.slot4B.SlotBought, store.slot4B.ForSale));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class StoreExitTests : SceneTest
{
    [Fact]
    public void ExitStopsBillingFadesMusicAndScreenAndAsksForScene16_ATouchInTheFirstTwoSecondsIsIgnored()
    {
        Store store = Store.Open(Launch(), level: 7, money: 0);
        // The first press lands within the store's first two seconds and is ignored: only the
        // splash's scene 1 is in the list, and billing is still running.
        store.Tap(store.exit.ExitButton, 0.5f);
        Assert.Equal(new[] { 1 }, Application.levelsLoaded);
        Assert.True(IABAndroid.billingStarted);

        EngineLoop.Run(1f);
        // One second later the press counts. Within 1.6 s it asks for scene 16, stops billing,
        // fades the screen fully in and brings the music below 0.1, while the manager survives.
        store.Tap(store.exit.ExitButton, 1.6f);
        Assert.Equal(new[] { 1, 16 }, Application.levelsLoaded);
        Assert.False(IABAndroid.billingStarted);
        Assert.True(store.fade.Alpha >= 1f);
        Assert.True(store.musicSource.volume < 0.1f);
        Assert.True(store.manager);
        Assert.Empty(EngineLoop.exceptions);
    }
}
