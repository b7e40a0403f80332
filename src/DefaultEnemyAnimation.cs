/*
 * Sets up how an enemy's legacy Animation states end, in Awake, so the modes are in place before
 * other scripts play clips. Movement, attack and laugh-gas states repeat, while deaths, hits,
 * throws and ducking hold their final pose. The hit clip is also cloned into an upper-body state
 * on a higher layer.
 */
using System;
using UnityEngine;

[Serializable]
public class DefaultEnemyAnimation : MonoBehaviour
{
    public virtual void Awake()
    {
        // The component-wide default is set first, and each line below overrides one state. Every
        // quoted name must exist on this Animation, because a missing one makes the indexer return
        // null and Awake throws.
        animation.wrapMode = WrapMode.Loop;
        animation["attack1"].wrapMode = WrapMode.Loop;
        animation["death1"].wrapMode = WrapMode.ClampForever;
        animation["death1Head"].wrapMode = WrapMode.ClampForever;
        animation["death_fallbackLONG"].wrapMode = WrapMode.ClampForever;
        animation["death_fallbackLONGnoHead"].wrapMode = WrapMode.ClampForever;
        animation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
        animation["death_flyup"].wrapMode = WrapMode.ClampForever;
        animation["death_KatanaHeadoff"].wrapMode = WrapMode.ClampForever;
        animation["death_laughgas"].wrapMode = WrapMode.Loop;
        animation["death_pincers"].wrapMode = WrapMode.ClampForever;
        animation["deathhead_fallforward"].wrapMode = WrapMode.ClampForever;
        animation["hit1"].wrapMode = WrapMode.ClampForever;
        animation["run1"].wrapMode = WrapMode.Loop;
        animation["strong_attack"].wrapMode = WrapMode.Loop;
        animation["strong_walk"].wrapMode = WrapMode.Loop;
        animation["throw"].wrapMode = WrapMode.ClampForever;
        animation["throw_short"].wrapMode = WrapMode.ClampForever;
        animation["winningJoy"].wrapMode = WrapMode.Loop;
        animation["duck"].wrapMode = WrapMode.ClampForever;
        animation["jumper"].wrapMode = WrapMode.Loop;
        animation["runSuicide"].wrapMode = WrapMode.Loop;
        animation["new_CapeWondering"].wrapMode = WrapMode.ClampForever;
        animation["new_death_BoxingMiddle"].wrapMode = WrapMode.ClampForever;
        animation["new_death_BoxingUperCut"].wrapMode = WrapMode.ClampForever;
        animation["new_death_Electric"].wrapMode = WrapMode.ClampForever;
        animation["new_death_Fire"].wrapMode = WrapMode.ClampForever;
        animation["new_death_LeafBlower"].wrapMode = WrapMode.ClampForever;
        // This must come before the hit1UpperBody lines below, which look up the state this call
        // creates from hit1's clip.
        animation.AddClip(animation["hit1"].clip, "hit1UpperBody");
        animation["hit1UpperBody"].AddMixingTransform(transform.Find("RIG_P_ PelvisBone01/RIG_P_ Spine1/RIG_P_ Spine2"));
        animation["hit1UpperBody"].wrapMode = WrapMode.ClampForever;
        // The mixing transform limits the state to Spine2 and its children, and layer 10 outranks
        // base layer 0. A hit therefore bends the torso while the legs keep their lower-layer
        // clip.
        animation["hit1UpperBody"].layer = 10;
    }

    public virtual void Main()
    {
    }

    public float minimumRunSpeed = 2f;

    private AnimationState hit1;
}
