/*
 * Scales the sprite up on wake. Each time it becomes visible, it gets a random z rotation, plays
 * its first animation, and has its renderer hidden two seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayAnimationFishBK : MonoBehaviour {
    public PackedSprite Sprite;
    private Transform myTransform;
    private GameObject myGameObject;
	
    public virtual void Awake () {
        myTransform = transform;
        myGameObject = gameObject;
        myTransform.localScale = new Vector3 ( 250 , 250 , 1 );
    }
	
    public virtual void OnBecameVisible () {
        // The integer overload of Random.Range excludes the maximum, so the angle is a whole
        // degree from 0 to 359.
        var randomRotation = Random.Range ( 0 , 360 );
        var rotation = myTransform.rotation ;
        var euler = rotation.eulerAngles ;
        euler.z = randomRotation;
        rotation.eulerAngles = euler;
        myTransform.rotation = rotation;
        Sprite.PlayAnim ( 0 );
        StartCoroutine ( Deactivate () );
    }
	
    public virtual IEnumerator Deactivate () {
        yield return new WaitForSeconds ( 2 );
        myGameObject.renderer.enabled = false;
    }
}
