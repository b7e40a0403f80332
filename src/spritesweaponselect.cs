using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Forwards the weapon's calls to the sprite animator of the weapon in hand. The children are the
/// sprite holders by weapon index, as PlayerWeapons' children are the weapons; only the holder of
/// the weapon in hand is active, so a message to it reaches that weapon's animators (both hands'
/// for the two-handed ones) by their own method names.
/// </summary>
[Serializable]
public class spritesweaponselect : MonoBehaviour
{
    public bool Night;
    private PlayerWeapons Weapons;
    private GameObject Hand;
    private int InHand = -1;
    private float InvisibleEnd;

    /// <summary>
    /// Loads the sprites of the equipped weapons (a holder loads only while active), tints them at
    /// night, and hides every holder until the weapon in hand is shown.
    /// </summary>
    public virtual void Start()
    {
        Weapons = (PlayerWeapons)FindObjectOfType(typeof(PlayerWeapons));
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject holder = transform.GetChild(i).gameObject;
            if (i == Weapons.WeaponChoice1 || i == Weapons.WeaponChoice2 || i == Weapons.WeaponChoice3)
            {
                holder.active = true;
                holder.SendMessage("InstantiateSprite", SendMessageOptions.DontRequireReceiver);
                holder.SendMessage("ActivateChild", SendMessageOptions.DontRequireReceiver);
                if (Night) holder.BroadcastMessage("NightColor", SendMessageOptions.DontRequireReceiver);
            }
            holder.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Follows PlayerWeapons: the perk while it is held, else the second or the first weapon. A new
    /// weapon's holder shows its sprite and plays the switch in.
    /// </summary>
    public virtual void Update()
    {
        int index = Weapons.HoldingWeapon3 ? Weapons.WeaponChoice3 : Weapons.HoldingWeapon2 ? Weapons.WeaponChoice2 : Weapons.WeaponChoice1;
        if (index == InHand) return;
        if (Hand) Hand.SetActiveRecursively(false);
        InHand = index;
        Hand = index >= 0 && index < transform.childCount ? transform.GetChild(index).gameObject : null;
        if (!Hand) return;
        Hand.active = true;
        Hand.SendMessage("ActivateChild", SendMessageOptions.DontRequireReceiver);
        Send("SwitchAnimation");
        // A weapon taken up while the cape's invisibility lasts is translucent for the rest of it.
        if (Time.time < InvisibleEnd) Send("SpritesOpacity", InvisibleEnd - Time.time);
    }

    private void Send(string animation)
    {
        if (Hand) Hand.BroadcastMessage(animation, SendMessageOptions.DontRequireReceiver);
    }

    private void Send(string animation, float value)
    {
        if (Hand) Hand.BroadcastMessage(animation, value, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Fire() { Send("FireAnimation"); }

    public virtual void FireLeft() { Send("FireAnimationLeft"); }

    public virtual void FireUpperCut() { Send("FireAnimation02"); }

    public virtual void FireLeftUpperCut() { Send("FireAnimationLeft02"); }

    public virtual void Reload() { Send("ReloadAnimation"); }

    public virtual void Idle() { Send("IdleAnimation"); }

    public virtual void IdleNoAmmo() { Send("IdleAnimationNoAmmo"); }

    public virtual void IdleYesAmmo() { Send("IdleAnimationYesAmmo"); }

    public virtual void ColorChange() { Send("SetHotColor"); }

    public virtual void ColorChangeAmmo() { Send("SetHotColorAmmo"); }

    public virtual void ColorChangeNoAmmo() { Send("SetHotColorNoAmmo"); }

    public virtual void ElectricBall() { Send("ElectricBallAnimation"); }

    public virtual void EndSwitchToPerk() { Send("SwitchAnimationEnd"); }

    public virtual void HitNose() { Send("HitEnemyNose"); }

    public virtual void ScopeStart() { Send("ScopeAnimationStart"); }

    public virtual void ScopeEnd() { Send("ScopeAnimationEnd"); }

    public virtual void Invisible(float InvisibleTime)
    {
        InvisibleEnd = Time.time + InvisibleTime;
        Send("SpritesOpacity", InvisibleTime);
    }

    public virtual void LaserBall(float Damage) { Send("LaserBallAnimation", Damage); }

    public virtual IEnumerator LaserBallMaxDamage(float Damage)
    {
        Send("LaserBallMax", Damage);
        yield break;
    }
}
