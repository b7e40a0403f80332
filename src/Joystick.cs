using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The left-hand move stick. A touch that begins in its zone holds it; position is that finger's
/// offset from where it came down, over half the zone, each axis in -1..1. The zone is JoystickR's
/// left-stick bounds, so the look pad leaves that finger alone.
/// </summary>
[Serializable]
public class Joystick : MonoBehaviour
{
    public Vector2 position;
    public int touchZoneWidth = 60;
    public int touchZoneHeight = 60;
    public int LeftHand;
    private Rect touchZone;
    private int lastFingerId = -1;
    private Vector2 fingerDownPos;

    public virtual void Awake()
    {
        LeftHandChoice();
    }

    /// <summary>
    /// As JoystickR: -1 puts the zone at the left (x = 0), 1 at the right (x = 310); any other
    /// value keeps the zone.
    /// </summary>
    public virtual void LeftHandChoice()
    {
        LeftHand = PlayerPrefs.GetInt("LeftHand");
        if (LeftHand == -1) {touchZone = new Rect(0, 0, touchZoneWidth, touchZoneHeight);}
        if (LeftHand == 1) {touchZone = new Rect(310, 0, touchZoneWidth, touchZoneHeight);}
        ResetJoystick();
    }

    public virtual void ResetJoystick()
    {
        lastFingerId = -1;
        position = Vector2.zero;
    }

    public virtual void Update()
    {
        if (Input.touchCount == 0)
            ResetJoystick();
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && lastFingerId == -1 && touchZone.Contains(touch.position))
            {
                lastFingerId = touch.fingerId;
                fingerDownPos = touch.position;
            }
            if (touch.fingerId != lastFingerId)
                continue;
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                ResetJoystick();
            else
                position = new Vector2(Mathf.Clamp((touch.position.x - fingerDownPos.x) / (touchZoneWidth * 0.5f), -1, 1),
                                       Mathf.Clamp((touch.position.y - fingerDownPos.y) / (touchZoneHeight * 0.5f), -1, 1));
        }
    }
}
