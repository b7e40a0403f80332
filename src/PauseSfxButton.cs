/*
 * Works like the options SFX toggle and shares its SFXOn PlayerPrefs key and its rule that -1
 * means off, so a change made on one screen is read by the other the next time its Start runs.
 * Touches are raycast from camSpm2. Here TurnOff and TurnOn are plain methods, not coroutines, so
 * the mute and the saved value change right after the short press wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PauseSfxButton : MonoBehaviour
{
	public GameObject Button;
    public PackedSprite ButtonSprite;
    public PackedSprite ButtonOnOffSprite;
    public bool On;
	public int SFXOn;
    private GameManager manager;
    public Camera camSpm2;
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
		if (On)
		{
			TurnOff();
		}
		else
		{
			if (On == false)
			{
				TurnOn();
			}
		}
	}
	
	public void TurnOff(  )
	{
		ButtonOnOffSprite.PlayAnim(1);
		AudioListener.volume = 0;
		PlayerPrefs.SetInt("SFXOn", -1);
		// Reading the key back keeps SFXOn equal to the stored value; On is what ButtonPress
		// checks to choose the next action.
		SFXOn = PlayerPrefs.GetInt("SFXOn");
		On = false;
	}
	
	public void TurnOn(  )
	{
		AudioListener.volume = 1;
		ButtonOnOffSprite.PlayAnim(0);
		PlayerPrefs.SetInt("SFXOn", 1);
		SFXOn = PlayerPrefs.GetInt("SFXOn");
		On = true;
	}
	
}
