/*
 * Builds enemy scenes in code, much as a level's scene file would, and runs them frame by frame
 * through EngineLoop to check what the game's enemy, boss, cover and grenade scripts do.
 * EnemyScene holds the shared builders: a player tagged "Player" on layer 15, pools whose prefab
 * callback receives the pool itself, puppets on layer 11, a spawner with two spawn points, and
 * Shoot, which casts a ray from the player against layer 11 only. Most tests start with Launch or
 * Level.Start, add objects, advance time with EngineLoop.Run or Frame, then read GameManager
 * counters and the player's lost hit points. Each test ends by asserting that
 * EngineLoop.exceptions stayed empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A level scene for the enemies: the player, pools, puppets and the spawner, as a scene file holds them.</summary>
public static class EnemyScene
{
    public static GameObject Player(Vector3 at)
    {
        // Shoot finds the shooter through the "Player" tag. Layer 15 lies outside the 1 << 11 mask
        // that Shoot casts with, so the ray ignores the player's own box.
        GameObject player = new GameObject("Player") { tag = "Player", layer = 15 };
        player.transform.position = at;
        player.AddComponent<BoxCollider>();
        Player health = player.AddComponent<Player>();
        // Both values start at 100, so Taken reads as plain damage: 96 points left gives 4.
        health.PhitPoints = health.maximumHitPoints = 100;
        return player;
    }

    /// <summary>The hit points the player has lost.</summary>
    public static float Taken(GameObject player)
    {
        Player health = player.GetComponent<Player>();
        return health.maximumHitPoints - health.PhitPoints;
    }

    public static GameObject Part(GameObject parent, string name)
    {
        GameObject part = new GameObject(name);
        // The part hangs under the enemy, so it comes along when the pool clones the template. Its
        // MeshRenderer is the renderer whose enabled flag and material the asserts read (PuppetM,
        // PompaSprite, Umbrella).
        part.transform.parent = parent.transform;
        part.AddComponent<MeshRenderer>();
        return part;
    }

    /// <summary>An inactive template, as a prefab is.</summary>
    public static GameObject Template(string name, int layer = 0)
    {
        GameObject template = new GameObject(name) { layer = layer };
        // While switched off, the template's own scripts take no part in the scene; only clones
        // that a pool switches on do.
        template.active = false;
        template.AddComponent<Animation>();
        template.AddComponent<AudioSource>();
        return template;
    }

    /// <summary>A pool: enemy pools keep their enemies as children until they are unspawned.</summary>
    public static CentralController Pool(string name, Func<CentralController, GameObject> prefab, Transform parent = null, bool enemies = true)
    {
        // The prefab is built inside the pool's own setup and handed the pool, so an enemy can
        // store the pool it returns to (enemy.Pool = pool) before the template exists.
        return FirstScene.AddScript<CentralController>(name + "Pool", c =>
        {
            // An enemy pool gets EnemyType and WithChild set and Thrown cleared. With enemies
            // false (drops, grenades, fireballs) it is the other way round.
            c.EnemyType = c.WithChild = enemies;
            c.Thrown = !enemies;
            c.Prefab = prefab(c);
            // The optional parent is used for the puppets in the perk test, where they hang under
            // EnemysWinBroadcast.
            if (parent) c.transform.parent = parent;
        });
    }

    /// <summary>
    /// The template is named after the drop, so its clones appear as e.g. "Money(Clone)" or
    /// "Explosion(Clone)", which the asserts look up by name.
    /// </summary>
    public static CentralController Drops(string name) { return Pool(name, c => Template(name), null, false); }

    /// <summary>The puppet: EnemyController with its parts and drops, and the melee AI if asked (or the parts <paramref name="more"/> adds).</summary>
    public static CentralController Puppets(GameObject player, Transform parent = null, bool ai = false, Action<GameObject> more = null)
    {
        // The three drop pools are made before the puppet pool so the puppet template can point at
        // them.
        CentralController money = Drops("Money"), ammo = Drops("Ammo"), health = Drops("Health");
        return Pool("Puppet", pool =>
        {
            // Layer 11 is the only one Shoot's ray can strike, so a puppet that moves its collider
            // off it can no longer be hit.
            GameObject puppet = Template("Puppet", 11);
            EnemyController enemy = puppet.AddComponent<EnemyController>();
            // The collider sits on the puppet's root, so the message Shoot sends upwards from it
            // reaches EnemyController on the same object.
            enemy.boxCollider = puppet.AddComponent<BoxCollider>();
            (enemy.target, enemy.Pool, enemy.MoneySpawner, enemy.AmmoSpawner, enemy.PickUpSpawner) = (player.GetComponent<Player>(), pool, money, ammo, health);
            (enemy.PuppetM, enemy.PuppetShadow, enemy.PompaSprite, enemy.PompaSpriteBody) = (Part(puppet, "Model"), Part(puppet, "Shadow"), Part(puppet, "Pompa"), Part(puppet, "PompaBody"));
            enemy.Explosion = Part(puppet, "Explosion").AddComponent<PackedSprite>();
            enemy.HeadExplosionSprite = Part(puppet, "HeadExplosion").AddComponent<PackedSprite>();
            enemy.HitSounds = new[] { new AudioClip() };
            // The melee AI comes before the caller's extra scripts, so `more` can add to a puppet
            // that already has one.
            if (ai) Melee(puppet);
            more?.Invoke(puppet);
            return puppet;
        }, parent);
    }

    /// <summary>The melee AI, its cover run already over (it charges the player).</summary>
    public static void Melee(GameObject puppet)
    {
        puppet.AddComponent<EnemyAnimation>();
        // The puppet runs between 5 and 10 in speed, with a "Behind" part of its own.
        EnemyAi melee = puppet.AddComponent<EnemyAi>();
        (melee.MinSpeed, melee.MaxSpeed, melee.EnemyBehind) = (5, 10, Part(puppet, "Behind"));
        // Both last cover points are the puppet's own transform, so it already stands at the end
        // of its cover run when it appears.
        melee.LastCoverPoint = melee.LastCoverPoint02 = puppet.transform;
    }

    public static EnemySpawn Spawner(params CentralController[] pools)
    {
        return FirstScene.AddScript<EnemySpawn>("EnemySpawn", s =>
        {
            // The pools go in the order given, and SpawnType01(0) in the tests below is called
            // with index 0.
            s.EnemyControllers = pools;
            // The two points are 10 apart at z 40, 40 units in front of a player at the origin, so
            // a puppet spawned at either one faces the player down the z axis.
            s.SpawnPoints = new[] { Point("SpawnPoint0", new Vector3(-5, 0, 40)), Point("SpawnPoint1", new Vector3(5, 0, 40)) };
        });
    }

    /// <summary>Lobby spawn points: each has its elevator door as its child, switched off.</summary>
    public static void Elevators(EnemySpawn spawner) { Elevators(spawner.SpawnPoints); }

    public static void Elevators(params Transform[] points)
    {
        foreach (Transform point in points)
        {
            // Each door gets its own AudioSource and a "Door" sprite, whose hidden and playingAnim
            // flags the wave and clown tests read.
            SpriteElevatorLobby door = FirstScene.AddScript<SpriteElevatorLobby>("Elevator", d =>
            {
                d.gameObject.AddComponent<AudioSource>();
                d.Elavator = Part(d.gameObject, "Door").AddComponent<PackedSprite>();
            });
            // As the point's child, the door is found with point.GetChild(0) or
            // GetComponentInChildren. It stays switched off until an enemy comes out there.
            door.transform.parent = point;
            door.gameObject.active = false;
        }
    }

    public static Transform Point(string name, Vector3 at)
    {
        Transform point = new GameObject(name).transform;
        point.position = at;
        return point;
    }

    /// <summary>
    /// The results are cast to T. The tests take .Single() or .Length of them as the enemies in
    /// play.
    /// </summary>
    public static T[] OnScreen<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

    /// <summary>A weapon's shot from the player at the enemy layer: the message goes up from the collider it strikes.</summary>
    public static bool Shoot(Component enemy, string message, float damage)
    {
        // Without a "Player"-tagged object, FindWithTag gives nothing and this line fails, so
        // Player must run before Shoot.
        Vector3 from = GameObject.FindWithTag("Player").transform.position;
        // The ray runs up to 1000 units from the player toward the enemy's position and strikes
        // only colliders on layer 11. Returning false lets a test check that an enemy's collider
        // is out of reach, as when it is falling or lying down.
        if (!Physics.Raycast(from, enemy.transform.position - from, out RaycastHit hit, 1000, 1 << 11)) return false;
        // The message goes to the struck collider's object and its parents, with the damage as its
        // argument. Without a receiver nothing happens, so a shot that strikes an umbrella or
        // shield collider still returns true.
        hit.collider.SendMessageUpwards(message, damage, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>The manager as the menus leave it, with a level's HUD, running a level setup.</summary>
    public static GameManager Level(Func<GameManager, System.Collections.IEnumerator> setup)
    {
        // With no GameManager in the scene, `as` gives null and the next line throws, so Launch or
        // Level.Start has to come first.
        GameManager manager = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;
        manager.MoneyBK = Part(new GameObject("HUD"), "MoneyBK");
        // The setup runs as a coroutine on the manager, e.g. GameLevelSettings(1) for level one,
        // so it can go on over later frames.
        manager.StartCoroutine(setup(manager));
        return manager;
    }
}

public class EnemyWaveTests : SceneTest
{
    [Fact]
    public void LevelOneSpawnsOnePuppetEveryTwoSecondsAtASpawnPoint_AFullScreenWaitsForAKill_StopSpawnEndsIt()
    {
        Launch();
        GameObject player = EnemyScene.Player(Vector3.zero);
        EnemySpawn spawner = EnemyScene.Spawner(EnemyScene.Puppets(player));
        EnemyScene.Elevators(spawner);
        GameManager manager = EnemyScene.Level(m => m.GameLevelSettings(1));

        // At 1.9 seconds no puppet is out; at 2.4 seconds there is exactly one, which puts the
        // first spawn between the two.
        EngineLoop.Run(1.9f);
        Assert.Empty(EnemyScene.OnScreen<EnemyController>());
        EngineLoop.Run(0.5f);
        EnemyController first = EnemyScene.OnScreen<EnemyController>().Single();
        // Both doors were made switched off. Single() then means only the door at the point used
        // has been switched on.
        SpriteElevatorLobby door = EnemyScene.OnScreen<SpriteElevatorLobby>().Single();
        // The puppet stands on the spawn point whose child is that door.
        Assert.Equal(first.transform.position, door.transform.parent.position);
        Assert.Equal((false, 0), (door.Elavator.hidden, door.Elavator.playingAnim));
        // Read as (on screen, spawned, needed): one puppet out, one spawned so far, and 10 kills
        // to end level one.
        Assert.Equal((1, 1, 10), (manager.EnemysOnScreen, manager.EnemysSpawned, manager.KillsNeeded));

        // After six more seconds (8.4 in all) with the first puppet still alive, no second puppet
        // has come.
        EngineLoop.Run(6f);
        Assert.Single(EnemyScene.OnScreen<EnemyController>());

        // 100 damage to the body is taken as a kill. Three seconds give the wave time to bring the
        // next puppet.
        EnemyScene.Shoot(first, "ApplyDamage", 100);
        EngineLoop.Run(3f);
        // Two spawned, one killed and one on screen: the kill freed the place for exactly one new
        // puppet.
        Assert.Equal((1, 2, 1), (manager.EnemysOnScreen, manager.EnemysSpawned, manager.kills));

        // From here no new puppets come, so killing the last one should leave the screen empty.
        // Ten seconds check that EnemysSpawned stays at 2.
        spawner.StopSpawn();
        EnemyScene.Shoot(EnemyScene.OnScreen<EnemyController>().Single(), "ApplyDamage", 100);
        EngineLoop.Run(10f);
        Assert.Equal((0, 2, 2), (manager.EnemysOnScreen, manager.EnemysSpawned, manager.kills));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheEnemyArrayCountsEachEnemyItSwitchesOn_OneStillInPlayIsLeftAsItIs()
    {
        GameManager manager = Launch();
        // An empty EnemyBase object is put into the scene next to the array.
        FirstScene.AddScript<EnemyBase>("Enemies", b => { });
        EnemyArray array = FirstScene.AddScript<EnemyArray>("EnemyArray", a =>
        {
            a.EnemyPrefab = EnemyScene.Template("Puppet").transform;
            // Two empty slots: the first two Spawn calls fill them from the inactive template.
            a.Enemies = new Transform[2];
        });
        // One frame passes before the first Spawn, so the scripts added above have each run a
        // frame.
        EngineLoop.Frame();

        array.Spawn();
        array.Spawn();
        Assert.True(array.Enemies.All(e => e.gameObject.active));
        // Switching slot 1 off by hand leaves one free slot. Of the next two Spawn calls, only one
        // can switch an enemy on.
        array.Enemies[1].gameObject.active = false;
        array.Spawn();
        array.Spawn();
        Assert.True(array.Enemies.All(e => e.gameObject.active));
        // Trace: the first two spawns give 2, one more brings slot 1 back for 3, and the spawn
        // that finds both still in play adds nothing.
        Assert.Equal(3, manager.EnemysSpawned);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class EnemyDeathTests : SceneTest
{
    [Fact]
    public void AHeadShotKillsThePuppet_ItCountsScoresDropsMoneyAndGoesBackToThePool_ShotsAtTheFallingPuppetMiss()
    {
        Launch();
        GameObject player = EnemyScene.Player(Vector3.zero);
        EnemySpawn spawner = EnemyScene.Spawner(EnemyScene.Puppets(player));
        GameManager manager = EnemyScene.Level(m => m.GameLevelSettings(1));
        // 2.5 seconds is past the first spawn (shown between 1.9 and 2.4 s above). StopSpawn then
        // keeps this puppet the only one.
        EngineLoop.Run(2.5f);
        spawner.StopSpawn();
        EnemyController puppet = EnemyScene.OnScreen<EnemyController>().Single();

        // 25 damage to the head is enough to kill here, where the body took 100 in the wave test.
        Assert.True(EnemyScene.Shoot(puppet, "ApplyHeadDamage", 25));
        EngineLoop.Run(0.5f);
        Assert.Equal(1, manager.kills);
        // Half a second into its fall, the ray no longer strikes the puppet's collider, so this
        // body shot does nothing.
        Assert.False(EnemyScene.Shoot(puppet, "ApplyDamage", 100));
        EngineLoop.Run(2f);

        // (kills, head kills, score, on screen): a single head kill scores 45 in all, and the
        // puppet has left the screen.
        Assert.Equal((1, 1, 45, 0), (manager.kills, manager.HeadKills, manager.Score, manager.EnemysOnScreen));
        // Level one needs 10 kills, so one kill leaves 9. The text has two spaces before the
        // colon.
        Assert.Equal("Puppets  : 9", manager.KillsLeftText.text);
        Assert.NotNull(GameObject.Find("Money(Clone)"));
        // The dead puppet is switched off, back in its pool, rather than destroyed.
        Assert.False(puppet.gameObject.active);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void ABodyShotAndAHeadShotThatBothKillCountOneKill()
    {
        GameManager manager = Launch();
        EnemySpawn spawner = EnemyScene.Spawner(EnemyScene.Puppets(EnemyScene.Player(Vector3.zero)));
        // SpawnType01(0) brings a puppet out at once, without waiting for a wave's timer.
        spawner.SpawnType01(0);
        EnemyController puppet = EnemyScene.OnScreen<EnemyController>().Single();

        // Both shots land in the same frame, each enough to kill. The counts show the death is
        // taken only once, in kills and in OverallKills.
        EnemyScene.Shoot(puppet, "ApplyDamage", 100);
        EnemyScene.Shoot(puppet, "ApplyHeadDamage", 25);
        EngineLoop.Run(3f);
        Assert.Equal((1, 0, 1), (manager.kills, manager.EnemysOnScreen, manager.OverallKills));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class DamageColorTests : SceneTest
{
    [Fact]
    public void TheBatFlashesRedUnderFireAndTurnsGreyAgain_AHeadStompMarksIt_TheMarkIsGoneWhenItComesBackFromThePool()
    {
        Launch();
        GameObject player = EnemyScene.Player(Vector3.zero);
        EnemySpawn spawner = EnemyScene.Spawner(EnemyScene.Puppets(player, null, false, puppet =>
        {
            DamageColorBat colour = puppet.AddComponent<DamageColorBat>();
            (colour.PuppetM, colour.PompaSprite) = (puppet.GetComponent<EnemyController>().PuppetM, EnemyScene.Part(puppet, "BatPompa"));
        }));
        spawner.SpawnType01(0);
        DamageColorBat bat = EnemyScene.OnScreen<DamageColorBat>().Single();
        // One frame lets the new scripts run before the model's material is read. The same
        // material object is then checked all through the test.
        EngineLoop.Frame();
        Material skin = bat.PuppetM.renderer.material;
        // Red is the flash on a hit; grey is the colour the bat rests at.
        Color red = new Color(1, 0.2f, 0.2f, 1), grey = new Color(0.4f, 0.4f, 0.4f, 1);

        Assert.True(EnemyScene.Shoot(bat, "ApplyDamage", 30));
        // The emission turns red in the same frame as the shot, with no frame run in between.
        Assert.Equal(red, skin.GetColor("_Emission"));
        // 0.3 seconds is enough for the flash to fade back to grey.
        EngineLoop.Run(0.3f);
        Assert.Equal(grey, skin.GetColor("_Emission"));

        // PompaHeadHit switches the BatPompa sprite on. The 25-point head shot that follows kills
        // the bat while it is still red.
        EnemyScene.Shoot(bat, "PompaHeadHit", 25);
        EnemyScene.Shoot(bat, "ApplyHeadDamage", 25);
        Assert.Equal((true, red), (bat.PompaSprite.renderer.enabled, skin.GetColor("_Emission")));
        EngineLoop.Run(3f);
        // Three seconds after death the bat is back in its pool and its tint is grey again.
        Assert.Equal((false, grey), (bat.gameObject.active, skin.GetColor("_Emission")));

        spawner.SpawnType01(0);
        // The pool hands back the same instance, so any mark left on it would show. The asserts
        // check the stomp sprite is off.
        Assert.Same(bat, EnemyScene.OnScreen<DamageColorBat>().Single());
        Assert.False(bat.PompaSprite.renderer.enabled);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class EnemyAiTests : SceneTest
{
    [Fact]
    public void APuppetDucksAtACoverThenStrikesThePlayer_TheChickenThrowsAtItsCover_ADeadPuppetStrikesNoMore()
    {
        Launch();
        GameObject player = EnemyScene.Player(Vector3.zero);
        // Two covers stand on the z axis between a puppet at z 70 and the player at the origin.
        foreach (float z in new[] { 55f, 35f })
            FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(0, 0, z));
        // The waypoints stand off to the side at x 10, level with the covers.
        foreach (float z in new[] { 60f, 30f })
            FirstScene.AddScript<AutoWayPoint>("WayPoint", w => w.transform.position = new Vector3(10, 0, z));
        // The grenade template has no script of its own, so its clones only show that a throw
        // happened and deal no damage.
        CentralController grenades = EnemyScene.Pool("Grenade", c => EnemyScene.Template("Grenade"), null, false);

        EnemyAi puppet = FirstScene.AddScript<EnemyAi>("Puppet", p =>
        {
            p.gameObject.AddComponent<Animation>();
            p.gameObject.AddComponent<AudioSource>();
            p.transform.position = new Vector3(0, 0, 70);
            // A 180° turn about y makes the puppet face down the z axis toward the player.
            p.transform.rotation = Quaternion.Euler(0, 180, 0);
            (p.MinSpeed, p.MaxSpeed, p.EnemyBehind) = (5, 10, EnemyScene.Part(p.gameObject, "Behind"));
            // The last cover points lie far off at (100, 0, 100), so the covers on the z axis are
            // met first.
            p.LastCoverPoint = p.LastCoverPoint02 = EnemyScene.Point("Last", new Vector3(100, 0, 100));
        });
        FirstScene.AddScript<EnemyAIShoterChicken>("Chicken", c =>
        {
            c.gameObject.AddComponent<Animation>();
            // The chicken starts beside the first waypoint and throws from the grenade pool with
            // its own EnemyShootGrenade.
            c.transform.position = new Vector3(8, 0, 62);
            c.transform.rotation = Quaternion.Euler(0, 180, 0);
            c.EnemyPosition = c.transform;
            c.LastCoverPoint = EnemyScene.Point("Last", new Vector3(100, 0, 100));
            c.Grenade = c.gameObject.AddComponent<EnemyShootGrenade>();
            (c.Grenade.EnemyPosition, c.Grenade.ccThrown, c.MinSpeed, c.MaxSpeed) = (c.transform, grenades, 5, 8);
        });

        bool ducked = false;
        // Up to 360 frames run, stopping at the first damage to the player. `ducked` records
        // whether "duck" played in any of them.
        for (int frame = 0; frame < 360 && EnemyScene.Taken(player) == 0; frame++)
        {
            EngineLoop.Frame();
            ducked |= puppet.animation.IsPlaying("duck");
        }
        Assert.True(ducked);
        // Exactly 4 at the first hit: the puppet's blow, with the grenade clones dealing nothing.
        Assert.Equal(4f, EnemyScene.Taken(player));
        Assert.NotNull(GameObject.Find("Grenade(Clone)"));

        // EnemyAiDie is sent straight to the object, with no ray. Three seconds later the damage
        // must still be 4.
        puppet.gameObject.SendMessage("EnemyAiDie", SendMessageOptions.DontRequireReceiver);
        EngineLoop.Run(3f);
        Assert.Equal(4f, EnemyScene.Taken(player));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void NoThrowerSendsItsGrenadeAwayFromAPlayerCloseBy()
    {
        Launch();
        EnemyScene.Player(Vector3.zero);
        // The cover and the waypoint lie far off, and the chicken's speed is 0, so every thrower
        // stays near the player while throwing.
        FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(100, 0, 100));
        FirstScene.AddScript<AutoWayPoint>("WayPoint", w => w.transform.position = new Vector3(100, 0, 90));
        CentralController grenades = EnemyScene.Pool("Grenade", c => EnemyScene.Template("Grenade"), null, false);
        EnemyAIShoterChicken chicken = FirstScene.AddScript<EnemyAIShoterChicken>("Chicken", c =>
        {
            c.gameObject.AddComponent<Animation>();
            c.transform.position = new Vector3(0, 0, 5.5f);
            (c.EnemyPosition, c.speed, c.LastCoverPoint) = (c.transform, 0, EnemyScene.Point("Last", new Vector3(100, 0, 100)));
            c.Grenade = c.gameObject.AddComponent<EnemyShootGrenade>();
            (c.Grenade.EnemyPosition, c.Grenade.ccThrown) = (c.transform, grenades);
        });
        // GrenadeStats is set through dynamic because both boss types carry a field of that name,
        // and T is known here only as MonoBehaviour.
        T Thrower<T>(float z) where T : MonoBehaviour
        {
            return FirstScene.AddScript<T>(typeof(T).Name, t =>
            {
                (t.transform.position, t.enabled) = (new Vector3(0, 0, z), false);
                t.gameObject.AddComponent<Animation>();
                t.gameObject.AddComponent<AudioSource>();
                ((dynamic)t).GrenadeStats = t.gameObject.AddComponent<GrenadeStats>();
            });
        }
        // The boss is 5.5 and the clown 2.5 units in front of a player at the origin, inside a
        // distance where a throw could come out backward.
        EnemyAI08BossLite boss = Thrower<EnemyAI08BossLite>(5.5f);
        SkateClownEnemy clown = Thrower<SkateClownEnemy>(2.5f);
        GrenadeStats soldier = FirstScene.AddScript<GrenadeStats>("SoldierStats", st => { });
        Grenade thrown = FirstScene.AddScript<Grenade>("SoldierGrenade", g =>
        {
            // With no gravity, the soldier's grenade stays where it is put each round.
            g.gameObject.AddComponent<Rigidbody>().useGravity = false;
            g.gameObject.AddComponent<MeshRenderer>();
            (g.GrenadeStats, g.EnemySoldier, g.Lobby, g.ccThrown) = (soldier, true, true, grenades);
        });
        EngineLoop.Run(0.1f);
        for (int i = 0; i < 5; i++)
        {
            chicken.StartCoroutine(chicken.Shoot());
            boss.ShootDis();
            clown.ShootDis();
            // Switching the grenade off and on again at (0, 1, 6), six units from the player,
            // gives it a fresh throw each round.
            thrown.gameObject.active = false;
            thrown.transform.position = new Vector3(0, 1, 6);
            thrown.gameObject.active = true;
            EngineLoop.Run(1f);
            // A negative initialSpeed would send a grenade away from the player, so every
            // thrower's speed is checked after each of the five rounds.
            Assert.True(chicken.Grenade.initialSpeed >= 0 && boss.GrenadeStats.initialSpeed >= 0 && clown.GrenadeStats.initialSpeed >= 0 && soldier.initialSpeed >= 0);
        }
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void APuppetShotDeadWhileLaughingChargesAgainWhenItComesBackFromThePool()
    {
        Launch();
        GameObject player = EnemyScene.Player(Vector3.zero);
        // The only cover is far off at z 90, so the returning puppet has nowhere to duck and runs
        // at the player.
        FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(0, 0, 90));
        EnemySpawn spawner = EnemyScene.Spawner(EnemyScene.Puppets(player, null, true));
        spawner.SpawnType01(0);
        EnemyAi puppet = EnemyScene.OnScreen<EnemyAi>().Single();
        // "Laugh" goes straight to the object. The 1.5 seconds let the laugh be under way when the
        // shot lands.
        puppet.gameObject.SendMessage("Laugh");
        EngineLoop.Run(1.5f);
        Assert.True(EnemyScene.Shoot(puppet, "ApplyDamage", 100));
        EngineLoop.Run(3f);
        Assert.False(puppet.gameObject.active);

        spawner.SpawnType01(0);
        // The pool hands back the same puppet, so any state left from the laugh would show.
        Assert.Same(puppet, EnemyScene.OnScreen<EnemyAi>().Single());
        Vector3 back = puppet.transform.position;
        EngineLoop.Run(1f);
        // Within one second the puppet must come more than 5 units nearer the player. A puppet
        // still stuck in its laugh would not move.
        Assert.True(Vector3.Distance(back, player.transform.position) - Vector3.Distance(puppet.transform.position, player.transform.position) > 5);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void AZombieFallsAndGetsUpWithHalfItsPoints_ShotsAtItWhileItLiesMiss_ItsLastDeathCounts()
    {
        GameManager manager = Launch();
        GameObject player = EnemyScene.Player(Vector3.zero);
        CentralController drops = EnemyScene.Drops("Drop");
        EnemySpawn spawner = EnemyScene.Spawner(EnemyScene.Pool("Zombie", pool =>
        {
            // Layer 11 lets Shoot's ray strike the zombie.
            GameObject zombie = EnemyScene.Template("Zombie", 11);
            ZombieEnemy enemy = zombie.AddComponent<ZombieEnemy>();
            enemy.boxCollider = zombie.AddComponent<BoxCollider>();
            enemy.EnemyAI = zombie.AddComponent<EnemyAI07Zombie>();
            (enemy.target, enemy.UnspawnController, enemy.PelvisTransform) = (player.GetComponent<Player>(), pool, zombie.transform);
            // Every drop and effect pool points at one shared "Drop" pool, since the test only
            // counts kills.
            enemy.MoneyController = enemy.AmmoController = enemy.DropController = enemy.ccExplode = enemy.ccFire = drops;
            (enemy.PuppetM, enemy.PuppetShadow, enemy.PompaSprite, enemy.PompaSpriteBody) = (EnemyScene.Part(zombie, "Model"), EnemyScene.Part(zombie, "Shadow"), EnemyScene.Part(zombie, "Pompa"), EnemyScene.Part(zombie, "PompaBody"));
            enemy.HeadExplosionSprite = EnemyScene.Part(zombie, "HeadExplosion").AddComponent<PackedSprite>();
            enemy.HitSounds = new[] { new AudioClip() };
            return zombie;
        }));

        spawner.SpawnType01(0);
        ZombieEnemy zombie = EnemyScene.OnScreen<ZombieEnemy>().Single();
        // With ZombieCount at 1, the first death is a fake one and the zombie gets up again.
        zombie.ZombieCount = 1;
        EngineLoop.Run(0.5f);
        // 200 damage fells the zombie. Half a second later it lies in a fake death, and a second
        // shot of 200 cannot reach it.
        Assert.True(EnemyScene.Shoot(zombie, "ApplyDamage", 200));
        EngineLoop.Run(0.5f);
        Vector3 fallen = zombie.transform.position;
        Assert.True(zombie.EnemyAI.FakeDeath);
        Assert.False(EnemyScene.Shoot(zombie, "ApplyDamage", 200));
        EngineLoop.Run(0.6f);
        // During its fake death (0.6 s on) it has not moved.
        Assert.Equal(fallen, zombie.transform.position);

        EngineLoop.Run(0.5f);
        Assert.False(zombie.EnemyAI.FakeDeath);
        // After 1.6 seconds in all it is up and has left the spot where it fell.
        Assert.NotEqual(fallen, zombie.transform.position);
        // It comes back with 100 hit points and ZombieCount at 0, and the fall is not counted as a
        // kill.
        Assert.Equal((100f, 0, 0), (zombie.hitPoints, zombie.ZombieCount, manager.kills));
        // 100 damage now kills it for good: one kill and the zombie back in its pool.
        Assert.True(EnemyScene.Shoot(zombie, "ApplyDamage", 100));
        EngineLoop.Run(3f);
        Assert.Equal((1, 0), (manager.kills, manager.EnemysOnScreen));
        Assert.False(zombie.gameObject.active);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void AKartDrivesIntoThePlayerAndBlowsUpWithoutAKill_AShotDownKartCountsOnceHoweverOftenItIsHit()
    {
        GameManager manager = Launch();
        // The player stands at z 32, 8 units in front of the spawn points at z 40.
        GameObject player = EnemyScene.Player(new Vector3(0, 0, 32));
        CentralController explosions = EnemyScene.Drops("Explosion");
        EnemySpawn spawner = EnemyScene.Spawner(EnemyScene.Pool("Kart", pool =>
        {
            GameObject kart = EnemyScene.Template("Kart", 11);
            kart.AddComponent<BoxCollider>();
            // The kart moves through NavigationAgentComponent and takes its speed from the
            // SteeringAgentComponent added below.
            kart.AddComponent<NavigationAgentComponent>();
            DamageReciverCar damage = kart.AddComponent<DamageReciverCar>();
            (damage.Kart, damage.ccExplode, damage.Pool) = (EnemyScene.Part(kart, "Model"), explosions, pool);
            damage.Kart.AddComponent<Animation>();
            Enemy12CarSimplePath ai = kart.AddComponent<Enemy12CarSimplePath>();
            (ai.DamageRecive, ai.KartAnimation, ai.CarController, ai.ccExplode) = (damage, damage.Kart, pool, explosions);
            (ai.m_chaseObject, ai.EnemyPosition, ai.EnemyBehind) = (player, kart.transform, EnemyScene.Part(kart, "Behind"));
            // The kart's one patrol point lies behind the spawn points at z 60.
            ai.PatrolPoints = new[] { EnemyScene.Point("Patrol", new Vector3(0, 0, 60)).gameObject };
            ai.Steering = kart.AddComponent<SteeringAgentComponent>();
            return kart;
        }));

        spawner.SpawnType01(0);
        DamageReciverCar first = EnemyScene.OnScreen<DamageReciverCar>().Single();
        EngineLoop.Run(3f);
        // Within 3 seconds the kart has reached the player and dealt 12 damage, and its blast
        // counts as no kill.
        Assert.Equal(12f, EnemyScene.Taken(player));
        Assert.Equal((0, 0), (manager.kills, manager.EnemysOnScreen));
        EngineLoop.Run(1f);
        // A second later the kart is switched off, back in its pool.
        Assert.False(first.gameObject.active);

        spawner.SpawnType01(0);
        DamageReciverCar kart = EnemyScene.OnScreen<DamageReciverCar>().Single();
        // The kart's model is on again, so a kart that blew up comes back whole.
        Assert.True(kart.Kart.active);
        Assert.True(EnemyScene.Shoot(kart, "ApplyDamage", 100));
        // The second shot still strikes the kart's collider, yet the counts below show one kill.
        Assert.True(EnemyScene.Shoot(kart, "ApplyDamage", 100));
        EngineLoop.Run(2f);
        // One kill, an empty screen and a score of 35. The player's damage is still 12, so a kart
        // shot down deals no more.
        Assert.Equal((1, 0, 35), (manager.kills, manager.EnemysOnScreen, manager.Score));
        Assert.Equal(12f, EnemyScene.Taken(player));
        Assert.False(kart.gameObject.active);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class BossTests : SceneTest
{
    [Fact]
    public void BossModeBringsTheBossOut_ItChargesBehindItsShieldAndPunches_ItsLastHitEndsTheBossLevel()
    {
        // Boss mode and chapter one are set on the manager, and the level's enemies come from a
        // pool of boss clones.
        Level l = Level.Start(m => m.BossMode = m.Chapter01 = true, enemies: player => EnemyScene.Pool("Boss", pool =>
        {
            GameObject boss = EnemyScene.Template("Boss", 11);
            boss.AddComponent<BoxCollider>();
            EnemyAI08BossLite ai = boss.AddComponent<EnemyAI08BossLite>();
            ai.DamageReciver = boss.AddComponent<DamageReciverBoss>();
            (ai.DamageReciver.Pool, ai.CameraRecoil, ai.GrenadeStats) = (pool, boss.AddComponent<camRecoil>(), boss.AddComponent<GrenadeStats>());
            (ai.EnemyBehind, ai.LastCoverPoint) = (EnemyScene.Part(boss, "Behind"), boss.transform);
            return boss;
        }));
        GameManager manager = l.manager;
        GameObject player = l.player.gameObject;
        // The player stands 58 units in front of the cover at z 90.
        player.transform.position = new Vector3(0, 0, 32);
        FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(0, 0, 90));
        EngineLoop.Run(6f);
        // After 6 seconds no boss is out yet.
        Assert.Empty(EnemyScene.OnScreen<DamageReciverBoss>());

        DamageReciverBoss boss = null;
        // Up to 30 more frames run, until a boss is out with its shield up.
        for (int frame = 0; frame < 30 && !(boss && boss.Shield); frame++)
        {
            EngineLoop.Frame();
            boss = EnemyScene.OnScreen<DamageReciverBoss>().SingleOrDefault();
        }
        Assert.True(EnemyScene.Shoot(boss, "ApplyDamage", 1000));
        // A shot of 1000 with the shield up leaves all 1000 hit points, and the boss is still on
        // screen.
        Assert.Equal((1000f, 1), (boss.hitPoints, manager.EnemysOnScreen));

        // Up to 60 frames run until the player is hit. The punch deals 5, and the shield is then
        // down.
        for (int frame = 0; frame < 60 && EnemyScene.Taken(player) == 0; frame++) EngineLoop.Frame();
        Assert.Equal(5f, EnemyScene.Taken(player));
        Assert.False(boss.Shield);
        EnemyScene.Shoot(boss, "ApplyDamage", 600);
        // 600 to the body and 400 to the head make up the boss's 1000 points, so one frame later
        // it is dead.
        EnemyScene.Shoot(boss, "ApplyHeadDamage", 400);
        EngineLoop.Frame();

        // The boss kill scores 1000, and it ends the boss level.
        Assert.Equal((1, 1000, 0), (manager.BossKills, manager.Score, manager.EnemysOnScreen));
        Assert.True(manager.LevelComplete);
        Assert.False(boss.gameObject.active);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void AfterTheCakeTimesOutTheBossWalksOnAtItsOwnPace()
    {
        Launch();
        // The player stands 300 units behind the origin and the cover 600 in front, so the boss
        // has far to walk either way.
        EnemyScene.Player(new Vector3(0, 0, -300));
        FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(0, 0, 600));
        EnemyAI08BossLite boss = FirstScene.AddScript<EnemyAI08BossLite>("Boss", b =>
        {
            b.gameObject.AddComponent<Animation>();
            b.gameObject.AddComponent<AudioSource>();
            b.DamageReciver = b.gameObject.AddComponent<DamageReciverBoss>();
        });
        // The cake is 300 units to the side, tagged "Cake".
        new GameObject("Cake") { tag = "Cake" }.transform.position = new Vector3(300, 0, 0);
        EngineLoop.Run(1f);

        // DynamitCake is sent to the boss. 10.5 seconds later the cake's effect is taken as over.
        boss.gameObject.SendMessage("DynamitCake");
        EngineLoop.Run(10.5f);
        float z = boss.transform.position.z;
        EngineLoop.Run(1f);
        // Over the next second the boss moves 7 to 11 units along z.
        Assert.InRange(boss.transform.position.z - z, 7, 11);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class PerkEffectTests : SceneTest
{
    [Fact]
    public void TheCakeDrawsTheBoss_TheCapeHidesThePlayer_TheLevelEndStopsThePuppets_TheRedButtonKillsThem_AShieldHoldsAndASecondCapeSoonAfterIsIgnored()
    {
        GameManager manager = Launch();
        GameObject player = EnemyScene.Player(Vector3.zero);
        FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(0, 0, 90));
        // The puppets and the boss hang under this object, so what EnemysWinBroadcast sends
        // reaches them.
        EnemysWinBroadcast enemies = FirstScene.AddScript<EnemysWinBroadcast>("Enemies", e => { });
        EnemySpawn spawner = EnemyScene.Spawner(EnemyScene.Puppets(player, enemies.transform, true));
        EnemyAI08BossLite boss = FirstScene.AddScript<EnemyAI08BossLite>("Boss", b =>
        {
            b.transform.parent = enemies.transform;
            b.gameObject.AddComponent<Animation>();
            b.gameObject.AddComponent<AudioSource>();
            b.DamageReciver = b.gameObject.AddComponent<DamageReciverBoss>();
            // The boss is switched off so it stays put. Its shield is set by hand below.
            b.enabled = false;
        });
        boss.DamageReciver.Shield = true;
        spawner.SpawnType01(0);
        spawner.SpawnType01(0);
        GameObject cake = new GameObject("Cake") { tag = "Cake" };

        enemies.EnemyCake();
        // EnemyCake points the boss at the cake and sets its Cake flag at once.
        Assert.Equal((cake.transform, true), (boss.target, boss.Cake));
        UnityEngine.Object.Destroy(cake);
        EngineLoop.Run(0.1f);
        // Once the cake is destroyed, a tenth of a second brings the boss back to the player and
        // clears its flag.
        Assert.Equal((player.transform, false), (boss.target, boss.Cake));

        enemies.StartCoroutine(enemies.Invisible(5));
        // The cape is on as soon as the coroutine starts.
        Assert.True(boss.PlayerCape);
        EngineLoop.Run(8f);
        enemies.StartCoroutine(enemies.Invisible(5));
        // A second cape 8 seconds after the first leaves PlayerCape off.
        Assert.False(boss.PlayerCape);

        enemies.StopAllPuppets();
        EngineLoop.Run(1.1f);
        // 1.1 seconds after StopAllPuppets, both puppets laugh and play "winningJoy".
        Assert.Equal(2, EnemyScene.OnScreen<EnemyAi>().Count(p => p.LaughEnemy && p.animation.IsPlaying("winningJoy")));

        enemies.StartCoroutine(enemies.AllEnemyDie());
        EngineLoop.Run(3f);
        // AllEnemyDie kills both puppets: 2 kills, and no EnemyController left on screen.
        Assert.Equal((2, 0, 0), (manager.kills, manager.EnemysOnScreen, EnemyScene.OnScreen<EnemyController>().Length));
        // The shield holds the boss at its full 1000 points.
        Assert.Equal(1000f, boss.DamageReciver.hitPoints);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class DestructibleCoverTests : SceneTest
{
    static T Cover<T>(Action<T, PackedSprite> sprites) where T : MonoBehaviour
    {
        return FirstScene.AddScript<T>("Cover", c =>
        {
            // Layer 13 keeps cover off the 1 << 11 mask of Shoot, so these covers are hit only
            // through Fire.
            c.gameObject.layer = 13;
            // A 3 by 2 by 1 box, whose size and centre the asserts check as parts break away.
            c.gameObject.AddComponent<BoxCollider>().size = new Vector3(3, 2, 1);
            sprites(c, EnemyScene.Part(c.gameObject, "Sprite").AddComponent<PackedSprite>());
        });
    }

    static void Fire(Component cover, string part, float damage)
    {
        // The part's message goes up from the cover's collider with the damage as argument, with
        // no ray cast.
        cover.GetComponent<Collider>().SendMessageUpwards(part, damage, SendMessageOptions.DontRequireReceiver);
    }

    [Fact]
    public void CoversBreakLeftMiddleAndRightUnderFire_APartAlreadyGoneTakesNoMore()
    {
        // The bush uses one sprite both as itself and as its shadow.
        DestructibleBush bush = Cover<DestructibleBush>((b, s) => (b.DestructBushSprite, b.DestructShadow) = (s, s));
        SpriteDestruct wall = Cover<SpriteDestruct>((w, s) => (w.DestructBushSprite, w.DestructShadow, w.Parking) = (s, s, true));
        SpriteDestructnoShadow crate = Cover<SpriteDestructnoShadow>((c, s) => c.DestructBushSprite = s);
        EngineLoop.Frame();
        BoxCollider bushBox = (BoxCollider)bush.collider;

        Fire(bush, "DestroyLeft", 150);
        // 150 to the left breaks it: animation 1, and the box shrinks from 3 to 1.5 wide with its
        // centre moved to x 1.
        Assert.Equal((true, 1, 1.5f, 1f), (bush.left, bush.DestructBushSprite.playingAnim, bushBox.size.x, bushBox.center.x));
        Fire(bush, "DestroyLeft", 150);
        // A second blow to the part already gone leaves the box as it was.
        Assert.Equal((1.5f, 1f), (bushBox.size.x, bushBox.center.x));
        Fire(bush, "DestroyMid", 149);
        // 149 to the middle is not enough. One more point (150 in all) breaks it.
        Assert.False(bush.middle);
        Fire(bush, "DestroyMid", 1);
        Assert.Equal((true, 5), (bush.leftmiddle, bush.DestructBushSprite.playingAnim));
        Fire(bush, "DestroyRight", 150);
        // With left, middle and right gone the bush is destroyed and plays animation 6.
        Assert.Equal((true, 6), (bush.destroyed, bush.DestructBushSprite.playingAnim));

        Fire(wall, "DestroyMid", 100);
        // The wall's Parking flag is set. A middle hit of 100 plays animation 2 and leaves the box
        // 2.04 high.
        Assert.Equal((true, 2, 2.04f), (wall.middle, wall.DestructBushSprite.playingAnim, ((BoxCollider)wall.collider).size.y));
        Fire(crate, "DestroyRight", 1);
        Fire(crate, "DestroyLeft", 1);
        // The crate breaks at 1 damage a side. Right then left gives leftright and animation 7.
        Assert.Equal((true, 7), (crate.leftright, crate.DestructBushSprite.playingAnim));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class StrongEnemyTests : SceneTest
{
    [Fact]
    public void TheStrongOneWaitsForThePlayerToComeNearThenWalksUpAndPunches_ShotDeadItPunchesNoMore()
    {
        GameManager manager = Launch();
        // The player stands at z 15, 25 units from the spawn points at z 40.
        GameObject player = EnemyScene.Player(new Vector3(0, 0, 15));
        FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(0, 0, 90));
        FirstScene.AddScript<AutoWayPoint>("WayPoint", w => w.transform.position = new Vector3(10, 0, 90));
        EnemySpawn spawner = EnemyScene.Spawner(EnemyScene.Puppets(player, null, false, puppet =>
        {
            EnemyAI05StrongOld strong = puppet.AddComponent<EnemyAI05StrongOld>();
            (strong.MinSpeed, strong.MaxSpeed, strong.EnemyPosition, strong.EnemyBehind) = (3, 6, puppet.transform, EnemyScene.Part(puppet, "Behind"));
        }));
        spawner.SpawnType01(0);
        EnemyAI05StrongOld strong = EnemyScene.OnScreen<EnemyAI05StrongOld>().Single();
        Vector3 start = strong.transform.position;

        EngineLoop.Run(3f);
        // For 3 seconds the strong one stays on its spawn point and deals no damage.
        Assert.Equal((start, 0f), (strong.transform.position, EnemyScene.Taken(player)));

        // Moving the player to z 32 puts it 8 units from the spawn point.
        player.transform.position = new Vector3(0, 0, 32);
        for (int frame = 0; frame < 150 && EnemyScene.Taken(player) == 0; frame++) EngineLoop.Frame();
        Assert.Equal(4f, EnemyScene.Taken(player));
        // Before punching, the strong one must have walked more than 2 units toward the player.
        Assert.True(Vector3.Distance(strong.transform.position, player.transform.position) < Vector3.Distance(start, player.transform.position) - 2);

        Assert.True(EnemyScene.Shoot(strong, "ApplyDamage", 100));
        EngineLoop.Run(3f);
        // After it is shot dead the damage stays at 4, and its death counts one kill.
        Assert.Equal((4f, 1), (EnemyScene.Taken(player), manager.kills));
        Assert.False(strong.gameObject.active);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class CoverEnemyTests : SceneTest
{
    /// <summary>
    /// Builds either melee AI without a pool. The last cover points lie far off at (100, 0, 100),
    /// and the damage per blow is given.
    /// </summary>
    static T Melee<T>(string name, Vector3 at, float damage) where T : MonoBehaviour
    {
        return FirstScene.AddScript<T>(name, p =>
        {
            p.gameObject.AddComponent<Animation>();
            p.gameObject.AddComponent<AudioSource>();
            p.transform.position = at;
            p.transform.rotation = Quaternion.Euler(0, 180, 0);
            dynamic ai = p; // the two AIs have the same fields
            ai.MinSpeed = 5;
            ai.MaxSpeed = 10;
            ai.damage = damage;
            ai.EnemyBehind = EnemyScene.Part(p.gameObject, "Behind");
            ai.LastCoverPoint = ai.LastCoverPoint02 = EnemyScene.Point("Last", new Vector3(100, 0, 100));
        });
    }

    [Fact]
    public void TheRunnerDucksAtACoverAndChargesPastTheLast_TheGuardByThePlayerStrikesAfterItsWatch_DeadOnesStrikeNoMore()
    {
        Launch();
        GameObject player = EnemyScene.Player(Vector3.zero);
        foreach (float z in new[] { 55f, 35f })
            FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(0, 0, z));
        EnemyAiController runner = Melee<EnemyAiController>("Runner", new Vector3(0, 0, 70), 4);
        // The guard starts at (3, 0, 3), next to the player, and deals 1 a blow. The runner comes
        // from z 70 and deals 4.
        EnemyCoverAi guard = Melee<EnemyCoverAi>("Guard", new Vector3(3, 0, 3), 1);

        bool ducked = false;
        for (int frame = 0; frame < 210; frame++)
        {
            EngineLoop.Frame();
            ducked |= runner.animation.IsPlaying("duck");
        }
        Assert.True(ducked);
        // After 210 frames the only damage is the guard's 1, so the runner has not struck yet.
        Assert.Equal(1f, EnemyScene.Taken(player));
        guard.gameObject.SendMessage("EnemyAiDie", SendMessageOptions.DontRequireReceiver);

        // The guard is dead, so the next rise in damage can only be the runner's 4, giving 5. Up
        // to 600 frames are allowed for it.
        for (int frame = 0; frame < 600 && EnemyScene.Taken(player) == 1; frame++) EngineLoop.Frame();
        Assert.Equal(5f, EnemyScene.Taken(player));
        runner.gameObject.SendMessage("EnemyAiDie", SendMessageOptions.DontRequireReceiver);
        EngineLoop.Run(15f);
        // Fifteen seconds after the runner's death, the damage is still 5.
        Assert.Equal(5f, EnemyScene.Taken(player));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheGuardDucksAtItsCoverOnceThenHeadsForTheNext()
    {
        Launch();
        EnemyScene.Player(Vector3.zero);
        foreach (float z in new[] { 55f, 35f })
            FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(0, 0, z));
        // The guard starts at z 57, two units behind the cover at z 55.
        EnemyCoverAi guard = Melee<EnemyCoverAi>("Guard", new Vector3(0, 0, 57), 1);

        int ducks = 0;
        for (int frame = 0; frame < 450; frame++)
        {
            bool ducking = guard.animation.IsPlaying("duck");
            EngineLoop.Frame();
            // A duck counts when "duck" is off before a frame and on after it, so a duck held over
            // many frames counts once.
            if (!ducking && guard.animation.IsPlaying("duck")) ducks++;
        }
        Assert.Equal(1, ducks);
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class GrenadeTests : SceneTest
{
    [Fact]
    public void TheSoldiersFirstGrenadeFliesOverThePlayer_TheSecondIsAimedFromTheDistanceAndHurts_OutOfGrenadesHeThrowsNoMore()
    {
        GameManager manager = Launch();
        manager.Chapter01 = true;
        GameObject player = EnemyScene.Player(Vector3.zero);
        // The ground is layer 12, a 400 by 400 slab whose top lies at y 0.
        GameObject ground = new GameObject("Ground") { layer = 12 };
        (ground.transform.position, ground.AddComponent<BoxCollider>().size) = (new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400));
        // A speed of 60 and height of 8 carry the soldier's first grenade far over the player.
        GrenadeStats stats = FirstScene.AddScript<GrenadeStats>("SoldierStats", s => (s.initialSpeed, s.Hight) = (60, 8));
        CentralController explosions = EnemyScene.Drops("Explosion");
        CentralController grenades = EnemyScene.Pool("Grenade", pool =>
        {
            GameObject template = EnemyScene.Template("Grenade");
            template.AddComponent<Rigidbody>();
            template.AddComponent<SphereCollider>();
            template.AddComponent<MeshRenderer>();
            Grenade grenade = template.AddComponent<Grenade>();
            (grenade.GrenadeStats, grenade.ccThrown, grenade.ccExplode, grenade.EnemySoldier, grenade.Lobby) = (stats, pool, explosions, true, true);
            return template;
        }, null, false);
        EnemyShootGrenade soldier = FirstScene.AddScript<EnemyShootGrenade>("Soldier", s =>
        {
            (s.transform.position, s.transform.rotation) = (new Vector3(0, 1, 25), Quaternion.Euler(0, 180, 0));
            (s.EnemyPosition, s.ccThrown, s.EnemySoldier, s.ammoCount) = (s.transform, grenades, true, 1);
        });

        soldier.BroadcastMessage("EnemyFire", SendMessageOptions.DontRequireReceiver);
        EngineLoop.Run(3f);
        // Sorting the blasts' z ascending puts the farthest one behind the player (most negative
        // z) first.
        float[] blasts = EnemyScene.OnScreen<Transform>().Where(t => t.name == "Explosion(Clone)").Select(t => t.position.z).OrderBy(z => z).ToArray();
        Assert.Equal(2, blasts.Length);
        Assert.True(blasts[0] < -50, "the first lands far behind the player");
        // The second blast lands between z 5 and 20, close enough to cost the player 2.
        Assert.InRange(blasts[1], 5, 20);
        Assert.Equal(2f, EnemyScene.Taken(player));

        soldier.BroadcastMessage("EnemyFire", SendMessageOptions.DontRequireReceiver);
        EngineLoop.Run(3f);
        // A second EnemyFire adds no blast, so the count stays 2.
        Assert.Equal(2, EnemyScene.OnScreen<Transform>().Count(t => t.name == "Explosion(Clone)"));
        Assert.Equal(2f, EnemyScene.Taken(player));
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void AGrenadeThatDropsOnThePlayerAndThenTheGroundHurtsOnce_ItsNextThrowFromThePoolHurtsAgain()
    {
        GameManager manager = Launch();
        manager.Chapter01 = true;
        GameObject player = EnemyScene.Player(Vector3.zero);
        GameObject ground = new GameObject("Ground") { layer = 12 };
        (ground.transform.position, ground.AddComponent<BoxCollider>().size) = (new Vector3(0, -1, 0), new Vector3(400, 1, 400));
        // Speed and height 0, so the pooled projectile simply drops where it is placed.
        EnemyShootGrenade thrower = FirstScene.AddScript<EnemyShootGrenade>("Thrower", s => (s.initialSpeed, s.Hight) = (0, 0));
        CentralController grenades = EnemyScene.Pool("Grenade", pool =>
        {
            GameObject template = EnemyScene.Template("Grenade");
            template.AddComponent<Rigidbody>();
            template.AddComponent<SphereCollider>();
            template.AddComponent<MeshRenderer>();
            GrenadeProjectile projectile = template.AddComponent<GrenadeProjectile>();
            (projectile.EnemyShoot, projectile.ccThrown, projectile.ccExplode, projectile.Lobby) = (thrower, pool, EnemyScene.Drops("Explosion"), true);
            return template;
        }, null, false);

        // The grenade is placed 3 units straight above the player. The clone is out as soon as the
        // coroutine starts, as the next line finds it.
        grenades.StartCoroutine(grenades.SpawnPrefab(new Vector3(0, 3, 0), Quaternion.identity));
        GrenadeProjectile grenade = EnemyScene.OnScreen<GrenadeProjectile>().Single();
        EngineLoop.Run(3.5f);
        // It hurts 8 once, though it touches the player and then the ground, and it is back in its
        // pool after 3.5 seconds.
        Assert.Equal((8f, false), (EnemyScene.Taken(player), grenade.gameObject.active));
        grenades.StartCoroutine(grenades.SpawnPrefab(new Vector3(0, 3, 0), Quaternion.identity));
        // The second throw gets the same instance back, and it hurts another 8, for 16 in all.
        Assert.Same(grenade, EnemyScene.OnScreen<GrenadeProjectile>().Single());
        EngineLoop.Run(3.5f);
        Assert.Equal(16f, EnemyScene.Taken(player));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class ClownBossTests : SceneTest
{
    /// <summary>The clown: skates, throws, blows fireballs, opens its umbrella and rides the elevators.</summary>
    static CentralController Clowns(GameObject player, Transform[] elevators)
    {
        CentralController grenades = EnemyScene.Pool("ClownGrenade", c => EnemyScene.Template("ClownGrenade"), null, false);
        // The fireball speed is 20, and the fireball flies with no gravity.
        GrenadeStats fireStats = FirstScene.AddScript<GrenadeStats>("FireBallStats", s => s.initialSpeed = 20);
        CentralController blasts = EnemyScene.Drops("FireBlast");
        CentralController fireballs = EnemyScene.Pool("FireBall", pool =>
        {
            GameObject template = EnemyScene.Template("FireBall");
            template.AddComponent<Rigidbody>().useGravity = false;
            template.AddComponent<SphereCollider>();
            template.AddComponent<MeshRenderer>();
            Grenade fireball = template.AddComponent<Grenade>();
            (fireball.GrenadeStats, fireball.ccThrown, fireball.ccExplode, fireball.ClownFireBall, fireball.Lobby) = (fireStats, pool, blasts, true, true);
            return template;
        }, null, false);
        return EnemyScene.Pool("Clown", pool =>
        {
            GameObject clown = EnemyScene.Template("Clown", 11);
            clown.AddComponent<BoxCollider>();
            foreach (var (clip, length) in new[] { ("Throw", 3f), ("BlowFire", 2f), ("Protect_Open", 1.5f), ("Protect_Close", 1.5f) })
                clown.animation.AddClip(new AnimationClip { length = length }, clip);
            SkateClownEnemy ai = clown.AddComponent<SkateClownEnemy>();
            ai.DamageReciver = clown.AddComponent<DamageReciverBoss>();
            ai.DamageReciver.Pool = pool;
            (ai.CameraRecoil, ai.GrenadeStats) = ((camRecoil)player.GetComponentInChildren(typeof(camRecoil)), clown.AddComponent<GrenadeStats>());
            ai.Grenade = clown.AddComponent<EnemyShootGrenade>();
            (ai.Grenade.EnemyPosition, ai.Grenade.ccThrown) = (clown.transform, grenades);
            GameObject flame = EnemyScene.Part(clown, "Flame");
            flame.AddComponent<ParticleEmitter>();
            ai.Flame = flame.AddComponent<FlameThrowerParticle>();
            ai.Flame.ClownBoss = true;
            (ai.PuppetM, ai.EnemyBehind, ai.EnemyPosition, ai.ccThrown) = (EnemyScene.Part(clown, "Model"), EnemyScene.Part(clown, "Behind"), clown.transform, fireballs);
            ai.EnemyFireBallPosition = EnemyScene.Part(clown, "Mouth").transform;
            // The mouth sits 0.5 up and 2 in front of the clown, where the fireball starts.
            ai.EnemyFireBallPosition.localPosition = new Vector3(0, 0.5f, 2);
            GameObject umbrella = EnemyScene.Part(clown, "Umbrella");
            (umbrella.layer, umbrella.renderer.enabled) = (11, false);
            umbrella.AddComponent<Animation>();
            ai.Umbrella = umbrella.AddComponent<UmbrellaClownBoss>();
            (ai.Umbrella.Umbrella, ai.Umbrella.boxCollider) = (umbrella, umbrella.AddComponent<BoxCollider>());
            (ai.EnemyRespawner, ai.SpawnPoints) = ((EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn)), elevators);
            clown.SetActiveRecursively(false); // the umbrella's collider too: a prefab is not in the scene
            return clown;
        });
    }

    static Transform[] Elevators()
    {
        // Five points at x -20, -10, 0, 10 and 20, all at z 90, each with its elevator door.
        Transform[] points = Enumerable.Range(0, 5).Select(i => EnemyScene.Point("Elevator" + i, new Vector3(-20 + 10 * i, 0, 90))).ToArray();
        // Each elevator faces the player down the z axis.
        foreach (Transform point in points) point.rotation = Quaternion.Euler(0, 180, 0);
        EnemyScene.Elevators(points);
        return points;
    }

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    static void Until(Func<bool> done, float seconds)
    {
        // The loop counts 30 frames to a second, so Until(..., 10) allows up to 300 frames. The
        // assert fails if the condition never holds.
        for (int frame = 0; frame < seconds * 30 && !done(); frame++) EngineLoop.Frame();
        Assert.True(done());
    }

    [Fact]
    public void TheClownThrowsFromCoverThenHidesUnderItsUmbrella_ShotsAtTheOpenUmbrellaDoNothing_AfterTwoVolleysItRidesTheElevators()
    {
        Transform[] elevators = null;
        // `elevators` is set only when the enemies callback runs, and the asserts read it later.
        Level.Start(m => m.BossMode = m.Chapter01 = true, enemies: player => Clowns(player, elevators = Elevators()));
        foreach (float x in new[] { -15f, 15f })
            FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(x, 0, 60));
        SkateClownEnemy clown = null;
        // The clown comes out within 240 frames.
        for (int frame = 0; frame < 240 && !clown; frame++)
        {
            EngineLoop.Frame();
            clown = EnemyScene.OnScreen<SkateClownEnemy>().SingleOrDefault();
        }
        UmbrellaClownBoss umbrella = clown.Umbrella;
        Until(() => clown.DamageReciver.Shield && umbrella.Umbrella.renderer.enabled, 30);
        // The open umbrella's box is 1 by 3 by 1, and two clown grenades were thrown before it
        // opened.
        Assert.Equal(new Vector3(1, 3, 1), umbrella.boxCollider.size);
        Assert.Equal(2, EnemyScene.OnScreen<Transform>().Count(t => t.name == "ClownGrenade(Clone)"));
        Assert.True(EnemyScene.Shoot(clown, "ApplyDamage", 300));
        // With the umbrella open and the shield up, a 300 shot leaves all 1000 points.
        Assert.Equal(1000f, clown.DamageReciver.hitPoints);

        Until(() => !clown.DamageReciver.Shield, 10);
        // The closed umbrella is hidden and its box shrinks to zero, so the same 300 shot now
        // costs the clown 300.
        Assert.Equal((false, Vector3.zero), (umbrella.Umbrella.renderer.enabled, umbrella.boxCollider.size));
        Assert.True(EnemyScene.Shoot(clown, "ApplyDamage", 300));
        Assert.Equal(700f, clown.DamageReciver.hitPoints);

        Until(() => elevators.Any(e => e.GetChild(0).gameObject.active), 40);
        // Only one door is switched on, the one the clown enters.
        SpriteElevatorLobby entry = elevators.Select(e => e.GetComponentInChildren(typeof(SpriteElevatorLobby))).OfType<SpriteElevatorLobby>().Single(d => d.gameObject.active);
        // The clown fades out to alpha 0 as it enters, with the entry door shown and playing
        // animation 0.
        Until(() => clown.PuppetM.renderer.material.color.a == 0, 5);
        Assert.Equal((false, 0), (entry.Elavator.hidden, entry.Elavator.playingAnim));
        Until(() => clown.PuppetM.renderer.material.color.a == 1, 5);
        // Once the clown is back at full alpha, it stands at one of the first three elevators (x
        // -20, -10 or 0), matched to within 0.01.
        Transform exit = elevators.Take(3).Single(e => Mathf.Abs(e.position.x - clown.transform.position.x) < 0.01f);
        Assert.InRange(clown.transform.position.z, 88, 90);
        Assert.True(exit.GetChild(0).gameObject.active);
        Assert.Empty(EngineLoop.exceptions);
    }

    [Fact]
    public void TheClownsFireballFliesFlatAtThePlayerAndBurnsIt_OneThePlayerSidestepsFliesOnAndIsGone()
    {
        Launch();
        GameObject player = EnemyScene.Player(Vector3.zero);
        FirstScene.AddScript<AutoCoverPoint>("Cover", c => c.transform.position = new Vector3(0, 0, 500));
        // The spawner is made first with no pools, since the clown's prefab looks the spawner up.
        // It gets its pool list on the next line.
        EnemySpawn spawner = EnemyScene.Spawner();
        spawner.EnemyControllers = new[] { Clowns(player, Elevators()) };
        spawner.SpawnType01(0);
        SkateClownEnemy clown = EnemyScene.OnScreen<SkateClownEnemy>().Single();
        EngineLoop.Frame();

        clown.StartCoroutine(clown.BlowFireBall());
        // The flame is not yet burning when the coroutine starts. It must start within 2 seconds,
        // and the fireball follow within 2 more.
        Assert.False(clown.Flame.particleEmitter.emit);
        Until(() => clown.Flame.particleEmitter.emit, 2);
        Until(() => EnemyScene.OnScreen<Grenade>().Any(), 2);
        Grenade fireball = EnemyScene.OnScreen<Grenade>().Single();
        // The fireball flies with zero vertical speed, flat at the player.
        Assert.Equal(0f, fireball.rigidbody.velocity.y);
        Until(() => EnemyScene.Taken(player) > 0, 4);
        // The first fireball burns the player for 2, and three seconds later it is back in its
        // pool.
        Assert.Equal(2f, EnemyScene.Taken(player));
        EngineLoop.Run(3f);
        Assert.False(fireball.gameObject.active);

        clown.StartCoroutine(clown.BlowFireBall());
        Until(() => EnemyScene.OnScreen<Grenade>().Any(), 4);
        // Stepping 10 to the side, out of the fireball's line, leaves the damage at 2 after 8
        // seconds, and the fireball is gone.
        player.transform.position = new Vector3(10, 0, 0);
        EngineLoop.Run(8f);
        Assert.Equal(2f, EnemyScene.Taken(player));
        Assert.Empty(EnemyScene.OnScreen<Grenade>());
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class LastBossTests : SceneTest
{
    static void Hit(DamageReciverBoss boss, float damage)
    {
        // The damage goes up from the boss's own collider, with no ray, so no other collider can
        // come between.
        boss.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
    }

    [Fact]
    public void TwoBossesMustFall_TheBarShowsTheBossLastHit_TheFirstKillLeavesTheLevelRunning_TheLastEndsItInScene15()
    {
        // Setting "GameLevel" to 20 makes this the level whose boss win is stored as
        // "BossChapterOneOnLevel20".
        Level l = Level.Start(m => { m.BossMode = m.Chapter01 = true; PlayerPrefs.SetInt("GameLevel", 20); }, enemies: player => EnemyScene.Pool("Boss", pool =>
        {
            GameObject boss = EnemyScene.Template("Boss", 11);
            boss.AddComponent<BoxCollider>();
            boss.AddComponent<DamageReciverBoss>().Pool = pool;
            return boss;
        }));
        Level.Make<LobbySet>("Lobby", null, s => s.BossLiteLobby = true);
        BossHealthBar bar = Level.Make<BossHealthBar>("BossBar", null, b => b.HealthBarObject = EnemyScene.Part(b.gameObject, "Bar"));
        // One boss is out after 7 seconds, and a second within 5 more.
        EngineLoop.Run(7f);
        Assert.Single(EnemyScene.OnScreen<DamageReciverBoss>());
        EngineLoop.Run(5f);
        DamageReciverBoss[] bosses = EnemyScene.OnScreen<DamageReciverBoss>();
        // Two boss kills are needed, and the bar sits at x 94.5.
        Assert.Equal((2, 2, 94.5f), (bosses.Length, l.manager.BossKillsNeeded, bar.HealthBarObject.transform.position.x));

        Hit(bosses[0], 250);
        // 250 off a boss's 1000 points leaves the bar at 0.75.
        Assert.Equal(0.75f, bar.HealthBarObject.transform.localScale.y);
        Hit(bosses[1], 500);
        // The bar follows the boss hit last: 500 off the second leaves 0.5, whatever the first
        // boss still has.
        Assert.Equal(0.5f, bar.HealthBarObject.transform.localScale.y);

        // 750 more takes the first boss to 1000 lost. The level goes on, and scene 15 is not
        // loaded.
        Hit(bosses[0], 750);
        EngineLoop.Run(8f);
        Assert.Equal((1, false, 1), (l.manager.BossKills, l.manager.LevelComplete, l.manager.EnemysOnScreen));
        Assert.False(bosses[0].gameObject.active);
        Assert.DoesNotContain(15, Application.levelsLoaded);

        Hit(bosses[1], 500);
        // The second boss's last 500 ends the level, and the bar drops to 0.
        Assert.Equal((2, true, 0f), (l.manager.BossKills, l.manager.LevelComplete, bar.HealthBarObject.transform.localScale.y));
        EngineLoop.Run(8f);
        // Eight seconds later scene 15 is the last level loaded, and the boss win is stored as 1.
        Assert.Equal((15, 1), (Application.levelsLoaded.Last(), PlayerPrefs.GetInt("BossChapterOneOnLevel20")));
        Assert.Empty(EngineLoop.exceptions);
    }
}
