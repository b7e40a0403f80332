/*
 * Drives the main menu's play button. Start hides the play, warning and survival map menus, asks
 * the GameManager to hide its text, and schedules a review prompt. Update raycasts each touch that
 * began this frame and starts ButtonPress when it hits Button. ButtonPress plays the sound and
 * press animation, waits half a second, then swaps the main menu for the play menu. The
 * registration callbacks only log what they receive.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuPlayController : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	public GameObject PlayMenu;

	public GameObject MainMenu;

	public GameObject WarningMenu;

	public GameObject SurvivalMapChoice;

	private GameManager manager;

	public AudioClip ButtonSound;

	public bool PlayButton;

	public MainMenuPlayController()
	{
	}

	public virtual void Start()
	{
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		PlayMenu.transform.gameObject.SetActiveRecursively(false);
		WarningMenu.transform.gameObject.SetActiveRecursively(false);
		SurvivalMapChoice.transform.gameObject.SetActiveRecursively(false);
		manager.HideText();
		// Run as a coroutine so the prompt comes 0.5 seconds after Start instead of in the same
		// frame.
		StartCoroutine(RateMe());
	}

	public virtual System.Collections.IEnumerator RateMe()
	{
		yield return new UnityEngine.WaitForSeconds(0.5f);
		EtceteraAndroid.askForReview(5, 7, 4, "Please Rate Puppet War if you enjoy it :)", " ", "market://details?id=com.dalrodex.puppetwarfps01", false);
	}

	public virtual void OnEnable()
	{
	}

	public virtual void OnDisable()
	{
	}

	public virtual void PushNotifications()
	{
	}

	/// <summary>
	/// Each callback below only writes its argument to the log, and nothing in this class calls
	/// them.
	/// </summary>
	public virtual void remoteRegistrationSucceeded(string deviceToken)
	{
		Debug.Log("remoteRegistrationSucceeded with deviceToken: " + deviceToken);
	}

	public virtual void remoteRegistrationFailed(string error)
	{
		Debug.Log("remoteRegistrationFailed : " + error);
	}

	public virtual void urbanAirshipRegistrationSucceeded()
	{
		Debug.Log("urbanAirshipRegistrationSucceeded");
	}

	public virtual void urbanAirshipRegistrationFailed(string error)
	{
		Debug.Log("urbanAirshipRegistrationFailed : " + error);
	}

	public virtual void Update()
	{
		if (Button)
		{
			int i = 0;
			Touch[] touches = Input.touches;
			int length = touches.Length;
			while (i < length)
			{
				Ray ray = Camera.main.ScreenPointToRay(touches[i].position);
				RaycastHit hit = default(RaycastHit);
				// Each touch that begins on Button starts its own ButtonPress, so two such touches
				// in one frame start two coroutines.
				if (touches[i].phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 1000f) && hit.collider.gameObject == Button)
				{
					StartCoroutine(ButtonPress());
				}
				i++;
			}
		}
	}

	public virtual System.Collections.IEnumerator ButtonPress()
	{
		AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		ButtonSprite.PlayAnim(1);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		ButtonSprite.PlayAnim(0);
		// Both menu changes wait until the 0.5 second press animation has finished.
		MainMenu.transform.gameObject.SetActiveRecursively(false);
		PlayMenu.transform.gameObject.SetActiveRecursively(true);
	}
}
