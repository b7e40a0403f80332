/*
 * Pools copies of one prefab and spawns them at requested positions, returning each to the pool
 * after DestroyTime seconds unless it is marked Pickup, Thrown or WithChild. Awake builds a
 * GameObjectPool straight away for non-enemy use. For enemy use, PreInstantiate first reads the
 * saved level for the manager's chapter and may raise how many copies to pre-create. The
 * flame-thrower path swaps Prefab for a loaded flames object and rebuilds the pool. PrefabPool
 * stays null until the coroutine that builds it finishes, so the spawn coroutines must only be
 * started after that.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CentralController : MonoBehaviour {
    public GameObject Prefab;
    /// <summary>
    /// Whole seconds that SpawnPrefab and SpawnPrefabParent wait before handing a copy back to the
    /// pool.
    /// </summary>
    public int DestroyTime = 1;
    public bool WithChild ;
    public bool UnderParent ;
    public bool Pickup;
    public bool Thrown;
	/// <summary>
	/// Copies created up front; the pool's initial capacity is twice this, so 5 gives capacity 10.
	/// Capacity only presizes the collections, and spawning more copies than this still works.
	/// </summary>
	public int numberOfPrefabsToPreInstantiate = 5;
	
    private GameObjectPool PrefabPool;
	
    public bool EnemyType ;
    public bool Enemy00 ;
    public bool Enemy01 ;
    public bool Enemy02 ;
    public bool Enemy03 ;
    public bool Enemy04 ;
    public bool Enemy05 ;
    public bool Enemy06 ;
    public bool Enemy07 ;
    public bool Enemy09 ;
    public bool Enemy10 ;
    public int  Level ;
    GameManager manager ;
	
    public bool FlameThrower ;
    public int  WeaponChoice2;
    public bool Corridor ;
    public bool LaserBall ;
	
    public virtual void Awake () {
        // PreInstantiate reads Chapter01, Chapter02 and SurvivalMode from this manager, so
        // EnemyType requires a GameManager in the scene.
        manager = FindObjectOfType ( typeof ( GameManager ) ) as GameManager ;
        if ( EnemyType )
			StartCoroutine ( PreInstantiate () );
        if ( !EnemyType )
        {
            // InitializeGameObject is passed as the pool's callback, so each newly instantiated
            // copy is given this controller.
            PrefabPool = new GameObjectPool ( Prefab , numberOfPrefabsToPreInstantiate * 2 , new CompilerGenerated.InitializerCallable ( InitializeGameObject ) , WithChild );
            PrefabPool.PrePopulate ( numberOfPrefabsToPreInstantiate );
        }
        if ( LaserBall ) StartCoroutine ( LaserBallSprite () );
        if ( FlameThrower ) StartCoroutine ( InstantiateSprite () );
    }
	
    public virtual IEnumerator LaserBallSprite ()
    {
        // Reads the saved second weapon choice; 17 sets the pre-create count to 6 after 0.2
        // seconds, and any other value leaves the count unchanged.
        WeaponChoice2 = PlayerPrefs.GetInt ( "weapon2" );
        if ( WeaponChoice2 == 17 )
        {
            yield return new WaitForSeconds ( 0.2f );
            numberOfPrefabsToPreInstantiate = 6;
        }
    }
    public virtual IEnumerator InstantiateSprite ()
    {
        WeaponChoice2 = PlayerPrefs.GetInt ( "weapon2" );
        // With choice 18, a flames object is loaded from Resources, attached to this object at a
        // fixed local offset and deactivated, and it becomes the prefab the pool clones. Any other
        // choice sets the count to 0.
        if ( WeaponChoice2 == 18 )
        {
            yield return new WaitForSeconds ( 0.2f );
            GameObject  flames = Instantiate ( Resources.Load ( "WPrefabs/18 FlameThrowerFlames" , typeof ( GameObject ) ) ) as GameObject ;
            flames.transform.parent = transform ;
            flames.transform.localPosition =  new Vector3 ( 15 , -25 , -150 ) ;
            flames.gameObject.active = false;
            Prefab = flames ;
			numberOfPrefabsToPreInstantiate = 6;
        }
        else
            numberOfPrefabsToPreInstantiate = 0;
        // After a further 0.2 seconds the pool is rebuilt. With a count of 0 it gets default-sized
        // collections and PrePopulate creates nothing, so copies are only instantiated on demand.
        // On a non-enemy controller this replaces the pool Awake built.
        yield return new WaitForSeconds ( 0.2f );
        PrefabPool = new GameObjectPool ( Prefab , numberOfPrefabsToPreInstantiate * 2 , new CompilerGenerated.InitializerCallable ( InitializeGameObject ) , WithChild );
        PrefabPool.PrePopulate ( numberOfPrefabsToPreInstantiate );
    }
	
    public virtual IEnumerator PreInstantiate ()
    {
        // Each enemy flag is tested on its own, with a wait from 0.01 s for Enemy01 up to 0.09 s,
        // so a component with several flags keeps the count from the last block that matches.
        // SurvivalMode passes each outer level test but not the nested Level >= 10 upgrade.
        if ( manager.Chapter01 )
        {
            // Example: Enemy01 at level 12 sets 4 and then 6, giving pool capacity 12 with 6
            // copies pre-created; at level 1 outside survival mode the inspector value stays.
            Level = PlayerPrefs.GetInt ( "GameLevel" );
            if ( Enemy01 )
            {
                yield return new WaitForSeconds ( 0.01f );

                if ( Level >= 2  ||  manager.SurvivalMode == true )
                {
                    numberOfPrefabsToPreInstantiate = 4;

                    if ( Level >= 10  )
                        numberOfPrefabsToPreInstantiate = 6;
                }
            }
            if ( Enemy02 )
            {
                yield return new WaitForSeconds ( 0.02f );

                if ( Level >= 7  ||  manager.SurvivalMode == true )
                {
                    numberOfPrefabsToPreInstantiate = 4;

                    if ( Level >= 10  )
                        numberOfPrefabsToPreInstantiate = 6;
                }
            }
            if ( Enemy03 )
            {
                yield return new WaitForSeconds ( 0.03f );
                if ( Level >= 10  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 4;
            }
            if ( Enemy04 )
            {
                yield return new WaitForSeconds ( 0.04f );
                if ( Level >= 16  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 6;
            }
            if ( Enemy05 )
            {
                yield return new WaitForSeconds ( 0.05f );
                if ( Level >= 20  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 6;
            }
            if ( Enemy06 )
            {
                yield return new WaitForSeconds ( 0.06f );
                if ( Level >= 5  ||  manager.SurvivalMode == true ) {
                    numberOfPrefabsToPreInstantiate = 4;
                    if ( Level >= 10  )
                        numberOfPrefabsToPreInstantiate = 6;
                }
            }
            if ( Enemy07 )
            {
                yield return new WaitForSeconds ( 0.07f );

                if ( Level >= 15  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 6;
            }
        }
        else if ( manager.Chapter02 )
        {
            // Chapter two uses its own saved level key and lower thresholds. When neither chapter
            // flag is set, nothing waits and the inspector count is used unchanged.
            Level = PlayerPrefs.GetInt ( "GameLevelChapterTwo" );
            if ( Enemy01 )
            {
                yield return new WaitForSeconds ( 0.01f );

                if ( Level >= 1  ||  manager.SurvivalMode == true )
                {
                    numberOfPrefabsToPreInstantiate = 4;

                    if ( Level >= 10  )
                        numberOfPrefabsToPreInstantiate = 5;
                }
            }
            if ( Enemy02 )
            {
                yield return new WaitForSeconds ( 0.02f );

                if ( Level >= 2  ||  manager.SurvivalMode == true )
                {
                    numberOfPrefabsToPreInstantiate = 4;

                    if ( Level >= 10  )
                        numberOfPrefabsToPreInstantiate = 5;
                }
            }
            if ( Enemy03 )
            {
                yield return new WaitForSeconds ( 0.03f );

                if ( Level >= 1  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 4;
                // This test sits outside the survival check, so level 10 or higher gives 5 whether
                // or not survival mode is on.
                if ( Level >= 10  )
                    numberOfPrefabsToPreInstantiate = 5;
            }
            if ( Enemy04 )
            {
                yield return new WaitForSeconds ( 0.04f );

                if ( Level >= 11  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 5;
            }
            if ( Enemy05 )
            {
                yield return new WaitForSeconds ( 0.05f );

                if ( Level >= 19  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 6;
            }
            if ( Enemy06 )
            {
                yield return new WaitForSeconds ( 0.06f );

                if ( Level >= 3  ||  manager.SurvivalMode == true ) {
                    numberOfPrefabsToPreInstantiate = 4;
                    if ( Level >= 10  )
                        numberOfPrefabsToPreInstantiate = 6;
                }
            }
            if ( Enemy07 )
            {
                yield return new WaitForSeconds ( 0.07f );

                if ( Level >= 5  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 6;
            }
            if ( Enemy09 )
            {
                yield return new WaitForSeconds ( 0.08f );

                if ( Level >= 7  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 6;
            }
            if ( Enemy10 )
            {
                yield return new WaitForSeconds ( 0.09f );

                if ( Level >= 12  ||  manager.SurvivalMode == true )
                    numberOfPrefabsToPreInstantiate = 6;
            }
        }
        // Built only after the waits above, which is why PrefabPool is null until this point.
        PrefabPool = new GameObjectPool ( Prefab , numberOfPrefabsToPreInstantiate * 2 , new CompilerGenerated.InitializerCallable ( InitializeGameObject ) , WithChild );
        PrefabPool.PrePopulate ( numberOfPrefabsToPreInstantiate );
    }
	
    public virtual void InitializeGameObject (GameObject target) {
        // DontRequireReceiver lets copies without a SetCentralController handler pass without
        // error. The pool calls this only when it instantiates a copy, not when it reuses one.
        target.SendMessage ( "SetCentralController" , this , SendMessageOptions.DontRequireReceiver );
    }
	
    public virtual IEnumerator SpawnPrefabParent ( GameObject Parent , Vector3 position , Quaternion rotation )
    {
        GameObject spawned = PrefabPool.Spawn ( position , rotation );
        if ( UnderParent )
        {
            spawned.transform.parent = Parent.transform ;
            // The scale is set relative to Parent, so the visible size also depends on Parent's
            // own scale.
            spawned.transform.localScale = new Vector3 ( 0.07f , 0.02f , 1f );
        }
        yield return new WaitForSeconds ( DestroyTime );
        // Pickup, thrown and WithChild copies are never returned here; only a separate
        // UnspawnPrefab call puts them back.
        if ( !Pickup  && !WithChild  && ! Thrown )
        {
            // Detached before pooling so the inactive copy no longer follows Parent's transform.
            spawned.transform.parent = null;
            UnspawnPrefab ( spawned );
        }
    }
	
    public virtual IEnumerator SpawnPrefab ( Vector3 position , Quaternion rotation )
    {
        // Corridor enemies appear 0.3 seconds late.
        if ( Corridor && EnemyType )
            yield return new WaitForSeconds ( 0.3f );
        GameObject spawned = PrefabPool.Spawn ( position , rotation );
        // The copy follows this controller's transform, unlike SpawnPrefabParent, which uses the
        // caller's object.
        if ( WithChild  || UnderParent)
            spawned.transform.parent = transform;
        yield return new WaitForSeconds ( DestroyTime );
        // Unlike SpawnPrefabParent, the parent is not cleared before pooling.
        if ( !Pickup  && !WithChild  && ! Thrown)
            UnspawnPrefab ( spawned );
    }
	
    public virtual void UnspawnPrefab ( GameObject prefab ) {
        // A copy that is already idle is ignored by the pool's own duplicate check.
        PrefabPool.Unspawn ( prefab );
    }
}
