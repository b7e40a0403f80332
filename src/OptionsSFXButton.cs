/*
 * Toggles sound effects from a touch-driven button on the options screen, keeping the choice under
 * the PlayerPrefs key SFXOn. There, -1 means off and any other value, including the 0 of an
 * unsaved key, means on. Start only sets On and the on/off sprite from the stored value. Muting
 * happens when a press runs TurnOff or TurnOn, which write the key and set the global
 * AudioListener.volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class OptionsSFXButton : MonoBehaviour
{
	public GameObject Button;
    public PackedSprite ButtonSprite;
    public PackedSprite ButtonOnOffSprite;
    public bool On;
	public int SFXOn;
    private GameManager manager;
    public AudioClip ButtonSound;

	public void Start(  )
	{
		SFXOn = PlayerPrefs.GetInt("SFXOn");
		if (SFXOn != -1)
		{
			On = true;
			ButtonOnOffSprite.PlayAnim(0);
		}
		if (SFXOn == -1)
		{
			On = false;
			ButtonOnOffSprite.PlayAnim(1);
		}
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
		yield return new WaitForSeconds(0.2f);
		ButtonSprite.PlayAnim(0);
		if (On)
		{
			StartCoroutine(TurnOff());
		}
		else
		{
			if (On == false)
			{
				StartCoroutine(TurnOn());
			}
		}
	}
	
	public IEnumerator TurnOff(  )
	{
		ButtonOnOffSprite.PlayAnim(1);
		PlayerPrefs.SetInt("SFXOn", -1);
		// AudioListener.volume is global, so 0 silences every source in the scene, the click
		// sounds included, until TurnOn sets it back to 1.
		AudioListener.volume = 0;
		SFXOn = PlayerPrefs.GetInt("SFXOn");
		On = false;
		yield return new WaitForSeconds(0.2f);
	}
	
	public IEnumerator TurnOn(  )
	{
		ButtonOnOffSprite.PlayAnim(0);
		PlayerPrefs.SetInt("SFXOn", 1);
		AudioListener.volume = 1;
		SFXOn = PlayerPrefs.GetInt("SFXOn");
		On = true;
		yield return new WaitForSeconds(0.2f);
	}
	
}
