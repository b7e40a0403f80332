using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the sword's fire animation.
/// </summary>
[Serializable]
public class SpritesSwordchange : MonoBehaviour
{
    public virtual void FireAnimation()
    {
    }
}
