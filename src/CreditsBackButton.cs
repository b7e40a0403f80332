/*
 * Returns from the credits panel to the main menu. Update raycasts each newly begun touch from the
 * main camera; a hit on the Button collider starts ButtonPress, which waits half a second and then
 * swaps the two menu hierarchies.
 */
using System;
using UnityEngine;

[Serializable]
public class CreditsBackButton : MonoBehaviour
{
    public GameObject Button;
    public GameObject CreditsMenu;
    public GameObject MainMenu;
    private GameManager manager;

    public virtual void Start()
    {
        manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
    }

    public virtual void Update()
    {
        if (Button)
        {
            var items = Input.touches;
            for (var i = 0; i < items.Length; i++)
            {
                var item = items[i];
                var ray = Camera.main.ScreenPointToRay(item.position);
                RaycastHit hitInfo = new RaycastHit();
                if (item.phase == TouchPhase.Began)
                {
                    if (Physics.Raycast(ray, out hitInfo, 1000) && (hitInfo.collider.gameObject == Button))
                    {
                        StartCoroutine(ButtonPress());
                    }
                }
            }
        }
    }

    public virtual System.Collections.IEnumerator ButtonPress()
    {
        yield return new WaitForSeconds(0.5f);
        // The main menu is activated before credits is switched off. Both calls run in the same
        // frame after the wait, so deactivating a hierarchy that contains this script does not
        // skip the second call.
        MainMenu.transform.gameObject.SetActiveRecursively(true);
        CreditsMenu.transform.gameObject.SetActiveRecursively(false);
    }

    public virtual void Main()
    {
    }
}
