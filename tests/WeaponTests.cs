/*
 * Weapon behaviour in a played level is checked end to end here. WeaponTest builds the level
 * through Play, with three saved weapon choices and an arm callback that attaches the weapon
 * scripts. It also gives helpers for touches, sprite prefabs and enemies on layer 11. Each test
 * class plays a level, advances EngineLoop time, sends taps, holds or single touch phases, and
 * then asserts on enemy hit points, the manager's shot, hit and kill counters, clip state and the
 * HUD sprite animators. Each test ends by asserting that EngineLoop recorded no exceptions.
 * Because SceneTest's constructor resets the engine and deletes all preferences, and xUnit builds
 * a new instance per test, every test starts clean.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Weapons in a level (the Level scene of PlayerTests): the saved choices, the weapon scripts under
/// PlayerWeapons, enemies on the enemy layer, and the HUD's fire, switch, perk and scope buttons.
/// </summary>
public abstract class WeaponTest : SceneTest
{
    /// <summary>
    /// The level built by the latest Play call. A test that calls Play again replaces it, and every
    /// helper below then reads the new level.
    /// </summary>
    protected Level l;
    /// <summary>
    /// The shot, hit and kill counters and the money are all read through this. Since it follows l,
    /// a second Play in one test resets what these assertions see.
    /// </summary>
    protected GameManager manager => l.manager;

    /// <summary>Chapter one, level one, with the saved weapon choices (-1: none); arm puts the weapons in.</summary>
    protected void Play(int weapon1, int weapon2, int perk, Action<Level> arm)
    {
        // The first callback gets the manager, marks chapter one, level one, and saves the
        // choices. Preferences saved earlier in the same test, such as the UpgradeStage keys, stay
        // in place, because only the constructor deletes them.
        l = Level.Start(m =>
        {
            (m.Chapter01, m.Level) = (true, 1);
            PlayerPrefs.SetInt("weapon1", weapon1);
            PlayerPrefs.SetInt("weapon2", weapon2);
            // The perk is saved under the third weapon key. A value of -1 leaves that slot empty,
            // and the select test shows that a perk press then does nothing.
            PlayerPrefs.SetInt("weapon3", perk);
        }, arm);
    }

    /// <summary>
    /// Used with Level.FireAt, SwitchAt, PerkAt and ScopeAt, or with a point away from every button
    /// to check that the tap fires nothing.
    /// </summary>
    protected static void Tap(Vector2 at) { Level.Tap(at.x, at.y); }

    /// <summary>A fire touch held on the fire button for the given seconds, then lifted.</summary>
    protected static void Hold(float seconds) { Level.Drag(Level.FireAt.x, Level.FireAt.y, 0, 0, seconds); }

    /// <summary>The weapon holders that are showing.</summary>
    protected int[] Shown() { return Enumerable.Range(0, 32).Where(i => l.sprites.transform.GetChild(i).gameObject.active).ToArray(); }

    /// <summary>The animator of the sprite copy a holder loaded.</summary>
    protected T Animator<T>(int index) where T : MonoBehaviour
    {
        // The sprite root's first 32 children are the holders, indexed by weapon number. A holder
        // that has not loaded its sprite has no child, so this returns null instead of throwing.
        Transform holder = l.sprites.transform.GetChild(index);
        return holder.childCount == 0 ? null : holder.GetChild(0).GetComponent<T>();
    }

    /// <summary>
    /// The weapon's sprite prefab (art is not here) given its animator and one sprite per PackedSprite
    /// field, as the project's prefab holds them; the holder of its index loads a copy.
    /// </summary>
    protected static void SpritePrefab<T>(string path) where T : MonoBehaviour
    {
        GameObject prefab = (GameObject)Resources.Load(path, typeof(GameObject));
        // If the prefab already carries the animator, its sprite children and fields were set by
        // an earlier call, so setup stops here and nothing is attached twice.
        if (prefab.GetComponent<T>() != null) return;
        T animator = prefab.AddComponent<T>();
        // Reflection over the animator's public fields finds each PackedSprite slot. Each slot
        // gets the prefab at a sub-path named after the field; for example, a SpriteIdle field on
        // the pistol would load "WPrefabs/01 GunDE/SpriteIdle".
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(PackedSprite)))
        {
            GameObject sprite = (GameObject)Resources.Load(path + "/" + f.Name, typeof(GameObject));
            // Parenting puts each sprite inside the prefab's hierarchy. Unity's Instantiate then
            // points a copy's animator fields at the copy's own children rather than at the
            // prefab's.
            sprite.transform.parent = prefab.transform;
            f.SetValue(animator, sprite.AddComponent<PackedSprite>());
        }
    }

    /// <summary>A prefab of the project's (art is not here), with the given components.</summary>
    protected static GameObject Prefab(string path, params Type[] components)
    {
        GameObject prefab = (GameObject)Resources.Load(path, typeof(GameObject));
        // Only missing components are added, so repeated calls with the same path and types leave
        // exactly one of each.
        foreach (Type t in components) if (prefab.GetComponent(t) == null) prefab.AddComponent(t);
        return prefab;
    }

    /// <summary>An enemy standing at the point, its body collider (2.2 high) on the enemy layer (11).</summary>
    protected EnemyController Enemy(Vector3 at)
    {
        // The object is created inactive so that nothing added below wakes early. Unity holds back
        // Awake and OnEnable of components on an inactive object until it is activated.
        GameObject g = new GameObject("Enemy") { layer = 11, tag = "Enemy", active = false };
        // The 2.2-high box is centred on the object, so lifting the centre by 1.1 puts its bottom
        // on the given point. For an enemy at (0,0,10) the body spans y 0 to 2.2, and the tests
        // that move the player's control to y 0.9 then score head damage.
        g.transform.position = at + new Vector3(0, 1.1f, 0);
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(1, 2.2f, 1);
        g.AddComponent<Animation>();
        EnemyController enemy = g.AddComponent<EnemyController>();
        // Each part is an empty child carrying only a MeshRenderer, which is enough for the
        // puppet, shadow and sprite fields. The crossbow test reads PompaSpriteBody's renderer
        // after a bolt hits.
        GameObject Part(string name) { GameObject p = new GameObject(name); p.transform.parent = g.transform; p.AddComponent<MeshRenderer>(); return p; }
        (enemy.PuppetM, enemy.PuppetShadow, enemy.PompaSprite, enemy.PompaSpriteBody) = (Part("Puppet"), Part("Shadow"), Part("Pompa"), Part("PompaBody"));
        enemy.Explosion = Part("Explosion").AddComponent<PackedSprite>();
        enemy.HeadExplosionSprite = Part("HeadExplosion").AddComponent<PackedSprite>();
        enemy.HitSounds = new[] { new AudioClip() };
        // The controller gets the same box that was sized above, so its hit checks and the physics
        // ray tests agree on the body's extent.
        enemy.boxCollider = box;
        enemy.target = l.player;
        // The money, ammo and pickup spawners and the pool all share the level's impacts
        // controller. The pickup test replaces AmmoSpawner afterwards with a real ammo pool.
        enemy.MoneySpawner = enemy.AmmoSpawner = enemy.PickUpSpawner = enemy.Pool = l.impacts;
        // Activation happens last, so the controller's Awake and Start already see the collider,
        // target and spawners.
        g.active = true;
        return enemy;
    }

    /// <summary>
    /// Counts live scene objects of a type. Tests use it for placed sentries, thrown cakes, rockets
    /// and grenades still flying, and pickups on the ground.
    /// </summary>
    protected static T[] Find<T>() { return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
}

public class WeaponSelectTests : WeaponTest
{
    /// <summary>
    /// The mop (7) is first and in hand; the pistol (1) is second. The test follows both sprite
    /// copies through start, fire, switch and a perk press with no perk saved.
    /// </summary>
    [Fact]
    public void TheEquippedWeaponsLoadTheirSprites_TheOneInHandShowsAndAnimates_TheSwitchButtonSwaps_APerkPressWithNoPerkKeepsTheWeapon()
    {
        // The prefabs get their animators before Play, so they already carry them when the holders
        // load copies.
        SpritePrefab<WeaponAnimatorSingleFire>("WPrefabs/07 MOP");
        SpritePrefab<WeaponAnimator>("WPrefabs/01 GunDE");
        PistolGun pistol = null;
        // The pistol reference is kept from the arm callback, so later asserts can check its
        // activation and read its Recoil.
        Play(7, 1, -1, a => { a.Weapon<WeaponController>(7, g => g.Mop = true); pistol = a.Weapon<PistolGun>(1); });
        // With night on, loaded sprites are tinted; the 0.7 gray checked on the pistol's idle
        // sprite below is the result.
        l.sprites.Night = true;
        EngineLoop.Run(0.1f);

        var mop = Animator<WeaponAnimatorSingleFire>(7);
        var gun = Animator<WeaponAnimator>(1);
        // Only the holders of the two equipped weapons, 1 and 7, load a copy; the other 30 stay
        // empty.
        Assert.Equal(new[] { 1, 7 }, Enumerable.Range(0, 32).Where(i => l.sprites.transform.GetChild(i).childCount == 1));
        // Of the two loaded holders, only the held mop's is active.
        Assert.Equal(new[] { 7 }, Shown());
        // Just after start the mop plays its switch sprite reversed. After 0.3 s more it has moved
        // to idle, with the switch sprite hidden.
        Assert.True(mop.SpriteSwitch.gameObject.active && mop.SpriteSwitch.reversed);
        Assert.Equal(new Color(0.7f, 0.7f, 0.7f), gun.SpriteIdle.color);
        EngineLoop.Run(0.3f);
        Assert.True(mop.IdleAnim && mop.SpriteIdle.gameObject.active && !mop.SpriteSwitch.gameObject.active);

        Tap(Level.FireAt);
        Assert.True(mop.FireAnim && mop.SpriteFire.animating);

        // After the switch and 0.5 s, the second weapon is held and only its holder shows. Its
        // sprite is either still switching in or already reloading; 1.2 s more brings it to idle.
        Tap(Level.SwitchAt);
        EngineLoop.Run(0.5f);
        Assert.True(l.weapons.HoldingWeapon2 && pistol.gameObject.active);
        Assert.Equal(new[] { 1 }, Shown());
        Assert.True(gun.SpriteSwitch.gameObject.active || gun.ReloadAnim);
        EngineLoop.Run(1.2f);
        Assert.True(gun.IdleAnim && gun.SpriteIdle.gameObject.active);

        Tap(Level.FireAt);
        Assert.True(gun.FireAnim && gun.SpriteFire.animating);
        // The shot pushes the camera back on z by exactly the pistol's Recoil (to 3 decimals).
        // After 0.2 s it has returned to 0.
        Assert.Equal(-pistol.Recoil, Camera.main.transform.localPosition.z, 3);
        EngineLoop.Run(0.2f);
        Assert.Equal(0f, Camera.main.transform.localPosition.z, 3);

        // With the perk slot saved as -1, the perk button neither takes the third slot nor hides
        // the pistol.
        Tap(Level.PerkAt);
        EngineLoop.Run(1f);
        Assert.False(l.weapons.HoldingWeapon3);
        Assert.Equal(new[] { 1 }, Shown());
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class HitscanTests : WeaponTest
{
    /// <summary>
    /// The clip is cut to 2, so the second shot empties it, and the third tap lands during the
    /// reload.
    /// </summary>
    [Fact]
    public void ThePistolHitsBodyThenHead_CountsShotsAndHits_ReloadsTheEmptyClip_ATouchDuringTheReloadFiresNothing()
    {
        SpritePrefab<WeaponAnimator>("WPrefabs/01 GunDE");
        PistolGun pistol = null;
        // The enemy stands 10 ahead, in line with the player's aim along z.
        Play(1, -1, -1, a => pistol = a.Weapon<PistolGun>(1, g => g.bulletsPerClip = 2));
        EnemyController enemy = Enemy(new Vector3(0, 0, 10));
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(0.2f);
        // One body hit takes 35, from 100 to 65, and leaves the head at 25. The shot counts as
        // fired and hit, and the text shows the one bullet left.
        Assert.Equal((65f, 25f), (enemy.hitPoints, enemy.HeadhitPoints));
        Assert.Equal((1, 1, "1"), (manager.ShotsFired, manager.ShotsHit, pistol.BulletsText.text));
        Assert.Equal(15f / 16f, pistol.BulletsBar.transform.localScale.y, 3);

        // Raising the control to y 0.9 aims at the head. The next shot takes another 35 off the
        // head points, from 25 to -10, while the body stays at 65.
        l.control.transform.position = new Vector3(0, 0.9f, 0);
        EngineLoop.Run(0.6f);
        Tap(Level.FireAt);
        EngineLoop.Run(0.2f);
        Assert.Equal((65f, -10f), (enemy.hitPoints, enemy.HeadhitPoints));
        Assert.Equal((2, 2), (manager.ShotsFired, manager.ShotsHit));
        // The second shot emptied the 2-round clip, so the reload starts and its animation plays.
        Assert.True(pistol.Reloading);
        Assert.True(Animator<WeaponAnimator>(1).ReloadAnim);

        Tap(Level.FireAt);
        EngineLoop.Run(0.2f);
        // A tap during the reload fires nothing: the shot count stays 2 and the clip stays at 0.
        Assert.Equal((2, 0), (manager.ShotsFired, pistol.bulletsLeft));

        EngineLoop.Run(2.1f);
        // After 2.1 s the clip holds 2 again and the clips count shows 7. The text matches the
        // refilled clip.
        Assert.Equal((2, 7, "2"), (pistol.bulletsLeft, pistol.Getclips(), pistol.BulletsText.text));
        // From three units to the side the shot misses. Hits stay at 2, and the kill counted as a
        // head kill stays at one.
        l.control.transform.position = new Vector3(3, 0, 0);
        Tap(Level.FireAt);
        EngineLoop.Run(0.2f);
        Assert.Equal((3, 2, 1), (manager.ShotsFired, manager.ShotsHit, manager.HeadKills));
        Assert.Empty(EngineLoop.exceptions);
    }

    /// <summary>
    /// The machine gun (0) is first and the Vulcan (5) second, with their MachineGun and MiniGun
    /// flags set.
    /// </summary>
    [Fact]
    public void TheMachinegunFiresEachFireRateWhileHeldAndStopsOnRelease_TheVulcanFiresHeldAndRefillsAfterRelease_ATouchBesideTheButtonFiresNothing()
    {
        machinegun mg = null;
        Vulcangun vulcan = null;
        Play(0, 5, -1, a => { mg = a.Weapon<machinegun>(0, g => g.MachineGun = true); vulcan = a.Weapon<Vulcangun>(5, g => g.MiniGun = true); });
        EnemyController enemy = Enemy(new Vector3(0, 0, 10));
        EngineLoop.Run(1f);

        // This point is off the fire button, so 0.5 s later nothing has fired.
        Tap(new Vector2(250, 60));
        EngineLoop.Run(0.5f);
        Assert.Equal(0, manager.ShotsFired);
        Hold(1f);
        EngineLoop.Run(0.2f);
        // Holding for 1 s gives four shots, all hits, each taking 15: 100 - 4 × 15 = 40. The text
        // falls to 26, and the bar shows 896 of 900, which is 900 - 4.
        Assert.Equal((4, 4, 40f, "26"), (manager.ShotsFired, manager.ShotsHit, enemy.hitPoints, mg.BulletsText.text));
        Assert.Equal(896f / 900f, mg.BulletsBar.transform.localScale.y, 4);
        EngineLoop.Run(1f);
        // After the release, a further second adds no shots.
        Assert.Equal(4, manager.ShotsFired);

        Tap(Level.SwitchAt);
        EngineLoop.Run(0.5f);
        Hold(1.1f);
        EngineLoop.Run(0.2f);
        // Holding the Vulcan for 1.1 s adds three shots, 4 + 3 = 7. Its clip falls from 30 to 27,
        // and the enemy, at 40 beforehand, is killed.
        Assert.Equal((7, 27f, 1), (manager.ShotsFired, vulcan.bulletsLeft, manager.kills));
        EngineLoop.Run(2.5f);
        // After 2.5 s released, the Vulcan's clip is back to 30 without a reload tap.
        Assert.Equal(30f, vulcan.bulletsLeft);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void HeldFireAtAQuickStageFiresNoMoreShotsThanTheClipHolds()
    {
        // Sets the weapon's upgrade stage to 3 before Play, cuts its clip to one round, holds fire
        // for 0.3 s, and expects exactly one shot.
        void Held<T>(int index, string stage, Action<T> set, Action<T> loaded = null) where T : MonoBehaviour
        {
            PlayerPrefs.SetInt(stage, 3);
            T weapon = null;
            // Weapon infers T from set, so each call arms its own weapon type at its own index.
            Play(index, -1, -1, a => weapon = a.Weapon(index, set));
            EngineLoop.Run(1f);
            // Runs after the level has started, so a value set here is not overwritten by the
            // weapon's own start.
            loaded?.Invoke(weapon);
            Hold(0.3f);
            EngineLoop.Run(0.2f);
            Assert.Equal(1, manager.ShotsFired);
        }
        // The Uzi (21) and the Vulcan (5) go through the same held check as the machine gun.
        Held<machinegun>(0, "UpgradeStage0", g => (g.MachineGun, g.bulletsPerClip, g.clips) = (true, 1, 2));
        Held<WeaponController6>(21, "UpgradeStage21", g => (g.MachineGun, g.bulletsPerClip, g.clips) = (true, 1, 2));
        Held<Vulcangun>(5, "UpgradeStage5", g => (g.MiniGun, g.bulletsPerClip, g.clips) = (true, 1, 2));
        // The flame thrower's stage sets its clip at its start, so the one bullet is left in it after.
        Held<FlameThrower>(18, "UpgradeStage18", g =>
        {
            (g.UsesUpgrades, g.bulletsPerClip, g.clips) = (true, 1, 2);
            // The flame thrower needs a flame emitter under itself before it starts.
            g.Flame = Level.Make<ParticleEmitter>("Flames", g.transform).gameObject.AddComponent<FlameThrowerParticle>();
        }, g => g.bulletsLeft = 1);
        Assert.Empty(EngineLoop.exceptions);
    }

    /// <summary>
    /// The sniper (22) is first and the hitscan gun (2) second. Two enemies stand in one line, 10
    /// and 20 ahead.
    /// </summary>
    [Fact]
    public void TheSniperShotPiercesEveryEnemyInLine_TheScopeButtonZoomsAndSlowsTheLook_TheHitscanGunHitsTheFirstThingInLine_NoScopeForAnotherGun()
    {
        SpritePrefab<ScopedWeaponAnimator>("WPrefabs/22 SniperRifle");
        SniperRifle sniper = null;
        Play(22, 2, -1, a => { sniper = a.Weapon<SniperRifle>(22); a.Weapon<HitscanGun>(2); });
        EnemyController near = Enemy(new Vector3(0, 0, 10)), far = Enemy(new Vector3(0, 0, 20));
        MouseLookiPhone look = l.control.GetComponent<MouseLookiPhone>();
        EngineLoop.Run(1f);

        Tap(Level.ScopeAt);
        EngineLoop.Run(0.6f);
        // Scoping in sets the field of view to 20, slows the look to 0.3 and shows the scope-aim
        // sprite. Scoping out restores 50 and 1.
        Assert.Equal((20f, 0.3f, true), (Camera.main.fieldOfView, look.zoom, Animator<ScopedWeaponAnimator>(22).SpriteScopeAim.gameObject.active));
        Tap(Level.FireAt);
        EngineLoop.Run(0.2f);
        // One shot takes 150 from both enemies in line, 100 to -50 each. That is one shot fired,
        // two hits and 9 rounds left.
        Assert.Equal((-50f, -50f), (near.hitPoints, far.hitPoints));
        Assert.Equal((1, 2, 9), (manager.ShotsFired, manager.ShotsHit, sniper.bulletsLeft));
        // Firing keeps the scope view at 20 and plays no fire animation.
        Assert.Equal((20f, false), (Camera.main.fieldOfView, Animator<ScopedWeaponAnimator>(22).FireAnim));
        Tap(Level.ScopeAt);
        EngineLoop.Run(0.6f);
        Assert.Equal((50f, 1f), (Camera.main.fieldOfView, look.zoom));

        Tap(Level.SwitchAt);
        EngineLoop.Run(3f);
        Tap(Level.ScopeAt);
        EngineLoop.Run(0.6f);
        // With the hitscan gun in hand, the scope button changes neither the field of view nor the
        // look speed.
        Assert.Equal((50f, 1f), (Camera.main.fieldOfView, look.zoom));
        EnemyController covered = Enemy(new Vector3(0, 0, 8)), open = Enemy(new Vector3(-3, 0, 8));
        // A layer-12 box at z 4 stands between the player and the enemy at z 8. That enemy's head
        // stays at 25, so the shot stops at the wall.
        Level.Make<BoxCollider>("Wall", null, b => (b.gameObject.layer, b.transform.position) = (12, new Vector3(0, 1, 4)));
        Tap(Level.FireAt);
        EngineLoop.Run(0.5f);
        l.control.transform.position = new Vector3(-3, 0, 0);
        Tap(Level.FireAt);
        EngineLoop.Run(0.5f);
        // From x -3 the line is open: that enemy's head falls by 5 (25 to 20) and its body stays
        // at 100.
        Assert.Equal((25f, 20f, 100f), (covered.HeadhitPoints, open.HeadhitPoints, open.hitPoints));
        Assert.Empty(EngineLoop.exceptions);
    }
    [Fact]
    public void TheHitscanGunStopsWhenItsClipIsEmptyAndReloadsFromItsClips()
    {
        HitscanGun gun = null;
        // The clip holds 2, there are 2 clips, and the reload takes 1 s.
        Play(2, -1, -1, a => gun = a.Weapon<HitscanGun>(2, g => (g.bulletsPerClip, g.clips, g.reloadTime) = (2, 2, 1f)));
        EnemyController enemy = Enemy(new Vector3(0, 0, 8));
        EngineLoop.Run(1f);

        // Taps come at 0, 0.5 and 1 s. The first two empty the clip, and the third lands inside
        // the 1 s reload.
        for (int i = 0; i < 3; i++)
        {
            Tap(Level.FireAt);
            EngineLoop.Run(0.5f);
        }
        EngineLoop.Run(1f);
        // Two head hits of 5 give 25 - 10 = 15. The reload refilled the clip to 2 and used one
        // clip, leaving 1.
        Assert.Equal((15f, 2, 1), (enemy.HeadhitPoints, gun.bulletsLeft, gun.clips));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class MeleeTests : WeaponTest
{
    [Fact]
    public void TheMopHitsTheEnemyInFrontNotBehind_ASecondSwingTooSoonDoesNothing_TheSprayHitsAfterTheSwitch()
    {
        Play(7, 26, -1, a => { a.Weapon<WeaponController>(7, g => g.Mop = true); a.Weapon<WeaponController2>(26, g => g.Spray = true); });
        EnemyController front = Enemy(new Vector3(0, 0, 3)), behind = Enemy(new Vector3(0, 0, -3));
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(0.4f);
        // The swing takes 50 from the enemy in front, marks it as hit by melee, and leaves the
        // enemy behind at 100.
        Assert.Equal((50f, 100f), (front.hitPoints, behind.hitPoints));
        Assert.True(front.FromMelee);
        Assert.Equal((1, 1), (manager.ShotsFired, manager.ShotsHit));
        Tap(Level.FireAt);
        EngineLoop.Run(0.4f);
        // A second tap 0.4 s later is too soon: no shot is counted and the damage is unchanged.
        Assert.Equal((1, 50f), (manager.ShotsFired, front.hitPoints));

        Tap(Level.SwitchAt);
        EngineLoop.Run(0.7f);
        Tap(Level.FireAt);
        EngineLoop.Run(0.4f);
        // After the switch, the spray takes 10 from the front enemy (50 to 40) and again leaves
        // the one behind untouched.
        Assert.Equal((40f, 100f), (front.hitPoints, behind.hitPoints));
        Assert.Equal((2, 2), (manager.ShotsFired, manager.ShotsHit));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ASwingTappedAfterItsRateButBeforeTheClipsLastSwingLandsDoesNothing()
    {
        // Plays a level with only this weapon, taps fire twice gap seconds apart, and expects one
        // swing. The gap chosen per weapon falls after its fire rate but before the swing from its
        // one-round clip has landed.
        void Swing<T>(int index, float gap, Action<T> set, Action<T> loaded = null) where T : MonoBehaviour
        {
            T weapon = null;
            Play(index, -1, -1, a => weapon = a.Weapon(index, set));
            EnemyController front = Enemy(new Vector3(0, 0, 2)), next = Enemy(new Vector3(0.5f, 0, 2.5f));
            // 1000 hit points keep both targets alive through every swing, so no death ends the
            // check early.
            front.MaxHitpoints = front.hitPoints = next.MaxHitpoints = next.hitPoints = 1000;
            // A thin layer-13 box in front, between the player and both targets.
            Level.Make<BoxCollider>("Prop", null, b => (b.gameObject.layer, b.transform.position, b.size) = (13, new Vector3(0, 1.5f, 1.5f), new Vector3(1, 1, 0.2f)));
            EngineLoop.Run(1f);
            loaded?.Invoke(weapon);
            Tap(Level.FireAt);
            EngineLoop.Run(gap);
            Tap(Level.FireAt);
            EngineLoop.Run(1f);
            Assert.Equal(1, manager.ShotsFired);
        }
        // Stages are saved before any Play, and Play does not clear them, so the mop (7) and the
        // nose pincers (13) play at stage 3.
        PlayerPrefs.SetInt("UpgradeStage7", 3);
        PlayerPrefs.SetInt("UpgradeStage13", 3);
        Swing<WeaponController>(7, 0.25f, g => (g.Mop, g.bulletsPerClip, g.clips) = (true, 1, 2));
        // After start, the spray gets a 0.2 s fire rate and one round, which places its 0.25 s gap
        // past its rate.
        Swing<WeaponController2>(26, 0.25f, g => (g.Spray, g.bulletsPerClip, g.clips) = (true, 1, 2), g => (g.fireRate, g.bulletsLeft) = (0.2f, 1));
        Swing<GunController>(9, 0.15f, g => (g.Katana, g.bulletsPerClip, g.clips) = (true, 1, 2));
        Swing<Firearm>(13, 0.45f, g => (g.bulletsPerClip, g.clips) = (1, 2));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheLightSwordBlastsEveryEnemyAroundAndPlaysItsBlastSprite_APressBeforeItsRateDoesNothing()
    {
        SpritePrefab<WeaponAnimatorTripleFire>("WPrefabs/12 SwordLight");
        PackedSprite blast = null;
        Play(12, -1, -1, a => a.Weapon<FiringWeapon>(12, g => g.swordlight = (blast = Level.Sprite("SwordBlast")).gameObject.AddComponent<SpritesSwordchange>()));
        EnemyController front = Enemy(new Vector3(0, 0, 5)), behind = Enemy(new Vector3(0, 0, -5));
        // 3 s passes before the first press, so the sword is ready when fire is tapped.
        EngineLoop.Run(3f);

        Tap(Level.FireAt);
        Assert.True(Animator<WeaponAnimatorTripleFire>(12).FireAnim);
        EngineLoop.Run(0.4f);
        // 0.4 s after the tap, the blast sprite is showing and animating.
        Assert.True(blast.animating && !blast.hidden);
        // Enemies 5 ahead and 5 behind each lose 250 (100 to -150). That counts one shot and two
        // hits.
        Assert.Equal((-150f, -150f), (front.hitPoints, behind.hitPoints));
        Assert.Equal((1, 2), (manager.ShotsFired, manager.ShotsHit));
        EngineLoop.Run(0.3f);
        // By 0.7 s after the tap the blast sprite is hidden again. The next press, 0.5 s later,
        // adds no shot.
        Assert.True(blast.hidden);
        Tap(Level.FireAt);
        EngineLoop.Run(0.5f);
        Assert.Equal(1, manager.ShotsFired);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class ExplosiveTests : WeaponTest
{
    [Fact]
    public void TheGrenadeBlastKillsTheEnemyWhereItLands_NoGrenadeLeftThrowsNothing_TheLaserBallGrowsWithTheChargeAndFiresOnRelease()
    {
        SpritePrefab<WeaponAnimator>("WPrefabs/15 Grenade Frag");
        SpritePrefab<LaserWeapon>("WPrefabs/17 LaserGun");
        // Prefab adds a body, collider, audio and explosive script to the frag. The explosive uses
        // a separate explosion prefab.
        GameObject frag = Prefab("Test/Frag", typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource), typeof(WeaponExplosive));
        frag.GetComponent<WeaponExplosive>().Grenade = true;
        frag.GetComponent<WeaponExplosive>().explosion = Prefab("Test/Explosion");
        WeaponController3 grenade = null;
        Play(15, 17, -1, a =>
        {
            grenade = a.Weapon<WeaponController3>(15, g => (g.clips, g.bulletsPerClip, g.projectile) = (1, 1, frag.rigidbody));
            a.Weapon<Lasergun>(17, g => g.ChainSaw = true);
        });
        // A 100 × 100 layer-12 floor for the grenade to land on.
        Level.Make<BoxCollider>("Ground", null, b => (b.gameObject.layer, b.size) = (12, new Vector3(100, 0.2f, 100)));
        EnemyController enemy = Enemy(new Vector3(0, 0, 30));
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(3f);
        // 3 s after the throw, the enemy 30 ahead is dead. One shot, one hit, one kill are
        // counted, and the animator shows no ammo.
        Assert.True(enemy.hitPoints <= 0);
        Assert.Equal((1, 1, 1), (manager.ShotsFired, manager.ShotsHit, manager.kills));
        Assert.True(Animator<WeaponAnimator>(15).NoAmmo);
        Tap(Level.FireAt);
        EngineLoop.Run(2f);
        // With the only grenade used, another tap throws nothing and the text shows 0.
        Assert.Equal((1, "0"), (manager.ShotsFired, grenade.BulletsText.text));

        Tap(Level.SwitchAt);
        EngineLoop.Run(1f);
        LaserWeapon sprite = Animator<LaserWeapon>(17);
        // A single touch driven by hand: it begins on the fire button and stays down for 30
        // stationary calls.
        Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Began);
        for (int i = 0; i < 30; i++) Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Stationary);
        Assert.True(sprite.FireAnim && sprite.LaserBall.gameObject.active);
        float early = sprite.LaserBall.transform.localScale.x;
        for (int i = 0; i < 60; i++) Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Stationary);
        // 60 more stationary calls make the charging ball larger than it was after the first 30.
        Assert.True(sprite.LaserBall.transform.localScale.x > early);
        Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Ended);
        // Lifting the touch fires at once, so the shot count reaches 2 before any time passes. The
        // ball is then hidden and the after-fire state is set.
        Assert.Equal(2, manager.ShotsFired);
        Assert.True(sprite.AfterFire && !sprite.LaserBall.gameObject.active);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void AGrenadeTappedDuringTheWindUpOfTheLastOneInTheClipIsNotThrown_AThrowCutShortByASwitchLeavesItsGrenade()
    {
        SpritePrefab<WeaponAnimator>("WPrefabs/15 Grenade Frag");
        GameObject frag = Prefab("Test/Frag", typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource), typeof(WeaponExplosive));
        frag.GetComponent<WeaponExplosive>().explosion = Prefab("Test/Explosion");
        WeaponController3 grenade = null;
        PlayerPrefs.SetInt("UpgradeStage15", 3);
        Play(15, 1, -1, a => { grenade = a.Weapon<WeaponController3>(15, g => (g.clips, g.bulletsPerClip, g.projectile) = (2, 1, frag.rigidbody)); a.Weapon<PistolGun>(1); });
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(0.5f);
        // This second tap comes 0.5 s after the first, during the first throw's wind-up, and
        // throws nothing. That leaves one shot and an empty clip.
        Tap(Level.FireAt);
        EngineLoop.Run(1.5f);
        Assert.Equal((1, 0), (manager.ShotsFired, grenade.bulletsLeft));

        EngineLoop.Run(2f);
        // Fire and then switch in the same frame cut the throw short. Switching back and firing
        // then throws the grenade that was kept, for two shots in total.
        Tap(Level.FireAt);
        Tap(Level.SwitchAt);
        EngineLoop.Run(1f);
        Tap(Level.SwitchAt);
        EngineLoop.Run(1f);
        Tap(Level.FireAt);
        EngineLoop.Run(2f);
        Assert.Equal((2, 0), (manager.ShotsFired, grenade.bulletsLeft));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheFlameBurnsTheEnemyInFrontEachFireRateWhileHeld_NotTheOneBehind_StopsOnReleaseAndRefills()
    {
        // The flame thrower (18) uses upgrades and carries its own flame emitter.
        FlameThrower flamer = null;
        Play(18, -1, -1, a => flamer = a.Weapon<FlameThrower>(18, g =>
        {
            g.UsesUpgrades = true;
            g.Flame = Level.Make<ParticleEmitter>("Flames", g.transform).gameObject.AddComponent<FlameThrowerParticle>();
        }));
        EnemyController front = Enemy(new Vector3(0, 0, 5)), behind = Enemy(new Vector3(0, 0, -5));
        EngineLoop.Run(1f);

        Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Began);
        // The emitter turns on as the touch begins and off as it ends, 14 stationary calls later.
        Assert.True(flamer.Flame.myEmitter.emit);
        for (int i = 0; i < 14; i++) Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Stationary);
        Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Ended);
        Assert.False(flamer.Flame.myEmitter.emit);
        EngineLoop.Run(0.5f);
        // The hold gave two burns of 35 to the enemy 5 ahead (100 to 30); the enemy 5 behind keeps
        // 100. The tank fell from 15 to 13.
        Assert.Equal((30f, 100f), (front.hitPoints, behind.hitPoints));
        Assert.Equal((2, 2, 13f), (manager.ShotsFired, manager.ShotsHit, flamer.bulletsLeft));
        EngineLoop.Run(2f);
        // After 2 s released, the tank is back at 15.
        Assert.Equal(15f, flamer.bulletsLeft);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class PerkTests : WeaponTest
{
    [Fact]
    public void TheCapeMakesTheWeaponInHandTranslucentForItsTimeAndGoesBackToIt_ASpentCapeDoesNothing()
    {
        SpritePrefab<WeaponAnimator>("WPrefabs/01 GunDE");
        SpritePrefab<WeaponAnimatorSingleFire>("WPrefabs/31 Cape");
        Play(1, -1, 31, a => { a.Weapon<PistolGun>(1); a.Weapon<FirearmWeapon2>(31, g => (g.Cape, g.bulletsPerClip, g.DrainTime) = (true, 1, 5)); });
        EngineLoop.Run(1f);
        WeaponAnimator gun = Animator<WeaponAnimator>(1);

        Tap(Level.PerkAt);
        EngineLoop.Run(0.7f);
        // 0.7 s after the perk press, the cape is held and firing.
        Assert.True(l.weapons.HoldingWeapon3 && Animator<WeaponAnimatorSingleFire>(31).FireAnim);
        EngineLoop.Run(1.6f);
        Assert.True(l.weapons.HoldingWeapon1 && !l.weapons.HoldingWeapon3);
        Assert.Equal(new[] { 1 }, Shown());
        // By 2.3 s the pistol is back in hand, shown alone, and drawn at half alpha. The cape
        // counted as one shot.
        Assert.Equal((0.5f, 1), (gun.SpriteIdle.color.a, manager.ShotsFired));
        EngineLoop.Run(5f);
        // After the 5 s drain, the pistol is fully opaque again.
        Assert.Equal(1f, gun.SpriteIdle.color.a);

        Tap(Level.PerkAt);
        EngineLoop.Run(3f);
        Assert.True(l.weapons.HoldingWeapon3);
        // A second press still takes the perk slot, but with the cape spent it fires nothing and
        // leaves the pistol opaque.
        Assert.Equal((1f, 1), (gun.SpriteIdle.color.a, manager.ShotsFired));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheSentryGunIsPlacedInFrontAndShootsTheEnemyInItsLine_APerkPressWhileItsBarDrainsDoesNothing()
    {
        // The sentry prefab is its own gun position and parent, with a muzzle flash child.
        GameObject sentry = Prefab("WPrefabs/SentryGun", typeof(Animation), typeof(AudioSource), typeof(SentryScript));
        SentryScript script = sentry.GetComponent<SentryScript>();
        (script.Gunposition, script.Parent) = (script.transform, sentry);
        script.muzzleFlash = Prefab("WPrefabs/SentryGun/Flash", typeof(MeshRenderer));
        script.muzzleFlash.transform.parent = sentry.transform;
        Play(1, -1, 30, a =>
        {
            a.Weapon<PistolGun>(1);
            a.Weapon<FirearmWeapon>(30, g =>
            {
                (g.Sentry, g.bulletsPerClip, g.DrainTime) = (true, 1, 10);
                // A child 2.2 up, turned 90 degrees about y, is the perk weapon's gun position.
                g.Gunposition = new GameObject("Gunposition").transform;
                g.Gunposition.parent = g.transform;
                (g.Gunposition.localPosition, g.Gunposition.localEulerAngles) = (new Vector3(0, 2.2f, 0), new Vector3(0, 90, 0));
            });
            // One central controller for each tag the sentry's shots look up, all sharing the
            // impacts prefab.
            foreach (string tag in new[] { "CCBullet", "CCEBody", "CCDGreen", "CCDBrown" })
                Level.Make<CentralController>(tag, null, c => (c.tag, c.Prefab) = (tag, a.impacts.Prefab));
        });
        EnemyController enemy = Enemy(new Vector3(0, 0, 10));
        EngineLoop.Run(1f);

        Tap(Level.PerkAt);
        EngineLoop.Run(2f);
        SentryScript placed = Find<SentryScript>().Single();
        // The placed sentry sits at (0,1,0), and the pistol is back in hand. Two seconds after
        // placing, it has counted one shot and not yet hurt the enemy.
        Assert.Equal(new Vector3(0, 1, 0), placed.transform.position);
        Assert.True(l.weapons.HoldingWeapon1 && !l.weapons.HoldingWeapon3);
        Assert.Equal((1, 100f), (manager.ShotsFired, enemy.hitPoints));
        EngineLoop.Run(2.5f);
        // By 4.5 s after the press, the enemy 10 ahead in its line is dead.
        Assert.True(enemy.hitPoints <= 0);
        Tap(Level.PerkAt);
        EngineLoop.Run(1f);
        // A press while the bar drains takes no slot and places no second sentry.
        Assert.Equal((false, 1), (l.weapons.HoldingWeapon3, Find<SentryScript>().Length));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheCakeIsThrownAheadAndTheRedButtonPressed_BothRefillThePerkBar_TheEnergyDrinkHealsToFullAsTheBarDrains_APerkPressWhileTheBarMovesDoesNothing()
    {
        // Plays a level with the pistol and this perk, waits 1 s, and presses the perk button.
        void UsePerk<T>(int index, Action<T> set) where T : MonoBehaviour
        {
            Play(1, -1, index, a => { a.Weapon<PistolGun>(1); a.Weapon(index, set); });
            EngineLoop.Run(1f);
            Tap(Level.PerkAt);
        }
        GameObject cake = Prefab("Test/Cake", typeof(Rigidbody), typeof(SphereCollider));
        // The cake rises over 5 s and throws the cake prefab's body.
        UsePerk<FirearmWeapon>(27, g => (g.Cake, g.bulletsPerClip, g.RiseTime, g.projectile) = (true, 1, 5, cake.rigidbody));
        EngineLoop.Run(2.8f);
        // 2.8 s after the press, the only body in the scene is the thrown cake, more than 10
        // ahead. The bar is refilling from low, and the pistol is back.
        Assert.True(Find<Rigidbody>().Single().transform.position.z > 10);
        Assert.InRange(l.perkBar.transform.localScale.y, 0.1f, 0.3f);
        Assert.True(l.weapons.HoldingWeapon1 && !l.weapons.HoldingWeapon3);
        Tap(Level.PerkAt);
        EngineLoop.Run(1f);
        Assert.False(l.weapons.HoldingWeapon3);
        EngineLoop.Run(3.5f);
        // After a press during the rise does nothing, 3.5 s more fills the bar to 1.
        Assert.Equal(1f, l.perkBar.transform.localScale.y);

        // The red button is still held after 1.5 s, counted as one shot. Its bar is near empty and
        // rising; 2 s later the pistol is back.
        UsePerk<FirearmWeapon2>(28, g => (g.RedButton, g.bulletsPerClip, g.RiseTime) = (true, 1, 5));
        EngineLoop.Run(1.5f);
        Assert.True(l.weapons.HoldingWeapon3);
        Assert.Equal(1, manager.ShotsFired);
        Assert.InRange(l.perkBar.transform.localScale.y, 0.02f, 0.15f);
        EngineLoop.Run(2f);
        Assert.True(l.weapons.HoldingWeapon1 && !l.weapons.HoldingWeapon3);

        UsePerk<FirearmWeapon2>(29, g => (g.EnergyDrink, g.bulletsPerClip) = (true, 1));
        // 60 damage is sent up from the player before the drink works.
        l.player.SendMessageUpwards("ApplyDamageToPlayer", 60f, SendMessageOptions.DontRequireReceiver);
        EngineLoop.Run(8f);
        Assert.InRange(l.player.PhitPoints, 60f, 99f);
        // After 8 s the drink has healed part way, and the bar is between 0.3 and 0.9 as it
        // drains.
        Assert.InRange(l.perkBar.transform.localScale.y, 0.3f, 0.9f);
        Tap(Level.PerkAt);
        EngineLoop.Run(1f);
        Assert.False(l.weapons.HoldingWeapon3);
        EngineLoop.Run(8.5f);
        // After a press mid-drain does nothing, 8.5 s more heals to 100 and empties the bar.
        Assert.Equal((100f, 0f), (l.player.PhitPoints, l.perkBar.transform.localScale.y));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void FireTapsWhileTheRedButtonOrTheCakeIsInHandUseItOnce_ASwitchAwayMidUseLeavesTheRedButtonReady()
    {
        FirearmWeapon2 button = null;
        // The red button has two charges and a 0.1 s rise.
        Play(1, -1, 28, a => { a.Weapon<PistolGun>(1); button = a.Weapon<FirearmWeapon2>(28, g => (g.RedButton, g.bulletsPerClip, g.RiseTime) = (true, 2, 0.1f)); });
        EngineLoop.Run(1f);
        Tap(Level.PerkAt);
        EngineLoop.Run(0.7f);
        Tap(Level.FireAt);
        EngineLoop.Run(0.1f);
        Tap(Level.FireAt);
        EngineLoop.Run(3f);
        // Two fire taps 0.1 s apart while it is in hand use it once: one shot, one charge left.
        Assert.Equal((1, 1), (manager.ShotsFired, button.bulletsLeft));

        Tap(Level.PerkAt);
        EngineLoop.Run(0.5f);
        // The switch, 0.5 s into the second use, ends it without spending the charge. A later
        // press uses it, for two shots and no charges left.
        Tap(Level.SwitchAt);
        EngineLoop.Run(1f);
        Tap(Level.PerkAt);
        EngineLoop.Run(4f);
        Assert.Equal((2, 0), (manager.ShotsFired, button.bulletsLeft));

        GameObject cake = Prefab("Test/Cake", typeof(Rigidbody), typeof(SphereCollider));
        Play(1, -1, 27, a => { a.Weapon<PistolGun>(1); a.Weapon<FirearmWeapon>(27, g => (g.Cake, g.bulletsPerClip, g.projectile) = (true, 1, cake.rigidbody)); });
        EngineLoop.Run(1f);
        Tap(Level.PerkAt);
        EngineLoop.Run(0.9f);
        Tap(Level.FireAt);
        EngineLoop.Run(2f);
        // A fire tap while the cake is in hand throws it once: one shot and one body in the scene.
        Assert.Equal((1, 1), (manager.ShotsFired, Find<Rigidbody>().Length));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class PickupTests : WeaponTest
{
    /// <summary>A pool of dropped pickups of one kind, as the level's pickup controllers are.</summary>
    CentralController Drops(PickUp.PickupType type, int amount)
    {
        // The prefab path includes the type, so each kind of drop gets its own prefab with its own
        // amount.
        GameObject prefab = Prefab("Test/PickUp " + type, typeof(MeshRenderer), typeof(AudioSource), typeof(PickUp));
        PickUp pickup = prefab.GetComponent<PickUp>();
        (pickup.pickupType, pickup.amount, pickup.StartScaleSize, pickup.DestroyTime, pickup.PlayerScript) = (type, amount, 1f, 10, l.player);
        // The pool's prefab is the pickup, and the pickup points back at its pool through cc.
        return Level.Make<CentralController>("Drops " + type, null, c => { c.Prefab = prefab; c.Pickup = true; pickup.cc = c; });
    }

    /// <summary>
    /// A vending machine (layer 11, 30 hit points) dropping from the pool at the drop point; the one
    /// given the other machine is the first (it turns on by itself and its drop starts the other's timer).
    /// </summary>
    VendingMachine Machine(Vector3 at, Vector3 drop, CentralController drops, VendingMachine other = null)
    {
        return Level.Make<VendingMachine>("Vending", null, v =>
        {
            (v.gameObject.layer, v.transform.position) = (11, at);
            // A 1 × 2 × 1 box on layer 11, so shots reach it as they reach enemies.
            v.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
            v.gameObject.AddComponent<AudioSource>();
            (v.Vending01, v.Vending02, v.OtherVending) = (other != null, other == null, other);
            (v.MaxhitPoints, v.Controllers, v.dropPosition) = (30, new[] { drops }, new GameObject("Drop").transform);
            v.dropPosition.position = drop;
            v.VendingSprite = Level.Sprite("VendingSprite");
        });
    }

    [Fact]
    public void TheVendingMachineDropsMoneyThatHomesInAndPays_AKillDropsAmmoThatRefillsWhenReached_TheOtherMachineDropsHealth_NothingWhileOffOrOutOfReach()
    {
        PistolGun pistol = null;
        Play(1, -1, -1, a => pistol = a.Weapon<PistolGun>(1));
        VendingMachine second = Machine(new Vector3(-4, 1, 6), new Vector3(-4, 0.5f, 3), Drops(PickUp.PickupType.Health, 20));
        // The first machine is given the second, and the second is pointed back at the first, so
        // each knows the other.
        VendingMachine vending = second.OtherVending = Machine(new Vector3(0, 1, 6), new Vector3(0, 0.5f, 3), Drops(PickUp.PickupType.Money, 20), second);
        EnemyController enemy = Enemy(new Vector3(3, 0, 10));
        // The ammo pool has amount 0. The refill asserted below comes from picking it up, not from
        // this amount.
        enemy.AmmoSpawner = Drops(PickUp.PickupType.Ammo, 0);
        manager.AmmoCount = 2;
        int money = manager.Money;
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(1.5f);
        // 1.5 s after one shot the money machine is at 0 hit points, with no pickup on the ground
        // and the money unchanged.
        Assert.Equal((0f, 0, money), (vending.hitPoints, Find<PickUp>().Length, manager.Money));
        EngineLoop.Run(1f);
        Tap(Level.FireAt);
        EngineLoop.Run(3f);
        Assert.False(vending.VendingOn);
        // After the next shot and 3 s, the machine is off and money is up by the drop's 20, which
        // also shows as the money level.
        Assert.Equal((money + 20, 20), (manager.Money, manager.MoneyLevel));

        l.control.transform.position = new Vector3(3, 0.9f, 0);
        Tap(Level.FireAt);
        EngineLoop.Run(2f);
        PickUp ammo = Find<PickUp>().Single();
        // The shot from y 0.9 kills the enemy and leaves exactly one ammo pickup. Three pistol
        // shots mean 27 in the clip and 240 - 3 in all.
        Assert.Equal((1, 27, 240 - 3), (manager.kills, pistol.bulletsLeft, pistol.AllBullets));
        EngineLoop.Run(1f);
        Assert.False(ammo.used);
        // From the start point the pickup stays unused. Moving to (3,0,7) beside it uses it,
        // refilling to 30 and 240.
        l.control.transform.position = new Vector3(3, 0, 7);
        EngineLoop.Run(2f);
        Assert.True(ammo.used);
        Assert.Equal((30, 240, 1), (pistol.bulletsLeft, pistol.AllBullets, l.weapons.AmmoIndex));

        l.player.SendMessageUpwards("ApplyDamageToPlayer", 50f, SendMessageOptions.DontRequireReceiver);
        l.control.transform.position = new Vector3(-4, 0, 0);
        // The player is hurt by 50 and moved in front of the second machine. 9 s later that
        // machine has turned on.
        EngineLoop.Run(9f);
        Assert.True(second.VendingOn);
        Tap(Level.FireAt);
        EngineLoop.Run(3f);
        // One shot and 3 s later, the machine is off, and its 20 health raised the player from 50
        // to 70.
        Assert.Equal((false, 70f), (second.VendingOn, l.player.PhitPoints));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class ShotgunAndUziTests : WeaponTest
{
    [Fact]
    public void TheShotgunsCentreAndSidePelletsHitTwoEnemiesOnlyTheCentreCounting_ASidePelletHeadShotSetsTheHeadDeath_NoShotWithItsClipsSpent_TheUziHeldHitsAnEnemyTwoUnitsOff()
    {
        ShotGun shotgun = null;
        Play(3, 21, -1, a =>
        {
            shotgun = a.Weapon<ShotGun>(3, g => (g.bulletsPerClip, g.clips, g.DeathAnimation, g.HeadDeathAnimation) = (1, 2, 3, 11));
            a.Weapon<WeaponController6>(21, g => g.MachineGun = true);
        });
        EnemyController centre = Enemy(new Vector3(0, 0, 8)), beside = Enemy(new Vector3(1.6f, 0, 8));
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(0.3f);
        // One shot takes 75 from both the centre enemy and the one 1.6 to the side. Only one hit
        // is counted, and the walk speed is 8.
        Assert.Equal((25f, 25f), (centre.hitPoints, beside.hitPoints));
        Assert.Equal((1, 1, 8f), (manager.ShotsFired, manager.ShotsHit, l.control.forwardSpeed));
        EngineLoop.Run(2.5f);
        l.control.transform.position = new Vector3(0, 0.9f, 0);
        Tap(Level.FireAt);
        EngineLoop.Run(0.3f);
        // At head height both heads fall by 75 (25 to -50). The side enemy gets both death
        // animations set, and the shot count is two.
        Assert.Equal((-50f, -50f), (centre.HeadhitPoints, beside.HeadhitPoints));
        Assert.Equal((3, 11), (beside.PlayDeathAnimation, beside.PlayHeadDeathAnimation));
        Assert.Equal((2, 2), (manager.ShotsFired, manager.ShotsHit));
        EngineLoop.Run(2.5f);
        // With both clips spent, the text shows 0, the bar is at 0, and a further tap adds no
        // shot.
        Assert.Equal(("0", 0f), (shotgun.BulletsText.text, shotgun.BulletsBar.transform.localScale.y));
        Tap(Level.FireAt);
        EngineLoop.Run(0.5f);
        Assert.Equal(2, manager.ShotsFired);

        Tap(Level.SwitchAt);
        EngineLoop.Run(0.7f);
        EnemyController target = Enemy(new Vector3(0, 0, 12));
        l.control.transform.position = new Vector3(-2, 0, 0);
        EngineLoop.Run(0.1f);
        // From x -2, a 0.5 s hold gives three shots, all hits on the enemy 12 ahead, 6 each (100
        // to 82). Nothing more comes after the release.
        Hold(0.5f);
        EngineLoop.Run(0.3f);
        Assert.Equal((5, 5, 82f), (manager.ShotsFired, manager.ShotsHit, target.hitPoints));
        EngineLoop.Run(1f);
        Assert.Equal(5, manager.ShotsFired);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void AShotDuringTheShotgunsLastReloadStageShowsOnlyTheFireSprite()
    {
        SpritePrefab<WeaponSpriteAnimator3>("WPrefabs/03 ShootGun");
        Play(3, -1, -1, a => a.Weapon<ShotGun>(3, g => (g.bulletsPerClip, g.clips) = (1, 3)));
        EngineLoop.Run(1f);
        var shotgun = Animator<WeaponSpriteAnimator3>(3);

        Tap(Level.FireAt);
        // Frames advance one at a time until the last reload stage's sprite shows, giving up after
        // 300 frames.
        for (int i = 0; i < 300 && !shotgun.SpriteReload05.gameObject.active; i++) EngineLoop.Frame();
        Tap(Level.FireAt);
        // The tap in that stage leaves only the fire sprite showing.
        Assert.True(shotgun.FireAnim && shotgun.SpriteFire.gameObject.active && !shotgun.SpriteReload05.gameObject.active);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class BatAndPincersTests : WeaponTest
{
    [Fact]
    public void TheBatsThreeRaysAllStrikeTheEnemyAheadButCountOneHit_NothingOutOfReach_TheNosePincersTakeTheHeadInFrontNotTheEnemyBeside()
    {
        Play(8, 13, -1, a => { a.Weapon<GunController>(8, g => (g.Bat, g.range, g.damage, g.fireRate) = (true, 3, 20, 0.5f)); a.Weapon<Firearm>(13); });
        EnemyController front = Enemy(new Vector3(0, 0, 2)), beside = Enemy(new Vector3(3, 0, 0));
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(0.3f);
        // The enemy 2 ahead takes 20 once, marked as hit by melee, and counts one hit. The enemy 3
        // to the side is untouched.
        Assert.Equal((40f, true, 100f), (front.hitPoints, front.FromMelee, beside.hitPoints));
        Assert.Equal((1, 1), (manager.ShotsFired, manager.ShotsHit));
        // At z -3 the enemy is 5 away, past the range of 3: the swing is counted as fired but hits
        // nothing.
        l.control.transform.position = new Vector3(0, 0, -3);
        EngineLoop.Run(0.5f);
        Tap(Level.FireAt);
        EngineLoop.Run(0.3f);
        Assert.Equal((2, 1, 40f), (manager.ShotsFired, manager.ShotsHit, front.hitPoints));

        Tap(Level.SwitchAt);
        EngineLoop.Run(0.7f);
        l.control.transform.position = Vector3.zero;
        Tap(Level.FireAt);
        EngineLoop.Run(0.5f);
        // Back at the origin, the pincers take 100 from the front head (25 to -75) and leave the
        // side one at 25. That brings shots to 3, hits to 2 and the walk speed to 9.
        Assert.Equal((-75f, 25f), (front.HeadhitPoints, beside.HeadhitPoints));
        Assert.Equal((3, 2, 9f), (manager.ShotsFired, manager.ShotsHit, l.control.forwardSpeed));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class LaunchedExplosiveTests : WeaponTest
{
    [Fact]
    public void TheRocketBlastsEveryEnemyWithinItsRadiusWhereItStrikes_NoRocketLeftLaunchesNothing_TheCrossbowBoltSticksInTheEnemyItHits()
    {
        GameObject rocket = Prefab("Test/Rocket", typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource), typeof(WeaponExplosive));
        (rocket.GetComponent<WeaponExplosive>().RPG, rocket.GetComponent<WeaponExplosive>().explosion) = (true, Prefab("Test/Explosion"));
        rocket.GetComponent<SphereCollider>().radius = 0.2f;
        WeaponController4 launcher = null;
        Play(6, 14, -1, a => { launcher = a.Weapon<WeaponController4>(6, g => (g.clips, g.bulletsPerClip, g.projectile) = (1, 1, rocket.rigidbody)); a.Weapon<WeaponController5>(14); });
        EnemyController struck = Enemy(new Vector3(0, 0, 20)), near = Enemy(new Vector3(8, 0, 20)), far = Enemy(new Vector3(15, 0, 20));
        far.MaxHitpoints = 400;
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(1f);
        // The rocket takes 200 from the struck enemy and the one 8 to its side (100 to -100) and
        // misses the one 15 away. One shot counts two hits.
        Assert.Equal((-100f, -100f, 400f), (struck.hitPoints, near.hitPoints, far.hitPoints));
        Assert.Equal((1, 2), (manager.ShotsFired, manager.ShotsHit));
        EngineLoop.Run(1f);
        Tap(Level.FireAt);
        EngineLoop.Run(1f);
        // With the one rocket used, the next tap launches nothing: no explosive is in the scene
        // and the text shows 0.
        Assert.Empty(Find<WeaponExplosive>());
        Assert.Equal((1, "0"), (manager.ShotsFired, launcher.BulletsText.text));

        Tap(Level.SwitchAt);
        EngineLoop.Run(0.7f);
        l.control.transform.position = new Vector3(15, 0, 0);
        Tap(Level.FireAt);
        EngineLoop.Run(0.3f);
        // From x 15 the crossbow bolt takes 150 from the far enemy (400 to 250) and turns on its
        // body sprite's renderer.
        Assert.Equal((250f, true), (far.hitPoints, far.PompaSpriteBody.renderer.enabled));
        Assert.Equal((2, 3), (manager.ShotsFired, manager.ShotsHit));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheLaughGrenadeFliesAfterItsWindUpAndStunsAndHurtsTheEnemiesAroundWhereItStrikes_NoGrenadeLeftThrowsNothing()
    {
        GameObject grenade = Prefab("Test/LaughGrenade", typeof(Rigidbody), typeof(SphereCollider), typeof(LaughGrenade));
        grenade.GetComponent<LaughGrenade>().explosion = Prefab("Test/Explosion");
        grenade.GetComponent<SphereCollider>().radius = 0.2f;
        Play(16, -1, -1, a => a.Weapon<HitscanWeapon>(16, g => (g.clips, g.bulletsPerClip, g.projectile) = (1, 1, grenade.rigidbody)));
        Level.Make<BoxCollider>("Ground", null, b => (b.gameObject.layer, b.size) = (12, new Vector3(100, 0.2f, 100)));
        EnemyController struck = Enemy(new Vector3(0, 0, 24)), near = Enemy(new Vector3(6, 0, 24)), far = Enemy(new Vector3(0, 0, 40));
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(0.9f);
        // 0.9 s after the tap, the throw has not yet made a grenade in the scene.
        Assert.Empty(Find<LaughGrenade>());
        EngineLoop.Run(1.5f);
        // Where it strikes, 24 ahead, it takes 15 from that enemy and from the one 6 to the side,
        // marking both as hit by melee. The enemy 16 further on is untouched; two hits are
        // counted.
        Assert.Equal((85f, 85f, 100f), (struck.hitPoints, near.hitPoints, far.hitPoints));
        Assert.True(struck.FromMelee && near.FromMelee && !far.FromMelee);
        Assert.Equal(2, manager.ShotsHit);
        Assert.Empty(Find<LaughGrenade>());

        EngineLoop.Run(3f);
        Tap(Level.FireAt);
        EngineLoop.Run(2f);
        Assert.Empty(Find<LaughGrenade>());
        // With no grenade left, a later tap makes none and does no damage.
        Assert.Equal(85f, struck.hitPoints);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ALaughGrenadeOrRocketTappedDuringTheWindUpOfTheLastOneInTheClipIsNotLaunched()
    {
        GameObject grenade = Prefab("Test/LaughGrenade", typeof(Rigidbody), typeof(SphereCollider), typeof(LaughGrenade));
        grenade.GetComponent<LaughGrenade>().explosion = Prefab("Test/Explosion");
        HitscanWeapon thrower = null;
        Play(16, -1, -1, a => thrower = a.Weapon<HitscanWeapon>(16, g => (g.clips, g.bulletsPerClip, g.projectile) = (2, 1, grenade.rigidbody)));
        Level.Make<BoxCollider>("Ground", null, b => (b.gameObject.layer, b.size) = (12, new Vector3(100, 0.2f, 100)));
        EnemyController struck = Enemy(new Vector3(0, 0, 24));
        EngineLoop.Run(1f);

        Tap(Level.FireAt);
        EngineLoop.Run(0.5f);
        Tap(Level.FireAt);
        EngineLoop.Run(3.5f);
        // Only one grenade struck, taking 15 once (100 to 85), and the clip is empty.
        Assert.Equal((85f, 0), (struck.hitPoints, thrower.bulletsLeft));

        GameObject rocket = Prefab("Test/Rocket", typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource), typeof(WeaponExplosive));
        (rocket.GetComponent<WeaponExplosive>().RPG, rocket.GetComponent<WeaponExplosive>().explosion) = (true, Prefab("Test/Explosion"));
        // At stage 3 the rocket's second tap, 0.25 s after the first, still adds no shot.
        PlayerPrefs.SetInt("UpgradeStage6", 3);
        Play(6, -1, -1, a => a.Weapon<WeaponController4>(6, g => (g.clips, g.bulletsPerClip, g.projectile) = (2, 1, rocket.rigidbody)));
        EngineLoop.Run(1f);
        Tap(Level.FireAt);
        EngineLoop.Run(0.25f);
        Tap(Level.FireAt);
        EngineLoop.Run(0.5f);
        Assert.Equal(1, manager.ShotsFired);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheChargedLaserBallFliesAheadAndBlastsTheEnemyItStrikesAndItsNeighbour_AQuickTapThrowsAWeakBallWithNoBlast()
    {
        GameObject ball = Prefab("Test/LaserBall", typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(AudioSource), typeof(ThrowableExplosive));
        // The thrown ball knows the laser as its shooter, the player's transform, and the impacts
        // pool.
        ThrowableExplosive thrown = ball.GetComponent<ThrowableExplosive>();
        thrown.SCollider = ball.GetComponent<SphereCollider>();
        Play(17, -1, -1, a =>
        {
            Lasergun laser = a.Weapon<Lasergun>(17, g =>
            {
                // The ball flies along its own -z (ThrowableExplosive.VelocitySpeed): its muzzle faces back.
                (g.ChainSaw, g.Gunposition) = (true, new GameObject("Gunposition").transform);
                g.Gunposition.parent = g.transform;
                (g.Gunposition.localPosition, g.Gunposition.localEulerAngles) = (Vector3.zero, new Vector3(0, 180, 0));
            });
            (thrown.EnemyShoot, thrown.PlayerCollider, thrown.ccHitDestructable) = (laser, a.player.transform, a.impacts);
            // Each blast is a copy of an inactive object named Blast, which Blasts() counts by its
            // clone name.
            thrown.ccExplode = Level.Make<CentralController>("Blasts", null, c => c.Prefab = new GameObject("Blast") { active = false });
            laser.ccThrown = Level.Make<CentralController>("LaserBalls", null, c => { (c.Prefab, c.Thrown) = (ball, true); thrown.ccThrown = c; });
        });
        // Enemies stand at x 0, 2 and 5, all 10 ahead.
        EnemyController struck = Enemy(new Vector3(0, 0, 10)), near = Enemy(new Vector3(2, 0, 10)), far = Enemy(new Vector3(5, 0, 10));
        int Blasts() => Find<GameObject>().Count(g => g.name == "Blast(Clone)");
        // Drives one touch on the fire button: begin, the given number of stationary calls, then
        // end.
        void Charge(int frames)
        {
            Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Began);
            for (int i = 0; i < frames; i++) Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Stationary);
            Level.Touch(1, Level.FireAt.x, Level.FireAt.y, TouchPhase.Ended);
        }
        EngineLoop.Run(1f);

        Charge(90);
        EngineLoop.Run(0.3f);
        // A 90-call charge blasts the struck enemy to about -50. Its neighbour 2 away takes the
        // same, while the one 5 away stays at 100. One blast object appears, and the struck enemy
        // plays death animation 3.
        Assert.InRange(struck.hitPoints, -55f, -45f);
        Assert.Equal((struck.hitPoints, 100f), (near.hitPoints, far.hitPoints));
        Assert.Equal((3, 1), (struck.PlayDeathAnimation, Blasts()));

        l.control.transform.position = new Vector3(5, 0, 0);
        EngineLoop.Run(1f);
        Charge(0);
        EngineLoop.Run(0.3f);
        // From x 5, a charge with no stationary calls leaves that enemy between 20 and 26, makes
        // no blast, and counts the second shot.
        Assert.InRange(far.hitPoints, 20f, 26f);
        Assert.Equal((4, 0, 2), (far.PlayDeathAnimation, Blasts(), manager.ShotsFired));
        Assert.Empty(EngineLoop.exceptions);
    }
}
