/*
 * Opens the options page from the pause screen. Start hides OptionsMenu and its children, so only
 * a press of this button shows them. Each touch that begins this frame is raycast from
 * TouchCamera. A hit on Button starts ButtonPress, which plays the click and shows the pressed
 * frame. After at least one frame it deactivates PauseMenu and activates OptionsMenu, the mirror
 * of PauseBackButton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PauseOptionsButton : MonoBehaviour
{
	public GameObject Button;
    public PackedSprite ButtonSprite;
    public GameObject OptionsMenu;
    public GameObject PauseMenu;
    public Camera TouchCamera;
    private GameManager manager;
    public AudioClip ButtonSound;

	public void Start(  )
	{
		ButtonSprite.PlayAnim(0);
		OptionsMenu.transform.gameObject.SetActiveRecursively(false);
	}
	
	public void  Update (  )
	{
		if (Button)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				Ray ray = this.TouchCamera.ScreenPointToRay(touches[i].position);
				RaycastHit hit = new RaycastHit();
				if (touches[i].phase == TouchPhase.Began)
				{
                    if (Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == Button)
					{
						StartCoroutine(ButtonPress());
						continue;
					}
				}
			}
		}
	}
	
	public IEnumerator ButtonPress(  )
	{
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		ButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.00001f);
		ButtonSprite.PlayAnim(0);
		PauseMenu.transform.gameObject.SetActiveRecursively(false);
		OptionsMenu.transform.gameObject.SetActiveRecursively(true);
	}
	
}
