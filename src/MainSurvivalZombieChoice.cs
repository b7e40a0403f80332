/*
 * Works as a zombie-mode toggle button for one survival map, kept faded and locked until that
 * map's unlock flag in PlayerPrefs is 1. Start seeds a missing flag as -1 and marks map 5 or map
 * 10 unlocked once the chapter's saved level reaches 30. It then caches the flag and turns the
 * toggle and the shared manager.ZombieMode off. Update sends each new touch on Button to
 * ButtonPress. ButtonPress shows an unlock hint or, after 0.2 s, runs TurnOn or TurnOff on this
 * button, and on ZombieButtonCh02 too for chapter-two buttons.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MainSurvivalZombieChoice : MonoBehaviour
{
	public GameObject Button;
	public PackedSprite ButtonSprite;
	public bool isLoading;
	public int IsNewGame;
	private GameManager manager;
	public AudioClip ButtonSound;
	public int MapChoice;
	/// <summary>
	/// Unlock flag cached once in Start. Only the value 1 lets ButtonPress toggle; -1 or any other
	/// value counts as locked.
	/// </summary>
	public int MapUnlocked;
	public bool IsOn;
	public GameObject Lock;
	public bool Chapter01;
	public bool Chapter02;
	public int Level;
	/// <summary>
	/// Partner button whose TurnOn/TurnOff are started alongside this one's whenever Chapter02 is
	/// set, so it must be assigned on chapter-two buttons.
	/// </summary>
	public MainSurvivalZombieChoice ZombieButtonCh02;

	public virtual void Start()
	{
		Lock.renderer.enabled = false;
		ButtonSprite.PlayAnim(1);
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		// A missing key is written as -1 so the read below always finds a value; an existing
		// value, including 1, is left untouched.
		if (!PlayerPrefs.HasKey("SurvivalMapUnlocked" + MapChoice))
		{
			PlayerPrefs.SetInt("SurvivalMapUnlocked" + MapChoice, - 1);
		}
		// The promotion writes a fixed key (map 5 for chapter one, map 10 for chapter two)
		// whatever this button's MapChoice is. For example, a chapter-one button with GameLevel 30
		// unlocks map 5 even when MapChoice is 2.
		if (Chapter01)
		{
			Level = PlayerPrefs.GetInt("GameLevel");
			if (Level >= 30)
			{
				PlayerPrefs.SetInt("SurvivalMapUnlocked5", 1);
			}
		}
		else
		{
			if (Chapter02 && manager.ChapterTwoBoughtTrue)
			{
				Level = PlayerPrefs.GetInt("GameLevelChapterTwo");
				if (Level >= 30)
				{
					PlayerPrefs.SetInt("SurvivalMapUnlocked10", 1);
				}
			}
		}
		// Read after the seeding and promotion, so a promotion to this button's own MapChoice
		// already shows as unlocked on this same Start.
		MapUnlocked = PlayerPrefs.GetInt("SurvivalMapUnlocked" + MapChoice);
		// Lock was hidden at the top of Start, so only locked buttons end up with the faded sprite
		// and the visible lock icon.
		if (MapUnlocked == - 1)
		{
			ButtonSprite.SetColor(new Color(255f, 255f, 255f, 0.2f));
			Lock.renderer.enabled = true;
		}
		IsOn = false;
		manager.ZombieMode = false;
	}

	public virtual void Update()
	{
		RaycastHit hit = default(RaycastHit);
		if (Button)
		{
			Ray ray;
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				Touch touch = touches[i];
				ray = Camera.main.ScreenPointToRay(touch.position);
				if (touch.phase == TouchPhase.Began)
				{
					if (Physics.Raycast(ray, out hit, 1000f))
					{
						if (hit.collider.gameObject == Button)
						{
							StartCoroutine(ButtonPress());
						}
					}
				}
			}
		}
	}

	public virtual IEnumerator ButtonPress()
	{
		// Only maps 5 and 10 have a hint; other locked maps ignore the tap silently.
		if (MapUnlocked != 1)
		{
			if (MapChoice == 5)
			{
				EtceteraAndroid.showAlert("Unlocks at Episode 1 : level 30", " ", "OK");
			}
			if (MapChoice == 10)
			{
				EtceteraAndroid.showAlert("Unlocks at Episode 2 : level 30", " ", "OK");
			}
		}
		if (MapUnlocked == 1)
		{
			AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
			yield return new WaitForSeconds(0.2f);
			if (IsOn)
			{
				StartCoroutine(TurnOff());
				// The partner is driven in the same direction explicitly rather than toggled, so
				// both end in the same state even if their IsOn values differed.
				if (Chapter02)
				{
					ZombieButtonCh02.StartCoroutine(ZombieButtonCh02.TurnOff());
				}
			}
			else
			{
				if (!IsOn)
				{
					StartCoroutine(TurnOn());
					if (Chapter02)
					{
						ZombieButtonCh02.StartCoroutine(ZombieButtonCh02.TurnOn());
					}
				}
			}
		}
	}

	/// <summary>
	/// The sprite and IsOn change at once, but the manager flags change 0.2 s later. Chapter01
	/// takes precedence if both chapter flags are set.
	/// </summary>
	public virtual IEnumerator TurnOff()
	{
		ButtonSprite.PlayAnim(1);
		IsOn = false;
		yield return new WaitForSeconds(0.2f);
		manager.ZombieMode = false;
		if (Chapter01)
		{
			manager.ZombieModeChapter01 = false;
		}
		else
		{
			if (Chapter02)
			{
				manager.ZombieModeChapter02 = false;
			}
		}
	}

	/// <summary>
	/// Mirrors TurnOff: the visual and IsOn switch immediately, and the manager flags switch after
	/// the 0.2 s wait.
	/// </summary>
	public virtual IEnumerator TurnOn()
	{
		ButtonSprite.PlayAnim(0);
		IsOn = true;
		yield return new WaitForSeconds(0.2f);
		manager.ZombieMode = true;
		if (Chapter01)
		{
			manager.ZombieModeChapter01 = true;
		}
		else
		{
			if (Chapter02)
			{
				manager.ZombieModeChapter02 = true;
			}
		}
	}
}
