/*
 * Turns a touch on the right button into a two-step panel shift. Each frame, every touch that has
 * just begun is raycast from the main camera up to 1000 units. If it hits the RightButton
 * collider, the Right coroutine plays the pressed frame and moves Group02 to x = 260. It then
 * moves Group01 to x = 40, 0.2 s apart, and restores the idle frame.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class RightPanelController : MonoBehaviour
{
    public GameObject RightButton;
    public PackedSprite RightButtonSprite;
    public GameObject Group01;
    public GameObject Group02;
    
    public virtual void Start()
    {
        RightButtonSprite.PlayAnim(0);
    }
    
    public virtual void Update()
    {
        // Unity's object truth test skips all touch handling while RightButton is unassigned or
        // destroyed.
        if (RightButton)
        {
            foreach (Touch touch in Input.touches)
            {
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit = new RaycastHit();
                if (touch.phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == RightButton)
                    {
                        StartCoroutine_Auto(Right());
                    }
                }
            }
        }
    }
    
    public virtual IEnumerator Right()
    {
        RightButtonSprite.PlayAnim(1);
        yield return new WaitForSeconds(0.2f);
        Vector3 group02Position = Group02.transform.position;
        // Only x is replaced, so y and z are kept.
        group02Position.x = 260;
        Group02.transform.position = group02Position;
        yield return new WaitForSeconds(0.2f);
        Vector3 group01Position = Group01.transform.position;
        group01Position.x = 40;
        Group01.transform.position = group01Position;
        RightButtonSprite.PlayAnim(0);
    }
}
