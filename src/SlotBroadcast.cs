using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Relays the store's slot messages to the slot buttons.
/// </summary>
[Serializable]
public class SlotBroadcast : MonoBehaviour
{
    public virtual void WeaponSlotActive2()
    {
    }

    public virtual void WeaponSlotActive3()
    {
    }

    public virtual void WeaponSlotActive4()
    {
    }

    public virtual void MoreSlotActive()
    {
    }

    public virtual void PressAgain()
    {
    }
}
