/*
 * Builds a playable level in code and drives the player, HUD, pause, game-over and level-dressing
 * scripts through touches. Level.Start resets the engine loop, builds the first scene's manager
 * and applies the caller's menu choices. It then makes most objects through Make, which creates
 * each one inactive, sets its fields and only then activates it, so scripts wake fully wired.
 * Weapons go under the player's camera, HUD buttons sit on the rays through fixed screen points,
 * and the spawner gets one enemy pool for all 32 slots. Touch, Tap and Drag set Input.touches and
 * advance one engine frame per touch. Tests then assert on the manager, PlayerPrefs, the scenes
 * asked to load and EngineLoop.exceptions.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// A level scene as the game loads it after the menus: the manager kept from the start, the player
/// (its camera with the weapons under it), the two pads, the HUD seen by a HUD camera, the fade,
/// the level banner, the music, the spawner and the game-over menus. The player's camera holds the
/// weapons (PlayerWeapons' child i is weapon i) and the HUD the fire, switch, perk and scope buttons;
/// the weapon sprites have one holder per weapon index, loading the equipped ones' sprites.
/// </summary>
public class Level
{
    /// <summary>
    /// One child of WeaponSprites is made per type, in this order; the list holds 32 types.
    /// </summary>
    static readonly Type[] Holders =
    {
        typeof(MachineGunSprite), typeof(HandgunSprite), typeof(SubMachineGunSprite), typeof(ShotgunSprite), typeof(LightMachineGunSprite),
        typeof(VulcanSprite), typeof(RocketLauncherSprite), typeof(MopPickup), typeof(BatPickup), typeof(KatanaPickup), typeof(AxePickup),
        typeof(ChainSawPickup), typeof(SwordLightPickup), typeof(NosePincersPickup), typeof(CrossbowPickup), typeof(FragGrenadePickup),
        typeof(LaughGrenadePickup), typeof(LaserGunPickup), typeof(FlameThrowerPickup), typeof(GrenadeLauncherPickup), typeof(Ak47Pickup),
        typeof(UziPickup), typeof(SniperRiflePickup), typeof(BoxingGlovesPickup), typeof(TaserPickup), typeof(LeafBlowerPickup),
        typeof(SprayPickup), typeof(DynamiteCakePickup), typeof(RedButtonPickup), typeof(EnergyDrinkPickup), typeof(SentryGunPickup), typeof(CapePickup),
    };
    // HUD points of the player's buttons.
    public static readonly Vector2 FireAt = new Vector2(420, 60), SwitchAt = new Vector2(420, 140), PerkAt = new Vector2(420, 220), ScopeAt = new Vector2(340, 100);
    public GameManager manager;
    public FirstPersonControl control;
    public Player player;
    public Joystick stick;
    public Camera hud;
    public PackedSprite fade, nose;
    public LevelCamFadeFromBlack banner;
    public GameOverActive gameOver;
    public EnemySpawn spawner;
    /// <summary>
    /// PlayerWeapons sits under the main camera, so its parent's camRecoil is the one Weapon hands
    /// to weapon scripts.
    /// </summary>
    public PlayerWeapons weapons;
    public spritesweaponselect sprites;
    /// <summary>
    /// The impact pool, whose prefab is an inactive object named "Impact".
    /// </summary>
    public CentralController impacts;
    public EnemysWinBroadcast enemies;
    public PackedSprite perkBar;

    /// <summary>
    /// Starts the game, lets the menus' choice set the manager (and the saved weapon choices), then
    /// lays out the level; arm puts the weapons under PlayerWeapons (by default a weapon 0 of speed 9);
    /// the enemies come from one pool for every type: puppets, unless <paramref name="enemies"/> gives another.
    /// </summary>
    public static Level Start(Action<GameManager> menus, Action<Level> arm = null, Func<GameObject, CentralController> enemies = null)
    {
        EngineLoop.Reset();
        // The loop is reset before the manager is built, and the manager gets 0.2 s of frames to
        // wake before the menu choices touch it.
        GameManager manager = FirstScene.Build();
        EngineLoop.Run(0.2f);
        // Default weapon choices are written before menus runs, so a test's menus action can
        // replace them; several tests set weapon1 or weapon2 there.
        PlayerPrefs.SetInt("weapon1", 0);
        PlayerPrefs.SetInt("weapon3", -1);
        // The choices go onto the running manager, as the main menu would leave them.
        menus(manager);
        var l = new Level { manager = manager };
        l.enemies = Make<EnemysWinBroadcast>("EnemysWinBroadcast");
        l.impacts = Make<CentralController>("Impacts", null, c => c.Prefab = new GameObject("Impact") { active = false });
        Make<Music>("Music", null, m => m.gameObject.AddComponent<AudioSource>());
        l.hud = Make<Camera>("HudCamera", null, c => c.transform.position = new Vector3(0, -100, 0));
        l.fade = Sprite("FadeSprite");
        // The banner and the game-over retry button both use this fader, which shares the fade
        // sprite the tests read.
        FadeToBlackLevel fader = Make<FadeToBlackLevel>("Fade", null, f => f.FadeSprite = l.fade);
        l.banner = Make<LevelCamFadeFromBlack>("LevelBanner", null, b =>
        {
            b.FadeSprite = fader;
            b.LevelText = Make<TextMesh>("LevelText", null, t => t.gameObject.AddComponent<MeshRenderer>());
            b.LevelTextShadow = Make<TextMesh>("LevelTextShadow", null, t => t.gameObject.AddComponent<MeshRenderer>());
        });
        // The joystick gets its own GUITexture, which HudAlpha then picks up together with the
        // nose switch sprite.
        l.stick = Make<Joystick>("MoveTouchPad", null, j => j.gameObject.AddComponent<GUITexture>());
        l.nose = Sprite("NoseSwitch");
        Make<GuiTextureAlpha>("HudAlpha", null, a => { a.moveTouchPadTexture = l.stick.GetComponent<GUITexture>(); a.NoseSwitch = l.nose; });

        // The player stays inactive until the camera, weapons, sprites and HUD buttons are set, so
        // its scripts wake with all their references.
        GameObject body = new GameObject("Player") { tag = "Player", layer = 15, active = false };
        body.AddComponent<BoxCollider>();
        l.player = body.AddComponent<Player>();
        MouseLookiPhone look = body.AddComponent<MouseLookiPhone>();
        l.control = body.AddComponent<FirstPersonControl>();
        // A child one unit up, carrying the recoil and camera animation scripts; Weapon later
        // reads camRecoil from it through PlayerWeapons' parent.
        Camera cam = Make<Camera>("Main Camera", body.transform, c =>
        {
            c.tag = "MainCamera";
            c.transform.localPosition = new Vector3(0, 1, 0);
            c.gameObject.AddComponent<Animation>();
            c.gameObject.AddComponent<CameraAnimation>();
            c.gameObject.AddComponent<camRecoil>();
        });
        look.cameraPivot = cam.transform;
        // The look pad works as a touch pad and turns the view through the MouseLookiPhone on the
        // body.
        Make<JoystickR>("LookTouchPad", null, j => { j.gameObject.AddComponent<GUITexture>(); j.touchPad = true; j.look1 = look; });
        l.weapons = Make<PlayerWeapons>("Weapons", cam.transform);
        l.sprites = Make<spritesweaponselect>("WeaponSprites", null, s =>
        {
            // Each holder type gets an object of its own under the WeaponSprites object.
            foreach (Type holder in Holders) new GameObject(holder.Name).AddComponent(holder).transform.parent = s.transform;
        });
        (arm ?? (a => a.Weapon<FirearmWeapon2>(0, w => w.WeaponSpeed = 9)))(l);
        // Button presses are read through the HUD camera. The default arm just above gives weapon
        // 0 a WeaponSpeed of 9, which the move test expects as the forward speed.
        l.control.AimCamera = l.hud;
        l.control.FireButton = Button<SpriteFireButton>(l.hud, FireAt.x, FireAt.y, b => b.FireButtonSprite = Sprite("FireSprite"));
        l.control.SwitchButton = Button<SpriteSwitchButton>(l.hud, SwitchAt.x, SwitchAt.y, b => b.SwitchButtonSprite = Sprite("SwitchSprite"));
        // The perk button is only a sprite with a collider. The empty action is still needed
        // because Button calls set without a null check.
        l.control.PerkButton = Button<PackedSprite>(l.hud, PerkAt.x, PerkAt.y, b => { });
        l.control.ScopeButton = Button<SpriteSniperButton1>(l.hud, ScopeAt.x, ScopeAt.y, b => b.SwitchButtonSprite = Sprite("ScopeSprite"));
        l.control.PerkBar = l.perkBar = Sprite("PerkBar");
        // Waking the body now starts the player's scripts with everything assigned.
        body.active = true;
        l.spawner = EnemyScene.Spawner();
        // The same pool is repeated 32 times, so every enemy slot the spawner uses draws from one
        // pool. By default that pool is the puppets made with the player body and the win
        // broadcast's transform.
        l.spawner.EnemyControllers = Enumerable.Repeat(enemies != null ? enemies(body) : EnemyScene.Puppets(body, l.enemies.transform), 32).ToArray();

        l.gameOver = Make<GameOverActive>("GameOver");
        // The retry button sits at the HUD's (240, 160) under GameOver and is hidden right after
        // it wakes. The damage test taps that point once the game-over menu shows.
        Button<GameOverRetryButton>(l.hud, 240, 160, b => { b.ButtonSprite = Sprite("RetrySprite"); b.FadeSprite = fader; b.TouchCamera = l.hud; }, l.gameOver.transform).gameObject.active = false;
        Make<GameOverSurvivalActive>("GameOverSurvival");
        return l;
    }

    /// <summary>
    /// The weapon script on PlayerWeapons' child for its index (the other children are empty), its
    /// references pointing at the level's objects as the scene's are; set runs before it wakes.
    /// </summary>
    public T Weapon<T>(int index, Action<T> set = null) where T : MonoBehaviour
    {
        // Empty inactive slots are added until the index exists. Index 1 on an empty PlayerWeapons
        // makes Weapon0 and Weapon1, and a later, lower index reuses its slot.
        for (int i = weapons.transform.childCount; i <= index; i++)
        {
            Transform slot = new GameObject("Weapon" + i) { active = false }.transform;
            (slot.parent, slot.localPosition) = (weapons.transform, Vector3.zero);
        }
        GameObject g = weapons.transform.GetChild(index).gameObject;
        // The weapon object gets an AudioSource before the script is added.
        g.AddComponent<AudioSource>();
        T w = g.AddComponent<T>();
        // Only fields still null are filled, so value-type fields and any reference the script set
        // itself are kept.
        foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(w) == null))
        {
            Type t = f.FieldType;
            // The field's type picks the level object. camRecoil comes from the camera above
            // PlayerWeapons, and Transform is the weapon's own. A TextMesh or PackedSprite field
            // gets a new object named after the field with a MeshRenderer, a GameObject field gets
            // a new empty object, and any other type stays null.
            object value = t == typeof(FirstPersonControl) ? control : t == typeof(Player) ? player : t == typeof(PlayerWeapons) ? weapons
                : t == typeof(spritesweaponselect) ? sprites : t == typeof(camRecoil) ? weapons.transform.parent.GetComponent<camRecoil>()
                : t == typeof(CentralController) ? impacts : t == typeof(EnemysWinBroadcast) ? enemies : t == typeof(Transform) ? g.transform
                : t == typeof(TextMesh) || t == typeof(PackedSprite) ? Make<MeshRenderer>(f.Name).gameObject.AddComponent(t)
                : t == typeof(GameObject) ? new GameObject(f.Name) : (object)null;
            if (value != null) f.SetValue(w, value);
        }
        // set runs after the defaults and before the object is activated, so the weapon wakes with
        // the caller's values.
        set?.Invoke(w);
        g.active = true;
        return w;
    }

    /// <summary>A scene object with its script (at its parent's origin), the script's fields set before it wakes.</summary>
    public static T Make<T>(string name, Transform parent = null, Action<T> set = null) where T : Component
    {
        // Inactive until set has run; the next line puts a child at its parent's origin.
        GameObject g = new GameObject(name) { active = false };
        if (parent) (g.transform.parent, g.transform.localPosition) = (parent, Vector3.zero);
        T c = g.AddComponent<T>();
        set?.Invoke(c);
        // Activation wakes the component with set's values already in place.
        g.active = true;
        return c;
    }

    public static PackedSprite Sprite(string name)
    {
        // The MeshRenderer is added inside set, so the sprite has it before it wakes.
        return Make<PackedSprite>(name, null, s => s.gameObject.AddComponent<MeshRenderer>());
    }

    /// <summary>A button: the script on an object whose collider sits under screen point (x, y) of the camera.</summary>
    public static T Button<T>(Camera cam, float x, float y, Action<T> set, Transform parent = null) where T : MonoBehaviour
    {
        // The object is named after the script type.
        return Make<T>(typeof(T).Name, parent, b =>
        {
            b.gameObject.AddComponent<BoxCollider>();
            // Placed 10 units along the camera's ray through screen point (x, y), so a touch at
            // that point through the same camera falls on the default box collider.
            b.transform.position = cam.ScreenPointToRay(new Vector2(x, y)).GetPoint(10);
            // Types with a public "Button" field get their own object there; types without one,
            // such as PackedSprite, are left alone.
            b.GetType().GetField("Button")?.SetValue(b, b.gameObject);
            set(b);
        });
    }

    public static void Touch(int finger, float x, float y, TouchPhase phase, float dx = 0, float dy = 0)
    {
        // A one-finger touch list replaces the last one, and exactly one engine frame runs.
        Input.touches = new[] { new Touch { fingerId = finger, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = phase } };
        EngineLoop.Frame();
    }

    public static void Tap(float x, float y)
    {
        // Finger 5 goes down and up on two consecutive frames at the same point.
        Touch(5, x, y, TouchPhase.Began);
        Touch(5, x, y, TouchPhase.Ended);
    }

    /// <summary>A finger that comes down at (x, y), is drawn by (dx, dy) and held for the given seconds, then lifts.</summary>
    public static void Drag(float x, float y, float dx, float dy, float seconds)
    {
        Touch(1, x, y, TouchPhase.Began);
        // There is at least one Moved frame, otherwise one per frame time of the hold. Each frame
        // reports the full (dx, dy) as its delta at the same moved point, so a hold of 0 s gives a
        // single step of the whole delta.
        for (int i = 0; i < Math.Max(1, seconds / EngineLoop.frameTime); i++) Touch(1, x + dx, y + dy, TouchPhase.Moved, dx, dy);
        Touch(1, x + dx, y + dy, TouchPhase.Ended);
    }
}

public class LevelStartTests : SceneTest
{
    [Fact]
    public void ThePlayersStartRunsTheSetupForTheMode_BannerThenFadeIn_BushesStayHiddenBelowTheirLevel()
    {
        // Chapter one, level 1; the bushes made next open at level 5.
        Level l = Level.Start(m => { m.Chapter01 = true; m.Level = 1; });
        MoreBushes bushes = Level.Make<MoreBushes>("Bushes", null, b => b.LevelOpens = 5);
        EngineLoop.Run(0.5f);
        // After 0.5 s the mode's setup has run: 10 kills are needed and Amount01 is 3.
        Assert.Equal((10, 3), (l.manager.KillsNeeded, l.spawner.Amount01));
        Assert.Equal(("Puppets  : 10", "Level : 1", 1), (l.manager.KillsLeftText.text, l.manager.LevelText.text, PlayerPrefs.GetInt("Health")));
        // The banner reads LEVEL 1 while the fade is still opaque. 3.5 s later the fade is off and
        // the level-5 bushes are inactive.
        Assert.Equal(("LEVEL 1", 1f, true), (l.banner.LevelText.text, l.fade.color.a, l.fade.renderer.enabled));
        EngineLoop.Run(3.5f);
        Assert.False(l.fade.renderer.enabled);
        Assert.False(bushes.gameObject.active);

        // A saved chapter-two level 2 needs 15 kills.
        l = Level.Start(m => { m.Chapter02 = true; m.Level02 = 2; m.SaveChapter02(); });
        EngineLoop.Run(0.5f);
        Assert.Equal((15, "Level : 2"), (l.manager.KillsNeeded, l.manager.LevelText.text));

        l = Level.Start(m => { m.SurvivalMode = true; m.MapSelection = 1; });
        EngineLoop.Run(0.5f);
        // Survival asks for 100000 kills and hides the money backing.
        Assert.Equal((100000, false), (l.manager.KillsNeeded, l.manager.MoneyBK.renderer.enabled));
        // Map 7 gives the spawner a different number of entries in Numbers01 than map 1.
        int chapterOneTypes = l.spawner.Numbers01.length;
        l = Level.Start(m => { m.SurvivalMode = true; m.MapSelection = 7; });
        EngineLoop.Run(0.5f);
        Assert.Equal(100000, l.manager.KillsNeeded);
        Assert.NotEqual(chapterOneTypes, l.spawner.Numbers01.length);

        // Boss mode needs 50 kills and sets SpawnBoss.
        l = Level.Start(m => { m.Chapter01 = true; m.BossMode = true; });
        EngineLoop.Run(0.5f);
        Assert.Equal((50, true), (l.manager.KillsNeeded, l.manager.SpawnBoss));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class MoveAndLookTests : SceneTest
{
    [Fact]
    public void TheLeftStickMovesAtTheWeaponsSpeedsAndThePadTurnsTheView_InvertAndLeftHandOptions_ATouchOffThePadDoesNotMove()
    {
        Level l = Level.Start(m => { m.Chapter01 = true; m.Level = 1; });
        // The invert button at (60, 280) gets the look pad found in the scene; the left-hand
        // button at (160, 280) gets the control.
        Level.Button<InvertAimButton>(l.hud, 60, 280, b => { b.ButtonSprite = Level.Sprite("S1"); b.ButtonOnOffSprite = Level.Sprite("S2"); b.AimCamera = l.hud; b.Player = Object.FindObjectOfType(typeof(JoystickR)) as JoystickR; });
        Level.Button<LeftHandButton>(l.hud, 160, 280, b => { b.ButtonSprite = Level.Sprite("S3"); b.ButtonOnOffSprite = Level.Sprite("S4"); b.AimCamera = l.hud; b.Player = l.control; });
        EngineLoop.Run(0.5f);
        Transform body = l.control.transform, cam = Camera.main.transform;
        // Forward speed 9 matches the default weapon's WeaponSpeed, and the back and side speeds
        // are 7.
        Assert.Equal((9f, 7f, 7f), (l.control.forwardSpeed, l.control.backwardSpeed, l.control.sidestepSpeed));

        // Holding the left pad 30 pixels up for 1 s moves about 9 units forward, one second at
        // speed 9. Holding it sideways moves about 7.
        Level.Drag(30, 30, 0, 30, 1f);
        Assert.InRange(body.position.z, 8.5f, 9.5f);
        Level.Drag(30, 30, 30, 0, 1f);
        Assert.InRange(body.position.x, 6.5f, 7.5f);

        // A single look frame of 100 pixels turns the body 30 degrees, and 50 pixels up tips the
        // camera up.
        Level.Drag(300, 200, 100, 0, 0);
        Assert.Equal(30f, body.eulerAngles.y, 1);
        Level.Drag(300, 200, 0, 50, 0);
        Assert.True(cam.forward.y > 0.1f);

        // After invert, the same upward drag tips the camera down.
        Level.Tap(60, 280);
        EngineLoop.Run(0.1f);
        Level.Drag(300, 200, 0, 100, 0);
        Assert.True(cam.forward.y < -0.1f);

        // Left-hand mode moves the nose switch to (180, -98, -225). The pad at (30, 30) then stops
        // moving the player, and a drag at (340, 30) moves it.
        Level.Tap(160, 280);
        EngineLoop.Run(0.1f);
        Assert.Equal(new Vector3(180, -98, -225), l.nose.transform.position);
        Vector3 before = body.position;
        Level.Drag(30, 30, 0, 30, 0.5f);
        Assert.Equal(before, body.position);
        Level.Drag(340, 30, 0, 30, 0.5f);
        Assert.NotEqual(before, body.position);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class PlayerDamageTests : SceneTest
{
    [Fact]
    public void HitsLowerTheHealthAndClearTheNoDamageMark_AtZeroTheGameOverMenuRetriesLevelOne_SurvivalEndsInScene11_NoGameOverOnceTheLevelIsDone()
    {
        Level l = Level.Start(m => { m.Chapter01 = true; m.Level = 1; });
        EngineLoop.Run(0.5f);
        // The level is marked complete before the lethal hit, so after 6 s the game-over menu
        // stays closed and the control stays on.
        l.manager.LevelComplete = true;
        l.player.SendMessageUpwards("ApplyDamageToPlayer", 100, SendMessageOptions.DontRequireReceiver);
        EngineLoop.Run(6f);
        Assert.Equal((false, true), (l.gameOver.transform.GetChild(0).gameObject.active, l.control.enabled));

        l = Level.Start(m => { m.Chapter01 = true; m.Level = 1; });
        EngineLoop.Run(0.5f);
        // Health starts at 1. The first hit of 30 leaves 70 points and writes -1.
        Assert.Equal(1, PlayerPrefs.GetInt("Health"));
        l.player.SendMessageUpwards("ApplyDamageToPlayer", 30, SendMessageOptions.DontRequireReceiver);
        Assert.Equal((70f, -1), (l.player.PhitPoints, PlayerPrefs.GetInt("Health")));
        // 80 more takes the points to 0, stops the control and opens the game-over menu.
        l.player.SendMessageUpwards("ApplyDamageToPlayer", 80, SendMessageOptions.DontRequireReceiver);
        EngineLoop.Run(6f);
        Assert.Equal((0f, false, true), (l.player.PhitPoints, l.control.enabled, l.gameOver.transform.GetChild(0).gameObject.active));
        // The retry button was placed at this HUD point, and its tap asks for scene 3.
        Level.Tap(240, 160);
        EngineLoop.Run(0.1f);
        Assert.Equal(3, Application.levelsLoaded.Last());

        l = Level.Start(m => { m.SurvivalMode = true; m.MapSelection = 1; });
        EngineLoop.Run(0.5f);
        // A survival death ends in scene 11 within 10 s.
        l.player.SendMessageUpwards("ApplyDamageToPlayer", 100, SendMessageOptions.DontRequireReceiver);
        EngineLoop.Run(10f);
        Assert.Equal(11, Application.levelsLoaded.Last());
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class PauseTests : SceneTest
{
    [Fact]
    public void PauseOpensAndStopsThePlayer_OptionsAndBack_ResumeBringsTheHudBack_QuitAsksForScene8_ATapInTheFirstTwoSecondsIsIgnored()
    {
        Level l = Level.Start(m => { m.Chapter01 = true; m.Level = 1; });
        // The pause button goes on the main camera under the HUD root, and the menu buttons go on
        // the HUD camera.
        GameObject hudMenu = new GameObject("MainMenu"), pauseMenu = new GameObject("PauseMenu"), options = new GameObject("OptionsMenu");
        Camera cam = Camera.main;
        hudMenu.transform.parent = cam.transform;
        Level.Button<PauseMenuController>(cam, 440, 290, p => { p.PauseMenu = pauseMenu; p.MainMenu = hudMenu; }, hudMenu.transform);
        Level.Button<PauseResumeButton>(l.hud, 100, 160, b => { b.ButtonSprite = Level.Sprite("R"); b.FirstPersonControlScript = l.control; b.camSpm2 = l.hud; }, pauseMenu.transform);
        Level.Button<PauseOptionsButton>(l.hud, 240, 160, b => { b.ButtonSprite = Level.Sprite("O"); b.OptionsMenu = options; b.PauseMenu = pauseMenu; b.TouchCamera = l.hud; }, pauseMenu.transform);
        Level.Button<PauseQuitButton>(l.hud, 380, 160, b => { b.ButtonSprite = Level.Sprite("Q"); b.FadeSprite = (FadeToBlackLevel)Object.FindObjectOfType(typeof(FadeToBlackLevel)); b.TouchCamera = l.hud; }, pauseMenu.transform);
        Level.Button<PauseBackButton>(l.hud, 240, 60, b => { b.ButtonSprite = Level.Sprite("B"); b.OptionsMenu = options; b.PauseMenu = pauseMenu; b.camSpm2 = l.hud; }, options.transform);
        // The options menu and its back button start inactive.
        options.SetActiveRecursively(false);
        EngineLoop.Run(0.5f);

        // 0.5 s into the level the pause tap is ignored; after 2 s more it opens the pause menu
        // and hides the HUD root.
        Level.Tap(440, 290);
        Assert.False(pauseMenu.active);
        EngineLoop.Run(2f);
        Level.Tap(440, 290);
        Assert.Equal((true, false), (pauseMenu.active, hudMenu.active));
        Vector3 before = l.control.transform.position;
        // While paused, a left-pad drag leaves the player where it was.
        Level.Drag(30, 30, 0, 30, 0.5f);
        Assert.Equal(before, l.control.transform.position);

        Level.Tap(240, 160);
        Assert.Equal((false, true), (pauseMenu.active, options.active));
        Level.Tap(240, 60);
        Assert.Equal((true, false), (pauseMenu.active, options.active));

        // Resume brings the HUD root back, and the same drag moves the player again.
        Level.Tap(100, 160);
        EngineLoop.Run(0.2f);
        Assert.Equal((false, true), (pauseMenu.active, hudMenu.active));
        Level.Drag(30, 30, 0, 30, 0.5f);
        Assert.NotEqual(before, l.control.transform.position);

        Level.Tap(440, 290);
        // Pausing and then quitting asks for scene 8 with the time scale back at 1.
        Level.Tap(380, 160);
        EngineLoop.Run(0.1f);
        Assert.Equal((8, 1f), (Application.levelsLoaded.Last(), Time.timeScale));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class LevelCompleteTests : SceneTest
{
    [Fact]
    public void TheLastKillSavesScoreKillsAndMoneyStopsThePlayerAndAsksForScene15_ALaterKillRunsNoSecondEnd()
    {
        Level l = Level.Start(m => { m.Chapter01 = true; m.Level = 1; });
        // A clip for the final kill, so the one-shot audio it plays can be counted below.
        l.control.FinalPuppetSound = new AudioClip();
        EngineLoop.Run(0.5f);
        l.manager.Money = 1234;
        l.manager.Score = 500;
        (l.manager.ShotsFired, l.manager.ShotsHit) = (20, 15);

        // At 9 of 10 kills LevelCompleted ends nothing. At 10 it stops the control, and at 11 no
        // second one-shot sound plays.
        l.manager.kills = 9;
        l.manager.StartCoroutine(l.manager.LevelCompleted());
        l.manager.kills = 10;
        l.manager.StartCoroutine(l.manager.LevelCompleted());
        Assert.False(l.control.enabled);
        l.manager.kills = 11;
        l.manager.StartCoroutine(l.manager.LevelCompleted());
        Assert.Single(Object.FindObjectsOfType(typeof(AudioSource)), a => a.name == "One shot audio");
        EngineLoop.Run(5f);

        // The saved kills are 10, the count at the first end, not the later 11. Accuracy 75 is 15
        // hits out of 20 shots.
        Assert.Equal((10, 75, 500, 1234), (PlayerPrefs.GetInt("Kills"), PlayerPrefs.GetInt("Accuracy"), PlayerPrefs.GetInt("Player Score"), PlayerPrefs.GetInt("Player Money")));
        // The level advances to 2, and scene 15 is asked for.
        Assert.Equal((2, 2), (l.manager.Level, PlayerPrefs.GetInt("GameLevel")));
        Assert.Equal(new[] { 1, 15 }, Application.levelsLoaded);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void MoneyEarnedInALevelIsSavedWhenTheAppQuits()
    {
        Level l = Level.Start(m => { m.Chapter01 = true; m.Level = 1; });
        EngineLoop.Run(0.5f);
        int before = l.manager.Money;
        // A kill score of 100 raises the money by 100, which the quit then saves.
        l.manager.singleKillScore(100);
        l.manager.OnApplicationQuit();             // no frame runs after the quit
        Assert.Equal(before + 100, PlayerPrefs.GetInt("Player Money"));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class LevelDressingTests : WeaponTest
{
    /// <summary>A level's dressing script, each of its empty transform fields (covers, spawn points) a point of its own; set runs before it wakes.</summary>
    static T Dressing<T>(Action<T> set) where T : MonoBehaviour
    {
        return Level.Make<T>(typeof(T).Name, null, d =>
        {
            // Each Transform field still null gets a new root object named after the field.
            // StreetSet's trash points filled this way are then collected into SpawnPoints by set.
            foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Transform) && f.GetValue(d) == null))
                f.SetValue(d, new GameObject(f.Name).transform);
            set(d);
        });
    }

    /// <summary>The night dressing, its fog layer on the main camera (off until the dressing turns it on).</summary>
    NightColorSet Night(bool streetNight)
    {
        // Single() requires exactly one Music object, the one Level.Start makes.
        return Level.Make<NightColorSet>("NightColorSet", null, n =>
        {
            (n.SpriteWeapons, n.Music, n.StreetNight) = (l.sprites, Find<Music>().Single(), streetNight);
            n.FogScript = Camera.main.gameObject.AddComponent<FogLayer>();
            (n.FogScript.enabled, n.FogScript.maincam, n.FogScript.CorridorNight) = (false, Camera.main, true);
        });
    }

    /// <summary>A pool of trash throwers (enemies not kept under the pool).</summary>
    static CentralController Throwers() { return EnemyScene.Pool("Trash", c => EnemyScene.Template("Trash", 11), null, false); }

    /// <summary>
    /// Matches instances named with Unity's "(Clone)" suffix, such as "Trash(Clone)" for "Trash".
    /// </summary>
    static GameObject[] OnScreen(string name) { return Find<GameObject>().Where(g => g.name == name + "(Clone)").ToArray(); }

    [Fact]
    public void TheNightDressingTintsTheWeaponSpritesAndPlaysTheNightMusic_ZombieSurvivalAddsTheCorridorFog_AChapterLevelStaysClear()
    {
        SpritePrefab<WeaponAnimator>("WPrefabs/01 GunDE");
        // Zombie survival on map 1, with the pistol at weapon index 1 chosen as weapon1.
        l = Level.Start(m => { (m.SurvivalMode, m.ZombieMode, m.MapSelection) = (true, true, 1); PlayerPrefs.SetInt("weapon1", 1); }, a => a.Weapon<PistolGun>(1));
        NightColorSet night = Night(true);
        EngineLoop.Run(2.5f);
        // After 2.5 s the weapon's idle sprite is tinted 0.7 grey, and the night music plays at
        // full volume.
        Assert.Equal(new Color(0.7f, 0.7f, 0.7f), Animator<WeaponAnimator>(1).SpriteIdle.color);
        Assert.Equal(("Music/MusicNight", 1f), (night.Music.audio.clip.name, night.Music.audio.volume));
        Assert.True(manager.StreetNight && night.FogScript.enabled);
        // The corridor fog sets density 0.06, a 0.2 grey colour and a 70-unit far clip.
        Assert.Equal((0.06f, 70f, new Color(0.2f, 0.2f, 0.2f)), (RenderSettings.fogDensity, Camera.main.farClipPlane, RenderSettings.fogColor));

        l = Level.Start(m => { (m.Chapter01, m.Level) = (true, 1); PlayerPrefs.SetInt("weapon1", 1); }, a => a.Weapon<PistolGun>(1));
        night = Night(false);
        EngineLoop.Run(0.5f);
        // A chapter level still gets the tint, but no street night and no fog, and the far clip
        // stays at 1000.
        Assert.Equal(new Color(0.7f, 0.7f, 0.7f), Animator<WeaponAnimator>(1).SpriteIdle.color);
        Assert.Equal((false, false, 1000f), (manager.StreetNight, night.FogScript.enabled, Camera.main.farClipPlane));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheNightStreetPicksTheLevelsEnemies_ItsCoversAndSpawnPointsFollowThePlayer_TheTrashCountSendsOneThrowerAtATime()
    {
        l = Level.Start(m => (m.Chapter01, m.Level) = (true, 25));
        StreetSet street = Dressing<StreetSet>(s =>
        {
            (s.Target, s.CentralControl) = (l.control.transform, Throwers());
            // The three trash points were filled by Dressing just before set ran.
            s.SpawnPoints = new[] { s.TrashSpawnPoint01, s.TrashSpawnPoint02, s.TrashSpawnPoint03 };
        });
        Night(true);
        EngineLoop.Run(0.5f);
        Assert.True(manager.Street && manager.StreetNight);
        // At level 25 on the night street, Numbers01 holds 2, 4, 6, 7, 7.
        Assert.Equal(new object[] { 2, 4, 6, 7, 7 }, Enumerable.Range(0, l.spawner.Numbers01.length).Select(i => l.spawner.Numbers01[i]));
        Assert.Equal((new Vector3(-8, -0.4f, 8), new Vector3(-34, 0, 67)), (street.Cover05.localPosition, street.SpawnPoint00.localPosition));

        // The player is moved to z 90 and then to x -40; after 5 s each, the covers and spawn
        // points sit at the asserted places.
        l.control.transform.position = new Vector3(0, 0, 90);
        EngineLoop.Run(5f);
        Assert.Equal((new Vector3(-23, -0.4f, 32), new Vector3(-40, 0, -15)), (street.Cover05.localPosition, street.SpawnPoint00.localPosition));
        l.control.transform.position = new Vector3(-40, 0, 90);
        EngineLoop.Run(5f);
        Assert.Equal((new Vector3(-43, -0.4f, 56), new Vector3(66, 0, -6)), (street.Cover01last.localPosition, street.SpawnPoint03.localPosition));

        int onScreen = manager.EnemysOnScreen;
        // A trash count of 0 lets LevelCompleted send a thrower to one of the three points. That
        // marks the thrower alive, adds one enemy on screen and resets TrashCount to CountToTrash.
        manager.TrashCount = 0;
        manager.StartCoroutine(manager.LevelCompleted());
        GameObject thrower = OnScreen("Trash").Single();
        Assert.Contains(thrower.transform.position, street.SpawnPoints.Select(p => p.position));
        Assert.Equal((true, onScreen + 1, manager.CountToTrash), (manager.TrashShoterLive, manager.EnemysOnScreen, manager.TrashCount));
        // A second trigger while the thrower is alive sends no second one.
        manager.TrashCount = 0;
        manager.StartCoroutine(manager.LevelCompleted());
        Assert.Single(OnScreen("Trash"));
        Assert.Equal(onScreen + 1, manager.EnemysOnScreen);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheCorridorMovesTheSpawnRangeAndCoversWithThePlayer_NewEnemiesComeOnlyFromThatRange_ItsTrashThrowerFromItsOwnPoint()
    {
        l = Level.Start(m => (m.Chapter01, m.Level) = (true, 25));
        // 14 points 5 units apart along x at z 40, from point 0 at (-30, 0, 40) to point 13 at
        // (35, 0, 40).
        Transform[] points = Enumerable.Range(0, 14).Select(i => EnemyScene.Point("SpawnPoint" + i, new Vector3(5 * i - 30, 0, 40))).ToArray();
        l.spawner.SpawnPoints = points;
        LobbySet corridor = Dressing<LobbySet>(s =>
        {
            (s.Target, s.Corridor, s.MainController) = (l.control.transform, true, Throwers());
            // Four trash points at x -9 and z 0, 20, 40 and 60.
            s.SpawnPoints = Enumerable.Range(0, 4).Select(i => EnemyScene.Point("TrashPoint" + i, new Vector3(-9, 1, 20 * i))).ToArray();
        });
        // At z 100 the spawn range is 1 to 5 and the trash range 0 to 2. New enemies then appear
        // only on points 1 through 4.
        l.control.transform.position = new Vector3(0, 0, 100);
        EngineLoop.Run(2.5f);
        Assert.Equal((true, true, 1, 5, 0, 2), (manager.Lobby, manager.Corridor, l.spawner.SpawnPointStart, l.spawner.SpawnPointEnd, corridor.TrashSpawnPointStart, corridor.TrashSpawnPointEnd));
        Assert.Equal(new Vector3(21, -0.4f, 80), corridor.Cover01.localPosition);
        EnemyController[] before = Find<EnemyController>();
        EngineLoop.Run(4f);
        Vector3[] spawned = Find<EnemyController>().Except(before).Select(e => e.transform.position).ToArray();
        Assert.NotEmpty(spawned);
        Assert.All(spawned, p => Assert.Contains(p, points.Skip(1).Take(4).Select(t => t.position)));

        // Back at the origin the ranges become 0 to 4 and 0 to 1, and the next thrower comes from
        // trash point 0.
        l.control.transform.position = Vector3.zero;
        EngineLoop.Run(5f);
        Assert.Equal((0, 4, 0, 1), (l.spawner.SpawnPointStart, l.spawner.SpawnPointEnd, corridor.TrashSpawnPointStart, corridor.TrashSpawnPointEnd));
        Assert.Equal(new Vector3(8, -0.4f, 33), corridor.Cover01.localPosition);
        manager.TrashCount = 0;
        manager.StartCoroutine(manager.LevelCompleted());
        Assert.Equal(corridor.SpawnPoints[0].position, OnScreen("Trash").Single().transform.position);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class PausePagesTests : SceneTest
{
    /// <summary>The level's pause button (on the HUD under the main camera) and its pause menu, as in PauseTests.</summary>
    static (GameObject hud, GameObject pause) PauseMenu()
    {
        GameObject hudMenu = new GameObject("MainMenu"), pauseMenu = new GameObject("PauseMenu");
        hudMenu.transform.parent = Camera.main.transform;
        Level.Button<PauseMenuController>(Camera.main, 440, 290, p => { p.PauseMenu = pauseMenu; p.MainMenu = hudMenu; }, hudMenu.transform);
        return (hudMenu, pauseMenu);
    }

    /// <summary>The menus' fade, which the store and survival pause buttons use.</summary>
    static FadeController MenuFade() { return Level.Make<FadeController>("MenuFade", null, f => f.FadeSprite = Level.Sprite("MenuFadeSprite")); }

    [Fact]
    public void HelpPagesThroughTwoScreensThenBackToThePause_TheMediaButtonClicks_StoreResumeClosesThePause_StoreQuitFadesToScene8_AMissOpensNoHelp()
    {
        Level l = Level.Start(m => { m.Chapter01 = true; m.Level = 1; });
        var (hudMenu, pauseMenu) = PauseMenu();
        GameObject help = new GameObject("HelpMenu");
        Camera cam = Camera.main;
        FadeController fade = MenuFade();
        // The help button sits on the main camera at (100, 160) under the pause menu, and the
        // pages button sits under the help root.
        Level.Button<OpenHelpButton>(cam, 100, 160, b => { b.ButtonSprite = Level.Sprite("H"); (b.HelpMenu, b.MainMenu) = (help, pauseMenu); }, pauseMenu.transform);
        PauseMediaPlayer media = Level.Button<PauseMediaPlayer>(l.hud, 240, 160, b => { b.ButtonSprite = Level.Sprite("M"); (b.TouchCamera, b.ButtonSound, b.PauseMenu) = (l.hud, new AudioClip(), true); }, pauseMenu.transform);
        Level.Button<PauseResumeButtonStore>(cam, 380, 160, b => { b.ButtonSprite = Level.Sprite("RS"); (b.MainMenu, b.PauseMenu) = (hudMenu, pauseMenu); }, pauseMenu.transform);
        Level.Button<PauseQuitButtonStore>(cam, 380, 60, b => { b.ButtonSprite = Level.Sprite("QS"); b.FadeSprite = fade; }, pauseMenu.transform);
        HelpMenuController pages = Level.Button<HelpMenuController>(cam, 240, 60, b => (b.HelpSprite, b.HelpSprite02, b.HelpMenu, b.PauseMenu) = (Level.Sprite("Help1"), Level.Sprite("Help2"), help, pauseMenu), help.transform);
        // The help root starts inactive along with its children.
        help.SetActiveRecursively(false);
        // 2.5 s passes the start-of-level window in which pause taps are ignored.
        EngineLoop.Run(2.5f);

        Level.Tap(440, 290);
        // A tap 60 pixels above the help button opens nothing.
        Level.Tap(100, 220);
        EngineLoop.Run(0.6f);
        Assert.Equal((true, false), (pauseMenu.active, help.active));
        Level.Tap(100, 160);
        EngineLoop.Run(0.6f);
        Assert.Equal((false, true), (pauseMenu.active, help.active));
        // Three taps on the pages button: page 1 starts, page 2 replaces it, and the third returns
        // to the pause menu with PressIndex 0.
        Level.Tap(240, 60);
        Assert.Equal((1, 1, true), (pages.PressIndex, pages.HelpSprite.playingAnim, pages.HelpSprite.renderer.enabled));
        Level.Tap(240, 60);
        Assert.Equal((false, true, 0), (pages.HelpSprite.renderer.enabled, pages.HelpSprite02.renderer.enabled, pages.HelpSprite02.playingAnim));
        Level.Tap(240, 60);
        Assert.Equal((true, false, 0, true), (pauseMenu.active, help.active, pages.PressIndex, pages.HelpSprite.renderer.enabled));

        // The media button turns its PauseMenu flag off and plays ButtonSound once.
        Level.Tap(240, 160);
        Assert.False(media.PauseMenu);
        Assert.Single(Object.FindObjectsOfType(typeof(AudioSource)), a => a.name == "One shot audio" && ((AudioSource)a).clip == media.ButtonSound);

        // Store resume closes the pause menu and shows the HUD root again.
        Level.Tap(380, 160);
        EngineLoop.Run(0.2f);
        Assert.Equal((false, true), (pauseMenu.active, hudMenu.active));
        Level.Tap(440, 290);
        // Store quit fades first. At 0.5 s the fade shows and scene 8 is not yet asked for; 1 s
        // later it is.
        Level.Tap(380, 60);
        EngineLoop.Run(0.5f);
        Assert.True(fade.FadeSprite.renderer.enabled && fade.FadeSprite.color.a > 0);
        Assert.DoesNotContain(8, Application.levelsLoaded);
        EngineLoop.Run(1f);
        Assert.Equal(8, Application.levelsLoaded.Last());
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void SurvivalQuitEndsTheRunAndPutsBackTheStartingWeaponsBeforeScene8_AChapterLevelsQuitKeepsTheChosenWeapons()
    {
        // The same quit is checked once in survival and once in a chapter level.
        foreach (bool survival in new[] { true, false })
        {
            // weapon2 5 is chosen in both runs.
            Level l = Level.Start(m => { (m.SurvivalMode, m.MapSelection, m.Chapter01, m.Level) = (survival, 1, !survival, 1); PlayerPrefs.SetInt("weapon2", 5); });
            var (hudMenu, pauseMenu) = PauseMenu();
            FadeController fade = MenuFade();
            Level.Button<PauseQuitButtonSurvival>(Camera.main, 380, 160, b => { b.ButtonSprite = Level.Sprite("QV"); b.FadeSprite = fade; }, pauseMenu.transform);
            EngineLoop.Run(2.5f);
            (l.manager.kills, l.manager.ShotsFired) = (12, 30);

            Level.Tap(440, 290);
            Level.Tap(380, 160);
            // Right after the quit tap the run's kills and shots are zeroed, while weapon2 is
            // still 5.
            Assert.Equal((0, 0, 5), (l.manager.kills, l.manager.ShotsFired, PlayerPrefs.GetInt("weapon2")));
            EngineLoop.Run(1.5f);
            Assert.Equal(8, Application.levelsLoaded.Last());
            // Survival puts back weapon1 7 and weapon2 1. The chapter level keeps the start's
            // weapon1 0 and the chosen 5.
            Assert.Equal(survival ? (7, 1) : (0, 5), (PlayerPrefs.GetInt("weapon1"), PlayerPrefs.GetInt("weapon2")));
            Assert.Empty(EngineLoop.exceptions);
        }
    }
}

public class SurvivalGameOverTests : SceneTest
{
    [Fact]
    public void SurvivalDeathSavesTheRunAndGoesToScene11_ItsRetryClearsTheShotsAndFadesToScene4_ATapBesideItDoesNothing()
    {
        Level l = Level.Start(m => { m.SurvivalMode = true; m.MapSelection = 1; });
        EngineLoop.Run(0.5f);
        (l.manager.kills, l.manager.ShotsFired, l.manager.ShotsHit) = (40, 50, 30);
        l.player.SendMessageUpwards("ApplyDamageToPlayer", 100, SendMessageOptions.DontRequireReceiver);
        EngineLoop.Run(10f);
        Assert.Equal((11, 40, 60), (Application.levelsLoaded.Last(), PlayerPrefs.GetInt("Kills"), PlayerPrefs.GetInt("Accuracy")));
        // The run's kills are cleared after saving, while ShotsFired keeps 50 until retry.
        Assert.Equal((0, 50), (l.manager.kills, l.manager.ShotsFired));

        // Scene 11: the survival results, with the retry button.
        Camera cam = Level.Make<Camera>("Main Camera", null, c => c.tag = "MainCamera");
        // Scene 11's own fade and retry button are built after the death.
        FadeController fade = Level.Make<FadeController>("Fade", null, f => f.FadeSprite = Level.Sprite("FadeSprite"));
        Level.Button<GameOverRetryButtonSurvival>(cam, 240, 100, b => { b.ButtonSprite = Level.Sprite("Retry"); b.FadeSprite = fade; });
        EngineLoop.Run(1f);
        // A tap 100 pixels above the retry button leaves the shots and the scene as they were.
        Level.Tap(240, 200);
        EngineLoop.Run(1.5f);
        Assert.Equal((11, 50), (Application.levelsLoaded.Last(), l.manager.ShotsFired));

        // Retry clears both shot counts at once, then fades and asks for scene 4.
        Level.Tap(240, 100);
        Assert.Equal((0, 0), (l.manager.ShotsFired, l.manager.ShotsHit));
        EngineLoop.Run(0.5f);
        Assert.True(fade.FadeSprite.renderer.enabled && fade.FadeSprite.color.a > 0);
        EngineLoop.Run(1f);
        Assert.Equal(4, Application.levelsLoaded.Last());
        Assert.Empty(EngineLoop.exceptions);
    }
}
