/*
 * Toggles menu music on and off from a touch-driven button and keeps the choice in PlayerPrefs.
 * Start reads the stored flag, where -1 means off and any other value means on. It then runs the
 * matching TurnOn or TurnOff coroutine, which rewrites the stored flag and volume and tells the
 * MusicMainMenu component to play or stop. Update raycasts each new touch against Button and
 * starts ButtonPress, which animates the press and flips the state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class OptionsMusicButton : MonoBehaviour
{
	public GameObject Button;
    public PackedSprite ButtonSprite;
    public PackedSprite ButtonOnOffSprite;
    public bool On;
	public int MusicOn;
    private GameManager manager;
    public MusicMainMenu MenuMusic;
    public AudioClip ButtonSound;
    public int MediaPlayer;
    public float MPVolume;

	public void Start(  )
	{
		// GetInt returns 0 for a key that was never saved, so on a first run MusicOn is 0, which
		// counts as on; TurnOn then stores 1.
		MusicOn = PlayerPrefs.GetInt("MusicOn");
		MediaPlayer = PlayerPrefs.GetInt("MediaPlayerOn");
		if (MusicOn != -1)
		{
			On = true;
			ButtonOnOffSprite.PlayAnim(0);
			StartCoroutine(TurnOn());
		}
		if (MusicOn == -1)
		{
			On = false;
			ButtonOnOffSprite.PlayAnim(1);
			StartCoroutine(TurnOff());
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
		PlayerPrefs.SetInt("MusicOn", -1);
		PlayerPrefs.SetInt("MusicVolume", 0);
		MusicOn = PlayerPrefs.GetInt("MusicOn");
		On = false;
		yield return new WaitForSeconds(0.2f);
		MenuMusic.MusicOff();
	}
	
	public IEnumerator TurnOn(  )
	{
		// TurnOn looks up MusicMainMenu itself, whereas TurnOff uses whatever MenuMusic already
		// holds.
		MenuMusic = (MusicMainMenu)FindObjectOfType(typeof(MusicMainMenu));
		ButtonOnOffSprite.PlayAnim(0);
		PlayerPrefs.SetInt("MusicOn", 1);
		PlayerPrefs.SetInt("MusicVolume", 4);
		MusicOn = PlayerPrefs.GetInt("MusicOn");
		On = true;
		yield return new WaitForSeconds(0.2f);
		MenuMusic.MusicOn();
	}
	
}
