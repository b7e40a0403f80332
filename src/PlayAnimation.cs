/*
 * Plays the sprite's first animation whenever the object is re-enabled. The first enable is
 * skipped, because StartTime is only set once Start's coroutine runs, which is one second later
 * when Flames is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayAnimation : MonoBehaviour {
    public PackedSprite Sprite;
    private Renderer myRenderer;
    public bool StartTime ;
    public bool Flames ;
    public virtual void Awake ( ) {
    }
	
    public virtual void Start () {
        StartCoroutine( WaitTime() );
    }
    public virtual IEnumerator  WaitTime (){
        if ( Flames ){
            yield return  new WaitForSeconds ( 1 );
            Flames = false ;
        }
        StartTime = true ;
    }
    public  virtual void OnEnable (){
        if ( StartTime )
            Sprite.PlayAnim ( 0 );
    }
}
