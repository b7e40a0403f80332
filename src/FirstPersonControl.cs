using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The player in a level: moves from the left stick, fires from the fire touch and starts the level.
/// </summary>
[Serializable]
public class FirstPersonControl : MonoBehaviour
{
    public float forwardSpeed;
    public float backwardSpeed;
    public float sidestepSpeed;
    public float beforeTime;
    public bool ZoomAim;

    public virtual IEnumerator WeaponFireTime(float FireTime)
    {
        yield break;
    }

    public virtual IEnumerator BeforeFireTime()
    {
        yield break;
    }

    public virtual IEnumerator ReloadAuto(float ReloadTime)
    {
        yield break;
    }

    public virtual IEnumerator ReloadAutoLASER(float ReloadTime)
    {
        yield break;
    }

    public virtual IEnumerator AmmoBarDrain(float DrainTime)
    {
        yield break;
    }

    public virtual IEnumerator AmmoBarRise(float RiseTime)
    {
        yield break;
    }

    public virtual IEnumerator LevelComplete()
    {
        yield break;
    }

    public virtual IEnumerator ResumeGame()
    {
        yield break;
    }

    public virtual void FinalPuppet()
    {
    }

    public virtual void LeftHandChoice()
    {
    }

    public virtual void ScopeStart()
    {
    }

    public virtual void ScopeEnd()
    {
    }

    public virtual void SniperEnable()
    {
    }
}
