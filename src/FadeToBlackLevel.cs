using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades a level to and from black.
/// </summary>
[Serializable]
public class FadeToBlackLevel : MonoBehaviour
{
    public virtual IEnumerator FadeToBlack()
    {
        yield break;
    }

    public virtual IEnumerator FadeFromBlack()
    {
        yield break;
    }

    public virtual IEnumerator FadeToBlackNose()
    {
        yield break;
    }
}
