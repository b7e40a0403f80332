/*
 * Plays the sprite's first animation at Start and again on every later enable.
 */
using UnityEngine;

[System.Serializable]
public class PlayAnimationOnEnable : MonoBehaviour {
    public PackedSprite Sprite;
	
    public virtual void OnEnable () {
        Sprite.PlayAnim ( 0 );
    }
	
    public virtual void Start () {
        Sprite.PlayAnim ( 0 );
    }
}
