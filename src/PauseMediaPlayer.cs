/*
 * Drives a touch button on the pause screen that tracks a PauseMenu flag. While that flag is
 * false, Update resets the sprite to frame 0 every frame. Touches are raycast from TouchCamera out
 * to 10000 units, ten times the range the other buttons use. A hit starts ButtonPress, which plays
 * the click, lets at least a frame pass, shows frame 0 and clears PauseMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PauseMediaPlayer : MonoBehaviour
{
	public GameObject Button;
    public PackedSprite ButtonSprite;
    public bool PauseMenu;
    public bool selected;
    private FirstPersonControl FirstPersonControlScript;
    private GameManager manager;
    public Camera TouchCamera;
    public AudioClip ButtonSound;

	public void Start(  )
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		FirstPersonControlScript = (FirstPersonControl)FindObjectOfType(typeof(FirstPersonControl));
	}
	
	public void  Update (  )
	{
		if (Button)
		{
			if (!PauseMenu)
			{
				ButtonSprite.PlayAnim(0);
			}
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				Ray ray = this.TouchCamera.ScreenPointToRay(touches[i].position);
				RaycastHit hit = new RaycastHit();
				if (touches[i].phase == TouchPhase.Began)
				{
					if (Physics.Raycast(ray, out hit, 10000) && hit.collider.gameObject == Button)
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
		yield return new WaitForSeconds(0.00001f);
		ButtonSprite.PlayAnim(0);
		PauseMenu = false;
	}
	
}
