/*
 * Plays the first animation when the object comes into view and hides its renderer three seconds
 * later. A re-enable replays it only while the renderer is still on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayAnimationOnVisible : MonoBehaviour {
    public PackedSprite Sprite;
    private Renderer myRenderer;
	
    public virtual void Awake () {
        myRenderer = renderer ;
    }
	
    public virtual void OnEnable () {
        if ( myRenderer.enabled )
            Sprite.PlayAnim ( 0 );
    }
	
    public virtual IEnumerator OnBecameVisible () {
        Sprite.PlayAnim ( 0 );
        yield return new WaitForSeconds ( 3 );
        myRenderer.enabled = false;
    }
}
