/*
 * Quits from the pause screen. A touch on Button, raycast from TouchCamera, starts ButtonPress,
 * which plays the click, starts the FadeSprite fade, calls GameManager.Retry and then loads scene
 * index 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PauseQuitButton : MonoBehaviour
{
	public GameObject Button;
    public PackedSprite ButtonSprite;
    public FadeToBlackLevel FadeSprite;
    public Camera TouchCamera;
    public bool isLoading;
    private GameManager manager;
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
		// The time scale goes back to 1 before any wait, because WaitForSeconds counts scaled time
		// and would never finish at a scale of 0.
		Time.timeScale = 1;
		ButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.0001f);
		ButtonSprite.PlayAnim(0);
		// The coroutine is started on FadeSprite, so the fade belongs to that object rather than
		// to this one.
		FadeSprite.StartCoroutine(FadeSprite.FadeToBlackNose());
		manager.Retry();
		yield return new WaitForSeconds(0.01f);
		if (manager.SurvivalMode)
		{
			PlayerPrefs.SetInt("weapon1", 7);
			PlayerPrefs.SetInt("weapon2", 1);
		}
		Application.LoadLevel(8);
	}
	
}
