using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Turns the view from the right-hand pad.
/// </summary>
[Serializable]
public class MouseLookiPhone : MonoBehaviour
{
    public virtual void CustomUpdate()
    {
    }

    public virtual void SetInput(Vector2 Input)
    {
    }

    public virtual void SetInputInvert(Vector2 Input)
    {
    }
}
