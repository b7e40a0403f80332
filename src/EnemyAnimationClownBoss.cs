/*
 * Sets wrap modes for the clown boss's legacy Animation states in Awake. Skating, both attacks,
 * the protect loop and winning repeat, while fire, hit, throw and the protect open and close
 * transitions hold their final frame. No upper-body layer is built for this rig.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyAnimationClownBoss : MonoBehaviour
{
    public virtual void Awake()
    {
        animation.wrapMode = WrapMode.Loop;
        animation["BlowFire"].wrapMode = WrapMode.ClampForever;
        animation["Hit"].wrapMode = WrapMode.ClampForever;
        animation["Protect"].wrapMode = WrapMode.Loop;
        animation["Protect_Close"].wrapMode = WrapMode.ClampForever;
        animation["Protect_Open"].wrapMode = WrapMode.ClampForever;
        animation["Skate"].wrapMode = WrapMode.Loop;
        animation["SkateFire"].wrapMode = WrapMode.Loop;
        animation["Throw"].wrapMode = WrapMode.ClampForever;
        animation["attack01"].wrapMode = WrapMode.Loop;
        animation["attack02"].wrapMode = WrapMode.Loop;
        animation["winning"].wrapMode = WrapMode.Loop;
    }

    public virtual void Main()
    {
    }

    public float minimumRunSpeed = 2f;

    private AnimationState Hit;
    private AnimationState SkateFire;
}
