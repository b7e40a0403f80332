using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The camera's recoil and zoom, on the camera with CameraAnimation's clips ("Default",
/// "CamZoomBreath", "CamRecoil").
/// </summary>
[Serializable]
public class camRecoil : MonoBehaviour
{
    // PlayerWeapons sets 50 on each switch.
    public float DefaultFieldOfView = 50f;
    public float ZoomFieldOfView = 20f;
    private bool Zoomed;

    /// <summary>
    /// Kicks the camera back by Recoil for 0.1 s; kicks add up, and a negative one (the laser's)
    /// pushes forward.
    /// </summary>
    public virtual IEnumerator CamFireRecoil(float Recoil)
    {
        transform.localPosition += new Vector3(0, 0, -Recoil);
        yield return new WaitForSeconds(0.1f);
        transform.localPosition += new Vector3(0, 0, Recoil);
    }

    /// <summary>
    /// A scoped shot plays the recoil clip, then the scope's breathing again.
    /// </summary>
    public virtual IEnumerator CamAnimRecoil()
    {
        animation.Play("CamRecoil");
        yield return new WaitForSeconds(animation["CamRecoil"].length);
        if (Zoomed)
            animation.CrossFade("CamZoomBreath", 0.2f);
    }

    public virtual void CamZoom()
    {
        Zoomed = true;
        camera.fieldOfView = ZoomFieldOfView;
        animation.CrossFade("CamZoomBreath", 0.2f);
    }

    public virtual void CamReset()
    {
        Zoomed = false;
        camera.fieldOfView = DefaultFieldOfView;
        animation.CrossFade("Default", 0.2f);
    }
}
