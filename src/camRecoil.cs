using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The camera's recoil and zoom animations.
/// </summary>
[Serializable]
public class camRecoil : MonoBehaviour
{
    public virtual IEnumerator CamFireRecoil(float RecoilTime)
    {
        yield break;
    }

    public virtual IEnumerator CamAnimRecoil()
    {
        yield break;
    }

    public virtual void CamZoom()
    {
    }

    public virtual void CamReset()
    {
    }
}
