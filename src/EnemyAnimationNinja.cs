/*
 * Prepares an enemy's legacy Animation in Awake. The shared enemy states, plus ninja crouch, jump,
 * run and attack states, get their wrap modes, and the hit clip is duplicated as an upper-body
 * overlay. Doing this in Awake puts the modes in place before any script starts a clip.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyAnimationNinja : MonoBehaviour
{
    public virtual void Awake()
    {
        // Loop becomes the default, and each named state then overrides it. A name absent from the
        // Animation component gives a null state and throws.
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
        // The crouch and both jump states clamp, holding their last pose until another clip
        // replaces them. The ninja run and attack states loop.
        animation["Ninja_crouch"].wrapMode = WrapMode.ClampForever;
        animation["Ninja_JumptoFloor"].wrapMode = WrapMode.ClampForever;
        animation["Ninja_attack"].wrapMode = WrapMode.Loop;
        animation["Ninja_run"].wrapMode = WrapMode.Loop;
        animation["Ninja_RunShort"].wrapMode = WrapMode.Loop;
        animation["Ninja_JumpShort"].wrapMode = WrapMode.ClampForever;
        animation.AddClip(animation["hit1"].clip, "hit1UpperBody");
        animation["hit1UpperBody"].AddMixingTransform(transform.Find("RIG_P_ PelvisBone01/RIG_P_ Spine1/RIG_P_ Spine2"));
        animation["hit1UpperBody"].wrapMode = WrapMode.ClampForever;
        // Layer 10 beats the base layer, and the mixing transform keeps this state to Spine2 and
        // below, so hit reactions bend only the torso.
        animation["hit1UpperBody"].layer = 10;
    }

    public virtual void Main()
    {
    }

    public float minimumRunSpeed = 2f;

    private AnimationState hit1;
}
