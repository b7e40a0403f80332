using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the sword's fire animation: the light sword's blast sprite on this object shows, plays
/// once and hides again when it ends.
/// </summary>
[Serializable]
public class SpritesSwordchange : MonoBehaviour
{
    public virtual void FireAnimation()
    {
        PackedSprite sprite = GetComponent<PackedSprite>();
        sprite.Hide(false);
        sprite.PlayAnim(0);
        sprite.SetAnimCompleteDelegate(() => sprite.Hide(true));
    }
}
