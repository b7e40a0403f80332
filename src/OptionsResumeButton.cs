/*
 * Returns from the options screen to the main menu when its button is touched. Update casts a ray
 * from the main camera for each touch that begins this frame, and starts ButtonPress when the ray
 * hits Button. ButtonPress plays the click and shows the pressed frame for half a second. It then
 * activates MainMenu and deactivates OptionsMenu, along with their children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class OptionsResumeButton : MonoBehaviour
{
	public GameObject Button;
    public PackedSprite ButtonSprite;
    public GameObject OptionsMenu;
    public GameObject MainMenu;
    public AudioClip ButtonSound;
    private GameManager manager;
    public bool Scores;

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
				Ray ray = Camera.main.ScreenPointToRay(touches[i].position);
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
		yield return new WaitForSeconds(0.5f);
		ButtonSprite.PlayAnim(0);
		MainMenu.transform.gameObject.SetActiveRecursively(true);
		OptionsMenu.transform.gameObject.SetActiveRecursively(false);
	}
	
}
