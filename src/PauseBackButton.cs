/*
 * Leaves the options page of the pause screen and returns to the pause menu. Touches are raycast
 * from camSpm2 rather than the main camera, while the click still plays at the main camera's
 * position. The tiny wait lets at least one frame pass. ButtonPress then activates PauseMenu and
 * deactivates OptionsMenu, along with their children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PauseBackButton : MonoBehaviour
{
	public GameObject Button;
    public PackedSprite ButtonSprite;
    public GameObject OptionsMenu;
    public GameObject PauseMenu;
    private GameManager manager;
    public Camera camSpm2;
    public AudioClip ButtonSound;
			
	public void Start(  )
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
	}
	
	public void  Update (  )
	{
		if (Button)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				Ray ray = this.camSpm2.ScreenPointToRay(touches[i].position);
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
		PauseMenu.transform.gameObject.SetActiveRecursively(true);
		OptionsMenu.transform.gameObject.SetActiveRecursively(false);
	}
	
}
