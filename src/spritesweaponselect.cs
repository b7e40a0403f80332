using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Forwards the weapon's calls to the sprite animator of the weapon in hand.
/// </summary>
[Serializable]
public class spritesweaponselect : MonoBehaviour
{
    public bool Night;

    public virtual void Fire()
    {
    }

    public virtual void FireLeft()
    {
    }

    public virtual void FireUpperCut()
    {
    }

    public virtual void FireLeftUpperCut()
    {
    }

    public virtual void Reload()
    {
    }

    public virtual void Idle()
    {
    }

    public virtual void IdleNoAmmo()
    {
    }

    public virtual void IdleYesAmmo()
    {
    }

    public virtual void ColorChange()
    {
    }

    public virtual void ColorChangeAmmo()
    {
    }

    public virtual void ColorChangeNoAmmo()
    {
    }

    public virtual void ElectricBall()
    {
    }

    public virtual void EndSwitchToPerk()
    {
    }

    public virtual void HitNose()
    {
    }

    public virtual void ScopeStart()
    {
    }

    public virtual void ScopeEnd()
    {
    }

    public virtual void Invisible(float InvisibleTime)
    {
    }

    public virtual void LaserBall(float Damage)
    {
    }

    public virtual IEnumerator LaserBallMaxDamage(float Damage)
    {
        yield break;
    }
}
