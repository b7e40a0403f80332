using System;
using UnityEngine;

/// <summary>
/// Relays the store tabs' messages to the side buttons below it in the scene (StoreSideButtonR):
/// shown for the firearm and melee pages, hidden for perks and the cash page.
/// </summary>
[Serializable]
public class SideButtonsBroadcast : MonoBehaviour
{
    public virtual void SideButtonsRendererShow()
    {
        this.BroadcastMessage("SideButtonsRendererTrue", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void SideButtonsRendererHide()
    {
        this.BroadcastMessage("SideButtonsRendererFalse", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// No script answers this or PerksTrue; StoreSelection opens the category on StoreSideButtonR
    /// itself right after.
    /// </summary>
    public virtual void FireArmTrue()
    {
    }

    public virtual void PerksTrue()
    {
    }
}
