using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Turns the view from the right-hand pad (JoystickR's look1): the pad's drag, in pixels, turns
/// this object left and right and tilts cameraPivot up and down, within minimumY..maximumY. The
/// input stays until the pad sets another (it sends zero for a resting or lifted finger).
/// </summary>
[Serializable]
public class MouseLookiPhone : MonoBehaviour
{
    public Transform cameraPivot;
    public float sensitivityX = 0.3f;
    public float sensitivityY = 0.2f;
    public float minimumY = -30f;
    public float maximumY = 30f;
    // FirstPersonControl's scope turns the view slower.
    public float zoom = 1f;
    private Vector2 input;
    private float rotationY;

    public virtual void CustomUpdate()
    {
        transform.Rotate(0, input.x * sensitivityX * zoom, 0);
        rotationY = Mathf.Clamp(rotationY + input.y * sensitivityY * zoom, minimumY, maximumY);
        cameraPivot.localEulerAngles = new Vector3(-rotationY, 0, 0);
    }

    public virtual void SetInput(Vector2 Input)
    {
        input = Input;
    }

    /// <summary>
    /// The InvertAim option: a drag up looks down.
    /// </summary>
    public virtual void SetInputInvert(Vector2 Input)
    {
        input = new Vector2(Input.x, -Input.y);
    }
}
