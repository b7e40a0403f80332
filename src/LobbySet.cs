/*
 * Runs one level area from the local position of Target. Start reads the Lobby, Corridor and
 * ParkingLevel flags and schedules a repeating check: the first runs after two seconds, then every
 * five. Each check moves the cover transforms. In corridor and parking areas it also narrows the
 * EnemySpawn spawn-point window to the band the target is in. The shared GameManager found in
 * Awake and Start gets area flags, boss-kill targets and enemy counters. SpawnTrash and
 * SpawnCarFirst place enemies through MainController.SpawnPrefab at SpawnPoints entries. In the
 * corridor they use the trash index window that SpawnFromPoints keeps current.
 */
using System;
using System.Collections;
[Serializable]
public class LobbySet : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Every repositioning method reads this local position. Local z picks the corridor and parking
    /// bands, and local x and z together pick the lobby layout.
    /// </summary>
    public UnityEngine.Transform Target;
    /// <summary>
    /// The cover transforms only have their local position changed. Corridor bands move just
    /// Cover01last, Cover02last, Cover01 and Cover02, so Cover03 to Cover06 keep their last
    /// positions there.
    /// </summary>
    public UnityEngine.Transform Cover01last;
    public UnityEngine.Transform Cover02last;
    public UnityEngine.Transform Cover01;
    public UnityEngine.Transform Cover02;
    public UnityEngine.Transform Cover03;
    public UnityEngine.Transform Cover04;
    public UnityEngine.Transform Cover05;
    public UnityEngine.Transform Cover06;
    /// <summary>
    /// Indexed directly. SpawnCarFirst needs at least four entries. Parking spawns switch on the
    /// chosen point's first child, so those entries need one.
    /// </summary>
    public UnityEngine.Transform[] SpawnPoints;
    public UnityScript.Lang.Array SpawnNumbers = new UnityScript.Lang.Array();
    public CentralController MainController;
    GameManager manager;
    public bool Lobby;
    public bool Corridor;
    public bool ParkingLevel;
    public int TrashSpawnPoint;
    /// <summary>
    /// Index window for corridor trash spawns, kept current by SpawnFromPoints. The end is
    /// exclusive in Random.Range, so a window of 0 to 1 always yields index 0.
    /// </summary>
    public int TrashSpawnPointStart;
    public int TrashSpawnPointEnd;
    EnemySpawn ESpawn;
    public bool BossMode;
    public bool BossLiteLobby;
    public bool ThreeBosses;
    /// <summary>
    /// Holds the latest SpawnTrash pick. Later waits in the same call reuse SpawnLength from here.
    /// </summary>
    public int SpawnPick;
    public int SpawnLength;
    public virtual void Awake()
    {
        // Awake runs before any Start in the scene, so the street and lobby flags and the cleared
        // TrashShoterLive are set before other components start.
        this.manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        // Only corridor areas look up EnemySpawn here. Start looks it up again for corridor and
        // parking areas, which are the areas that use ESpawn.
        if (Corridor) ESpawn = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
        this.manager.Street = true;
        this.manager.Lobby = true;
        this.manager.TrashShoterLive = false;
    }
    public virtual void Start()
    {
        this.manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        this.manager.Street = true;
        this.manager.Lobby = true;
        // A plain lobby area reshuffles its covers with MoveCoverPoints. Corridor and parking
        // areas use their own banded methods instead.
        if (Lobby && !Corridor && !ParkingLevel)
        {
            InvokeRepeating("MoveCoverPoints",2,5);
        }
        if (Corridor)
        {
            this.manager.Corridor = true;
            ESpawn = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
            InvokeRepeating("SpawnFromPoints", 2, 5);
        }
        if (ParkingLevel)
        {
            this.manager.ParkingLevel = true;
            ESpawn = (EnemySpawn)UnityEngine.Object.FindObjectOfType(typeof(EnemySpawn));
            InvokeRepeating("MoveCoverPointsParking", 2, 5);
        }
        // Resetting BossKills here starts each boss area's kill count from zero.
        if (BossLiteLobby)
        {
            this.manager.BossKills = 0;
            this.manager.BossKillsNeeded = 2;
        }
        // This block runs after the BossLiteLobby one, so if both flags are set the target of four
        // kills wins.
        if (ThreeBosses)
        {
            this.manager.BossKills = 0;
            this.manager.BossKillsNeeded = 4;
        }
        // The five-second wait inside puts the first parking spawns after the first cover move,
        // which runs at two seconds.
        if (ParkingLevel) StartCoroutine(SpawnCarFirst());
    }
    /// <summary>
    /// Acts only when Level02 is exactly 21. It spawns at SpawnPoints[0], then two seconds later at
    /// SpawnPoints[3]. Each time it switches on that point's first child, calls ElevatorOpen and
    /// adds one to both enemy counters.
    /// </summary>
    public virtual IEnumerator SpawnCarFirst()
    {
        yield return new UnityEngine.WaitForSeconds(5);
        if (this.manager.Level02 == 21)
        {
            UnityEngine.Vector3 Minespot = SpawnPoints[0].transform.position;
            SpawnPoints[0].transform.GetChild(0).gameObject.active = true;
            ESpawn.ElevatorOpen();
            // The spawn coroutine is started on MainController, so it runs under that component
            // rather than this one.
            MainController.StartCoroutine(MainController.SpawnPrefab(Minespot, this.transform.rotation));
            this.manager.TrashShoterLive = true;
            this.manager.EnemysOnScreen = manager.EnemysOnScreen + 1;
            this.manager.EnemysSpawned = manager.EnemysSpawned + 1;
            yield return new UnityEngine.WaitForSeconds(2);
            Minespot = SpawnPoints[3].transform.position;
            SpawnPoints[3].transform.GetChild(0).gameObject.active = true;
            ESpawn.ElevatorOpen();
            MainController.StartCoroutine(MainController.SpawnPrefab(Minespot, this.transform.rotation));
            this.manager.TrashShoterLive = true;
            this.manager.EnemysOnScreen = manager.EnemysOnScreen + 1;
            this.manager.EnemysSpawned = manager.EnemysSpawned + 1;
        }
    }
    /// <summary>
    /// Bands by Target local z: below 95, 95 to below 130, 130 to below 175, 175 to below 225, and
    /// 225 or more. Each band sets the EnemySpawn window, the trash window and four cover
    /// positions. For z = 140 the third band applies: enemy points 3 to 11, and trash picks of 1 or
    /// 2.
    /// </summary>
    public virtual void SpawnFromPoints()
    {
        if (!(Target.transform.localPosition.z >= 95))
        {
            ESpawn.SpawnPointStart = 0;
            ESpawn.SpawnPointEnd = 4;
            // In boss mode the first band leaves out spawn point 0.
            if (BossMode) ESpawn.SpawnPointStart = 1;
            TrashSpawnPointStart = 0;
            TrashSpawnPointEnd = 1;
            Cover01last.transform.localPosition = new UnityEngine.Vector3(6,-0.4F,11);
            Cover02last.transform.localPosition = new UnityEngine.Vector3(-3, -0.4F, 4);
            Cover01.transform.localPosition = new UnityEngine.Vector3(8,-0.4F,33);
            Cover02.transform.localPosition = new UnityEngine.Vector3(22,-0.4F,55);
        }
        else
        {
            if (!(Target.transform.localPosition.z < 95))
                if (!(Target.transform.localPosition.z >= 130))
                {
                    ESpawn.SpawnPointStart = 1;
                    ESpawn.SpawnPointEnd = 5;
                    TrashSpawnPointStart = 0;
                    TrashSpawnPointEnd = 2;
                    Cover01last.transform.localPosition = new UnityEngine.Vector3(26,-0.4F,63);
                    Cover02last.transform.localPosition = new UnityEngine.Vector3(17, -0.4F, 48);
                    Cover01.transform.localPosition = new UnityEngine.Vector3(21,-0.4F,80);
                    Cover02.transform.localPosition = new UnityEngine.Vector3(31,-0.4F,90);
                }
                else
                {
                    if (!(Target.transform.localPosition.z < 130))
                        if (!(Target.transform.localPosition.z >= 175))
                        {
                            ESpawn.SpawnPointStart = 3;
                            ESpawn.SpawnPointEnd = 11;
                            TrashSpawnPointStart = 1;
                            TrashSpawnPointEnd = 3;
                            Cover01last.transform.localPosition = new UnityEngine.Vector3(19,-0.4F,76);
                            Cover02last.transform.localPosition = new UnityEngine.Vector3(53,-0.4F,128);
                            Cover01.transform.localPosition = new UnityEngine.Vector3(63,-0.4F,149);
                            Cover02.transform.localPosition = new UnityEngine.Vector3(32,-0.4F,90);
                        }
                        else
                        {
                            if (!(Target.transform.localPosition.z < 175))
                                if (!(Target.transform.localPosition.z >= 225))
                                {
                                    ESpawn.SpawnPointStart = 9;
                                    ESpawn.SpawnPointEnd = 13;
                                    TrashSpawnPointStart = 2;
                                    TrashSpawnPointEnd = 4;
                                    Cover01last.transform.localPosition = new UnityEngine.Vector3(76,-0.4F,195);
                                    Cover02last.transform.localPosition = new UnityEngine.Vector3(58, -0.4F, 151);
                                    Cover01.transform.localPosition = new UnityEngine.Vector3(60,-0.4F,129);
                                    Cover02.transform.localPosition = new UnityEngine.Vector3(70, -0.4F, 171);
                                }
                                else
                                {
                                    if (!(Target.transform.localPosition.z < 225))
                                    {
                                        // This last band has no upper limit, so any z of 225 or
                                        // more keeps this setup.
                                        ESpawn.SpawnPointStart = 11;
                                        ESpawn.SpawnPointEnd = 14;
                                        TrashSpawnPointStart = 2;
                                        TrashSpawnPointEnd = 4;
                                        Cover01last.transform.localPosition = new UnityEngine.Vector3(76,-0.4F,211);
                                        Cover02last.transform.localPosition = new UnityEngine.Vector3(77, -0.4F, 192);
                                        Cover01.transform.localPosition = new UnityEngine.Vector3(68,-0.4F,172);
                                        Cover02.transform.localPosition = new UnityEngine.Vector3(59,-0.4F,154);
                                    }
                                }
                        }
                }
        }
    }
    /// <summary>
    /// Fixed layout for all eight covers, with the same positions the lobby uses beyond z 50.
    /// MoveCoverPoints falls back to it when no other case matches.
    /// </summary>
    public virtual void DefultCoverPoints()
    {
        Cover01last.transform.localPosition = new UnityEngine.Vector3(-9.5F, -0.4F, 1.6F);
        Cover02last.transform.localPosition = new UnityEngine.Vector3(10,-0.4F,2);
        Cover01.transform.localPosition = new UnityEngine.Vector3(2, -0.4F, 30);
        Cover02.transform.localPosition = new UnityEngine.Vector3(31,-0.4F,19);
        Cover03.transform.localPosition = new UnityEngine.Vector3(-33,-0.4F,15);
        Cover04.transform.localPosition = new UnityEngine.Vector3(29,-0.4F,48);
        Cover05.transform.localPosition = new UnityEngine.Vector3(-32,-0.4F,45);
        Cover06.transform.localPosition = new UnityEngine.Vector3(1,-0.4F,55);
    }
    /// <summary>
    /// Picks one of four lobby layouts from Target local x and z. The central strip (-30 &lt; x
    /// &lt; 30) is split at z 50. The other two are a right side (x of 30 or more) and a left side
    /// (x of -30 or less). For x = 35, z = 10, both central checks fail on x, so the right-side
    /// layout is applied.
    /// </summary>
    public virtual void MoveCoverPoints()
    {
        if(!(Target.transform.localPosition.z >= 50))
            if (!(Target.transform.localPosition.x <= -30))
                    if (!(Target.transform.localPosition.x >= 30))
        {
            Cover01last.transform.localPosition = new UnityEngine.Vector3(-9.5F, -0.4F, -5);
            Cover02last.transform.localPosition = new UnityEngine.Vector3(19,-0.4F,10);
            Cover01.transform.localPosition = new UnityEngine.Vector3(2, -0.4F, 30);
            Cover02.transform.localPosition = new UnityEngine.Vector3(22,-0.4F,36);
            Cover03.transform.localPosition = new UnityEngine.Vector3(-27,-0.4F,5.5F);
            Cover04.transform.localPosition = new UnityEngine.Vector3(15, -0.4F, 50);
            Cover05.transform.localPosition = new UnityEngine.Vector3(-23,-0.4F,35);
            Cover06.transform.localPosition = new UnityEngine.Vector3(-10,-0.4F,51);
            return;
        }
            // This is the central strip beyond z 50. The early returns keep the side checks below
            // from running.
            if (!(Target.transform.localPosition.z <= 50))
                if (!(Target.transform.localPosition.x <= -30))
                    if (!(Target.transform.localPosition.x >= 30))
            {
                Cover01last.transform.localPosition = new UnityEngine.Vector3(-9.5F, -0.4F, 1.6F);
                Cover02last.transform.localPosition = new UnityEngine.Vector3(10,-0.4F,2);
                Cover01.transform.localPosition = new UnityEngine.Vector3(2, -0.4F, 30);
                Cover02.transform.localPosition = new UnityEngine.Vector3(31,-0.4F,19);
                Cover03.transform.localPosition = new UnityEngine.Vector3(-33,-0.4F,15);
                Cover04.transform.localPosition = new UnityEngine.Vector3(29,-0.4F,48);
                Cover05.transform.localPosition = new UnityEngine.Vector3(-32,-0.4F,45);
                Cover06.transform.localPosition = new UnityEngine.Vector3(1,-0.4F,55);
                return;
            }
                    // Reached only off the central strip, or on it at exactly z 50. Any x of 30 or
                    // more takes the right-side layout, whatever z is.
                    if(!(Target.transform.localPosition.x < 30))
                    {
                    Cover01last.transform.localPosition = new UnityEngine.Vector3(16,-0.4F,5);
                    Cover02last.transform.localPosition = new UnityEngine.Vector3(43,-0.4F,32);
                    Cover01.transform.localPosition = new UnityEngine.Vector3(-4,-0.4F,22);
                    Cover02.transform.localPosition = new UnityEngine.Vector3(22,-0.4F,37);
                    Cover03.transform.localPosition = new UnityEngine.Vector3(-20,-0.4F,4);
                    Cover04.transform.localPosition = new UnityEngine.Vector3(5.5F, -0.4F, 51);
                    Cover05.transform.localPosition = new UnityEngine.Vector3(33,-0.4F,6);
                    Cover06.transform.localPosition = new UnityEngine.Vector3(34,-0.4F,49);
                }
                else
                {
                // Any x of -30 or less takes the left layout. What remains is the central strip at
                // exactly z 50, which gets the default layout.
                if (!(Target.transform.localPosition.x > -30))
                {
                    Cover01last.transform.localPosition = new UnityEngine.Vector3(-21,-0.4F,6.5F);
                    Cover02last.transform.localPosition = new UnityEngine.Vector3(-21, -0.4F, 45);
                    Cover01.transform.localPosition = new UnityEngine.Vector3(10.5F,-0.4F,29);
                    Cover02.transform.localPosition = new UnityEngine.Vector3(-34, -0.4F, 31);
                    Cover03.transform.localPosition = new UnityEngine.Vector3(-45,-0.4F,-14);
                    Cover04.transform.localPosition = new UnityEngine.Vector3(2, -0.4F, 58);
                    Cover05.transform.localPosition = new UnityEngine.Vector3(24,-0.4F,6);
                    Cover06.transform.localPosition = new UnityEngine.Vector3(4,-0.4F,-11);
                }
                else DefultCoverPoints();
                }
    }
    /// <summary>
    /// Splits the parking area at Target local z 120. Below it, spawn points 0 to 8 and a near
    /// layout apply; above it, points 2 to 12 and a far layout. At exactly 120 neither branch runs,
    /// so the previous window and covers stay.
    /// </summary>
    public virtual void MoveCoverPointsParking()
    {
        if (!(Target.transform.localPosition.z >= 120))
        {
            ESpawn.SpawnPointStart = 0;
            ESpawn.SpawnPointEnd = 8;
            Cover01last.transform.localPosition = new UnityEngine.Vector3(-16F, -0.4F, -13);
            Cover02last.transform.localPosition = new UnityEngine.Vector3(23, -0.4F, -9.4F);
            Cover01.transform.localPosition = new UnityEngine.Vector3(-11,-0.4F,31);
            Cover02.transform.localPosition = new UnityEngine.Vector3(22,-0.4F,32);
            Cover03.transform.localPosition = new UnityEngine.Vector3(-34,-0.4F,-0.5F);
            Cover04.transform.localPosition = new UnityEngine.Vector3(15, -0.4F, 64);
            Cover05.transform.localPosition = new UnityEngine.Vector3(-28,-0.4F,39);
            Cover06.transform.localPosition = new UnityEngine.Vector3(-10,-0.4F,77);
        }
        else
            if (!(Target.transform.localPosition.z <= 120))
        {
            ESpawn.SpawnPointStart = 2;
            ESpawn.SpawnPointEnd = 12;
            Cover01last.transform.localPosition = new UnityEngine.Vector3(5.2F, -0.4F, 39);
            Cover02last.transform.localPosition = new UnityEngine.Vector3(3, -0.4F, 98);
            Cover01.transform.localPosition = new UnityEngine.Vector3(-34, -0.4F, 72);
            Cover02.transform.localPosition = new UnityEngine.Vector3(-21,-0.4F,148);
            Cover03.transform.localPosition = new UnityEngine.Vector3(-21,-0.4F,46);
            Cover04.transform.localPosition = new UnityEngine.Vector3(-18,-0.4F,107);
            Cover05.transform.localPosition = new UnityEngine.Vector3(15, -0.4F, 65);
            Cover06.transform.localPosition = new UnityEngine.Vector3(6.2F, -0.4F, 145);
        }
    }
    /// <summary>
    /// Each call spawns up to three enemies. Outside parking it spawns one and stops, unless the
    /// manager is in boss or zombie mode, in which case it spawns none. In parking it spawns one
    /// when Level02 is over 20 or survival mode is on. A second follows two seconds later at
    /// Level02 29 or 100 survival kills, and a third after two more seconds at Level02 39 or 200
    /// survival kills.
    /// </summary>
    public virtual IEnumerator SpawnTrash()
    {
        if (!ParkingLevel)
        {
            if (!manager.BossMode && !manager.ZombieMode)
            {
                SpawnLength = SpawnPoints.Length;
                // Random.Range with ints excludes the upper bound, so any index of SpawnPoints can
                // be drawn. An empty array fails when the pick is used as an index.
                SpawnPick = UnityEngine.Random.Range(0, SpawnLength);
                // Corridor areas replace the pick with the current band's trash window from
                // SpawnFromPoints.
                if (Corridor) SpawnPick = UnityEngine.Random.Range(TrashSpawnPointStart, TrashSpawnPointEnd);
                UnityEngine.Vector3 Minespot = SpawnPoints[SpawnPick].transform.position;
                MainController.StartCoroutine(MainController.SpawnPrefab(Minespot, this.transform.rotation));
                this.manager.TrashShoterLive = true;
                this.manager.EnemysOnScreen = manager.EnemysOnScreen + 1;
                this.manager.EnemysSpawned = manager.EnemysSpawned + 1;
            }
            yield break;
        }
        // Example: at Level02 = 30 outside survival, this block spawns and so does the next one,
        // but the third does not, since it needs 39.
        if (manager.Level02 > 20 || manager.SurvivalMode)
        {
            SpawnLength = SpawnPoints.Length;
            SpawnPick= UnityEngine.Random.Range(0, SpawnLength);
            UnityEngine.Vector3 Minespot = SpawnPoints[SpawnPick].transform.position;
            SpawnPoints[SpawnPick].transform.GetChild(0).gameObject.active = true;
            ESpawn.ElevatorOpen();
            MainController.StartCoroutine(MainController.SpawnPrefab(Minespot, this.transform.rotation));
            this.manager.TrashShoterLive = true;
            this.manager.EnemysOnScreen = manager.EnemysOnScreen + 1;
            this.manager.EnemysSpawned = manager.EnemysSpawned + 1;
        }
        // && binds before ||, so this means 100 survival kills, or Level02 of 29 or more. Either
        // one means the block above ran, so SpawnLength is already set.
        if (manager.SurvivalMode && manager.kills >= 100 || manager.Level02 >= 29)
        {
            yield return new UnityEngine.WaitForSeconds(2);
            // Each pick is drawn on its own, so the same point can come up more than once.
            SpawnPick = UnityEngine.Random.Range(0, SpawnLength);
            UnityEngine.Vector3 Minespot = SpawnPoints[SpawnPick].transform.position;
            SpawnPoints[SpawnPick].transform.GetChild(0).gameObject.active = true;
            ESpawn.ElevatorOpen();
            MainController.StartCoroutine(MainController.SpawnPrefab(Minespot, this.transform.rotation));
            this.manager.TrashShoterLive = true;
            this.manager.EnemysOnScreen = manager.EnemysOnScreen + 1;
            this.manager.EnemysSpawned = manager.EnemysSpawned + 1;
        }
        if (manager.SurvivalMode && manager.kills >= 200 || manager.Level02 >= 39)
        {
            yield return new UnityEngine.WaitForSeconds(2);
            SpawnPick = UnityEngine.Random.Range(0, SpawnLength);
            UnityEngine.Vector3 Minespot = SpawnPoints[SpawnPick].transform.position;
            SpawnPoints[SpawnPick].transform.GetChild(0).gameObject.active = true;
            ESpawn.ElevatorOpen();
            MainController.StartCoroutine(MainController.SpawnPrefab(Minespot, this.transform.rotation));
            this.manager.TrashShoterLive = true;
            this.manager.EnemysOnScreen = manager.EnemysOnScreen + 1;
            this.manager.EnemysSpawned = manager.EnemysSpawned + 1;
        }
    }
}
