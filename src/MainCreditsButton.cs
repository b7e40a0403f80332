/*
 * Opens the credits panel from the main menu. Start hides the credits hierarchy. Update raycasts
 * each newly begun touch from the main camera, and a hit on Button starts ButtonPress. ButtonPress
 * plays the click sound and the pressed frame for half a second, then turns the main menu off and
 * the credits on.
 */
using System;
using UnityEngine;

[Serializable]
public class MainCreditsButton : MonoBehaviour
{
    public GameObject Button;
    public PackedSprite ButtonSprite;
    public GameObject CreditsMenu;
    public GameObject MainMenu;
    private GameManager manager;
    public AudioClip ButtonSound;

    public virtual void Start()
    {
        // The credits hierarchy is hidden at start, so the panel only appears through ButtonPress.
        ButtonSprite.PlayAnim(0);
        manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        CreditsMenu.transform.gameObject.SetActiveRecursively(false);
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
        AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
        ButtonSprite.PlayAnim(1);
        yield return new WaitForSeconds(0.5f);
        ButtonSprite.PlayAnim(0);
        // Both switches run in the same frame after the wait, so turning off a main menu that
        // contains this button does not skip activating the credits.
        MainMenu.transform.gameObject.SetActiveRecursively(false);
        CreditsMenu.transform.gameObject.SetActiveRecursively(true);
    }

    public virtual void Main()
    {
    }
}
