/*
 * Keeps reusable copies of one prefab. Spawn pops a deactivated copy from a stack or instantiates
 * a new one, and Unspawn deactivates a copy and pushes it back. The list all records every copy
 * ever instantiated and the stack available holds the idle ones, so their difference is the active
 * count. An optional callback runs once per new instance. Activation switches either the whole
 * hierarchy or the root only.
 */
using Boo.Lang.Runtime;
using System.Collections;

using System;
using System.Collections.Generic;
using Boo.Lang;

using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GameObjectPool {
	
    private GameObject prefab;
    private Stack available;
    private ArrayList all;
    private ICallable initializationFunction;
    private bool setActiveRecursively;
	
    /// <summary>
    /// initialCapacity only presizes the stack and list; zero or a negative value uses the
    /// defaults, and the pool still grows past it on demand.
    /// </summary>
    public GameObjectPool ( GameObject prefab , int initialCapacity , ICallable initializationFunction , bool setActiveRecursively ) {
        this.prefab = prefab;
        if ( initialCapacity > 0 )
        {
            available = new Stack ( initialCapacity );
            all = new ArrayList ( initialCapacity );
        }
        else
        {
            available = new Stack ();
            all = new ArrayList ();
        }
        this.initializationFunction = initializationFunction;
        this.setActiveRecursively = setActiveRecursively;
    }
	
    public virtual GameObject Spawn ( Vector3 position , Quaternion rotation ) {
        GameObject spawned = null;
        // An empty stack means every copy is in use, so a new one is made. It keeps the prefab's
        // active state and is not activated here.
        if ( ( available ).Count == 0 )
        {
            spawned = UnityEngine.Object.Instantiate ( prefab , position , rotation ) as GameObject ;
            if ( ! ( RuntimeServices.EqualityOperator ( initializationFunction , null ) ) )
                initializationFunction.Call ( new object[] { spawned } );
            all.Add ( spawned );
        }
        else
        {
            // Reused copies come out last in, first out, and are moved to the new pose before
            // being reactivated.
            object pooled = available.Pop ();
            if ( !( ( pooled ) is GameObject ) ) pooled = RuntimeServices.Coerce ( pooled , typeof ( GameObject ) );
            spawned = ( ( GameObject ) ( pooled ) );
            Transform spawnedTransform = spawned.transform ;
            spawnedTransform.position = position;
            spawnedTransform.rotation = rotation;
            SetActive ( spawned , true );
        }
        return spawned;
    }
	
    public virtual bool Unspawn ( GameObject obj ) {
        // The Contains check keeps a copy from being pushed twice, which would let two Spawn calls
        // hand out the same object. False means the copy was already idle.
        if ( !available.Contains ( obj ) )
        {
            available.Push ( obj );
            SetActive ( obj , false );
            return true;
        }
        return false;
    }
	
    public virtual void PrePopulate ( int count ) {
        // Every copy is spawned before any is unspawned. Unspawning inside the first loop would
        // let the next Spawn pop the same copy again, leaving one instance instead of count.
        GameObject[] objs = new GameObject[ count ];
        for ( var i = 0 ; i < count ; i++ )
        {
            objs [ i ] = Spawn ( Vector3.zero , Quaternion.identity );
            SetActive ( objs [ i ] , false );
        }
        for ( var j = 0 ; j < count ; j++ )
            Unspawn ( objs [ j ] );
    }
	
    public virtual void UnspawnAll () {
        GameObject gameObject;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator ( all );
        while ( enumerator.MoveNext () )
        {
            object pooled = enumerator .Current ;
            if ( !( ( pooled ) is GameObject ) ) pooled = RuntimeServices.Coerce ( pooled , typeof ( GameObject ) );
            gameObject = ( ( GameObject ) ( pooled ) );
            // Only active copies are returned, since idle ones are already on the stack.
            if ( gameObject .active )
            {
                Unspawn ( gameObject );
                UnityRuntimeServices.Update ( enumerator , gameObject );
            }
        }
    }
	
    public virtual void Clear () {
        // The collections are emptied without destroying anything, so the copies stay in the
        // scene, inactive and no longer tracked.
        UnspawnAll ();
        available .Clear ();
        all .Clear ();
    }
	
    public virtual int GetActiveCount ()
        {return all.Count - available.Count;}
    public virtual int GetAvailableCount ()
        {return available.Count;}
    public virtual GameObject GetPrefab ()
        { return prefab; }
	
    public virtual void ForEach ( ICallable func , bool activeOnly )
    {
        GameObject gameObject;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator ( all );
        while ( enumerator.MoveNext () )
        {
            object pooled = enumerator .Current ;
            if ( !( ( pooled ) is GameObject ) ) pooled = RuntimeServices.Coerce ( pooled , typeof ( GameObject ) );
            gameObject = ( ( GameObject ) ( pooled ) );
            // With activeOnly false, every tracked copy, idle or not, is passed to func.
            if ( !activeOnly  || gameObject .active )
            {
                func.Call ( new object[] { gameObject } );
                UnityRuntimeServices.Update ( enumerator , gameObject );
            }
        }
    }
	
    private void SetActive ( GameObject obj , bool val ) {
        // CentralController passes its WithChild flag here, so those pools also switch every child
        // object.
        if ( setActiveRecursively )
            obj.SetActiveRecursively ( val );
        else
            obj.active = val;
    }
}
