/*
 * A survival map button that unlocks its map in PlayerPrefs once saved chapter progress reaches a
 * threshold and shows a lock while it stays locked. Start calls UnlockMaps, which may raise the
 * map's stored value to 1 and caches the result in MapUnlocked. ButtonPress reads only that cached
 * value, configures the GameManager, then loads the game scene or, for a boss map, switches menus.
 */
using System;
using UnityEngine;

[Serializable]
public class SurvivalMapButton : MonoBehaviour
{
	public GameObject Button;

	public PackedSprite ButtonSprite;

	public FadeController FadeSprite;

	public bool isLoading;

	public int IsNewGame;

	private GameManager manager;

	public MusicMainMenu MenuMusic;

	public AudioClip ButtonSound;

	public int MapChoice;

	public int MapUnlocked;

	public GameObject Lock;

	public bool Chapter01;

	public bool Chapter02;

	public bool BossMap;

	public int Level;

	public SurvivalMapButton()
	{
	}

	public virtual void Start()
	{
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		UnlockMaps();
	}

	public virtual void UnlockMaps()
	{
		Lock.renderer.enabled = false;
		ButtonSprite.PlayAnim(0);
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		// Seeding -1 makes a map never seen before count as locked. An existing value, including
		// an earlier 1, is kept, so this method never relocks a map.
		if (!PlayerPrefs.HasKey("SurvivalMapUnlocked" + MapChoice))
		{
			PlayerPrefs.SetInt("SurvivalMapUnlocked" + MapChoice, -1);
		}
		if (Chapter01)
		{
			// Example: with GameLevel 7, map 2 (threshold 5) unlocks but map 3 (threshold 10)
			// stays locked. MapChoice values outside the listed cases gain no unlock here.
			Level = PlayerPrefs.GetInt("GameLevel");
			switch (MapChoice)
			{
			case 1:
				if (2 <= Level)
				{
					PlayerPrefs.SetInt("SurvivalMapUnlocked1", 1);
				}
				break;
			case 2:
				if (5 <= Level)
				{
					PlayerPrefs.SetInt("SurvivalMapUnlocked2", 1);
				}
				break;
			case 3:
				if (10 <= Level)
				{
					PlayerPrefs.SetInt("SurvivalMapUnlocked3", 1);
				}
				break;
			case 4:
				if (15 <= Level)
				{
					PlayerPrefs.SetInt("SurvivalMapUnlocked4", 1);
				}
				break;
			case 11:
				if (20 <= Level)
				{
					PlayerPrefs.SetInt("SurvivalMapUnlocked11", 1);
				}
				break;
			case 12:
				if (20 <= Level)
				{
					PlayerPrefs.SetInt("SurvivalMapUnlocked12", 1);
				}
				break;
			}
		}
		else if (Chapter02)
		{
			Level = PlayerPrefs.GetInt("GameLevelChapterTwo");
			// Chapter-two maps unlock only while the manager reports chapter two as bought.
			// Otherwise their stored value is left as is.
			if (manager.ChapterTwoBoughtTrue)
			{
				switch (MapChoice)
				{
				case 6:
					if (2 <= Level)
					{
						PlayerPrefs.SetInt("SurvivalMapUnlocked6", 1);
					}
					break;
				case 7:
					if (5 <= Level)
					{
						PlayerPrefs.SetInt("SurvivalMapUnlocked7", 1);
					}
					break;
				case 8:
					if (10 <= Level)
					{
						PlayerPrefs.SetInt("SurvivalMapUnlocked8", 1);
					}
					break;
				case 9:
					if (15 <= Level)
					{
						PlayerPrefs.SetInt("SurvivalMapUnlocked9", 1);
					}
					break;
				case 13:
					if (15 <= Level)
					{
						PlayerPrefs.SetInt("SurvivalMapUnlocked13", 1);
					}
					break;
				case 16:
					if (20 <= Level)
					{
						PlayerPrefs.SetInt("SurvivalMapUnlocked16", 1);
					}
					break;
				case 14:
					if (25 <= Level)
					{
						PlayerPrefs.SetInt("SurvivalMapUnlocked14", 1);
					}
					break;
				case 15:
					if (50 <= Level)
					{
						PlayerPrefs.SetInt("SurvivalMapUnlocked15", 1);
					}
					break;
				}
			}
		}
		MapUnlocked = PlayerPrefs.GetInt("SurvivalMapUnlocked" + MapChoice);
		if (MapUnlocked == -1)
		{
			// A stored value other than -1 or 1 takes neither branch and keeps the lock hidden
			// from the top of the method.
			ButtonSprite.SetColor(new Color(255f, 255f, 255f, 0.2f));
			Lock.renderer.enabled = true;
		}
		if (MapUnlocked == 1)
		{
			Lock.renderer.enabled = false;
		}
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
		// A locked map shows an alert only for MapChoice 12 to 15. Other locked maps ignore the
		// tap.
		if (MapUnlocked != 1)
		{
			switch (MapChoice)
			{
			case 12:
				EtceteraAndroid.showAlert("Unlocks at Episode 1 : level 20", " ", "OK");
				break;
			case 13:
				EtceteraAndroid.showAlert("Unlocks at Episode 2 : level 15", " ", "OK");
				break;
			case 14:
				EtceteraAndroid.showAlert("Unlocks at Episode 2 : level 25", " ", "OK");
				break;
			case 15:
				EtceteraAndroid.showAlert("Unlocks at Episode 2 : level 50", " ", "OK");
				break;
			}
		}
		if (MapUnlocked == 1)
		{
			AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
			ButtonSprite.PlayAnim(1);
			yield return new UnityEngine.WaitForSeconds(0.5f);
			ButtonSprite.PlayAnim(0);
			manager.SurvivalMode = true;
			// The manager's chapter flags are cleared whatever this button's own flags are.
			// Chapter01 and Chapter02 here only pick the zombie-mode rules below.
			manager.Chapter01 = false;
			manager.Chapter02 = false;
			manager.MapSelection = MapChoice;
			if (manager.MapSelection == 11)
			{
				manager.XMASLEVEL = true;
			}
			// These maps always turn ZombieMode off. The rest keep its current value unless the
			// chapter checks below turn it off.
			switch (MapChoice)
			{
			case 1:
			case 3:
			case 6:
			case 8:
			case 11:
			case 12:
			case 13:
			case 14:
			case 15:
				manager.ZombieMode = false;
				break;
			}
			if (Chapter01)
			{
				if (!manager.ZombieModeChapter01)
				{
					switch (MapChoice)
					{
					case 2:
					case 4:
						manager.ZombieMode = false;
						break;
					}
				}
			}
			else if (Chapter02 && !manager.ZombieModeChapter02)
			{
				switch (MapChoice)
				{
				case 7:
				case 9:
				case 16:
					manager.ZombieMode = false;
					break;
				}
			}
			// Regular maps fade the music and screen, wait one second and load scene 4. Boss maps
			// instead broadcast SwitchMenus to this object and its children, with no error if
			// nothing receives it.
			if (!BossMap)
			{
				MenuMusic.StartCoroutine(MenuMusic.MusicFade());
				FadeSprite.StartCoroutine(FadeSprite.FadeToBlack());
				yield return new UnityEngine.WaitForSeconds(1f);
				UnityEngine.Application.LoadLevel(4);
			}
			if (BossMap)
			{
				BroadcastMessage("SwitchMenus", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
