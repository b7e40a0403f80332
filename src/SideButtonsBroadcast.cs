using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Relays the store's side button messages.
/// </summary>
[Serializable]
public class SideButtonsBroadcast : MonoBehaviour
{
    public virtual void SideButtonsRendererShow()
    {
    }

    public virtual void SideButtonsRendererHide()
    {
    }

    public virtual void FireArmTrue()
    {
    }

    public virtual void PerksTrue()
    {
    }
}
