/*
 * Gives the boss's legacy Animation states their wrap modes in Awake. It also builds an upper-body
 * copy of the Hurt clip on layer 10, masked to the second rig's Spine3 bone, so a hurt reaction
 * can overlay walking or running.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyAnimationBoss : MonoBehaviour
{
    public virtual void Awake()
    {
        animation.wrapMode = WrapMode.Loop;
        animation["Punch"].wrapMode = WrapMode.Loop;
        animation["Death"].wrapMode = WrapMode.ClampForever;
        animation["Hurt"].wrapMode = WrapMode.ClampForever;
        animation["Walk"].wrapMode = WrapMode.Loop;
        animation["BullRun"].wrapMode = WrapMode.Loop;
        animation["Throw"].wrapMode = WrapMode.Loop;
        animation["Angry"].wrapMode = WrapMode.ClampForever;
        // This must run before the hit1UpperBody lookups, which need the new state.
        animation.AddClip(animation["Hurt"].clip, "hit1UpperBody");
        animation["hit1UpperBody"].AddMixingTransform(transform.Find("RIG2_P_ PelvisBone01/RIG2_P_ Spine/RIG2_P_ Spine3"));
        animation["hit1UpperBody"].wrapMode = WrapMode.ClampForever;
        animation["hit1UpperBody"].layer = 10;
    }

    public virtual void Main()
    {
    }

    public float minimumRunSpeed = 2f;

    private AnimationState hit1;
}
