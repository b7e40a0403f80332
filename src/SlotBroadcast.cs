using System;
using UnityEngine;

/// <summary>
/// Relays the store's slot messages to the slot buttons below it in the scene (WeaponSlot01, 02,
/// 03, 04 or 04B), as WeaponSlotBroadcast does for the store items: which slot is active, that more
/// than one slot is owned, and that the slot pictures may take a tap again.
/// </summary>
[Serializable]
public class SlotBroadcast : MonoBehaviour
{
    public virtual void WeaponSlotActive2()
    {
        this.BroadcastMessage("SlotActive2", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void WeaponSlotActive3()
    {
        this.BroadcastMessage("SlotActive3", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void WeaponSlotActive4()
    {
        this.BroadcastMessage("SlotActive4", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Sent once slot 3 or 4 is bought: slot 2 can then be chosen again.
    /// </summary>
    public virtual void MoreSlotActive()
    {
        this.BroadcastMessage("MoreThenOneSlots", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Sent when a side-button press is over: the slot pictures' tap lock is cleared. The message
    /// is not "PressAgain", which would reach this object again.
    /// </summary>
    public virtual void PressAgain()
    {
        this.BroadcastMessage("CanPressAgain", SendMessageOptions.DontRequireReceiver);
    }
}
