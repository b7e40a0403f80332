/*
 * Holds the game-over screen controls. Two helpers switch their own object tree on when
 * ActivateChildren is called. Two retry buttons turn each new touch that ray-hits their Button
 * into a ButtonPress coroutine. That coroutine plays the press animation and sound, tells the
 * scene's GameManager to Retry, starts a fade on another object, and then loads a scene by build
 * index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GameOverActive : MonoBehaviour {
	
	public virtual void ActivateChildren ()
	{
		transform.gameObject.SetActiveRecursively(true);
	}
	
	public virtual void Main ()
	{
	}
	
	public GameOverActive()
	{
	}
}

[System.Serializable]
public class GameOverRetryButton : MonoBehaviour {
	
	public GameObject Button;
	
	public PackedSprite ButtonSprite;
	
	private GameManager manager;
	
	public FadeToBlackLevel FadeSprite;
	
	public AudioClip ButtonSound;
	
	public int Level;

	public int Level02;
	
	public int PuppetLover;
	
	public Camera TouchCamera;

	public bool selected;
	
	public bool isLoading;
	
	public virtual void Start ()
	{
		ButtonSprite.PlayAnim(0);
		manager = ( GameManager )GameObject.FindObjectOfType( typeof( GameManager ) );
		// Level comes from the saved key for the active chapter; if neither chapter flag is set,
		// it keeps its Inspector value.
		if ( manager.Chapter01 )
		{
			Level = PlayerPrefs.GetInt( "GameLevel" );
		}
		else if ( manager.Chapter02 )
		{
			Level = PlayerPrefs.GetInt( "GameLevelChapterTwo" );
		}
	}
	
	public virtual void Update ()
	{	
		if ( Button != null )
		{			
			foreach ( Touch t in Input.touches )
			{
				Ray ray = TouchCamera.ScreenPointToRay(t.position);				
				RaycastHit hit = new RaycastHit();
				if ( t.phase == TouchPhase.Began )
				{
					// Only touches in their Began phase count, so a finger held on the button
					// triggers once.
					if ( Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == Button)
					{
						StartCoroutine( ButtonPress() );
					}
				}
			}
		}
	}
	
	public virtual IEnumerator ButtonPress ()
	{
		// Resets the time scale to 1 first, because the WaitForSeconds below uses scaled time and
		// would never elapse at a scale of 0.
		Time.timeScale = 1;
		ButtonSprite.PlayAnim(1);
		ButtonSprite.PlayAnim(0);
		AudioSource.PlayClipAtPoint(ButtonSound,Camera.main.transform.position);
		// The fade is started on FadeSprite's own component, so the coroutine belongs to that
		// object rather than to this button.
		FadeSprite.StartCoroutine(FadeSprite.FadeToBlackNose());
		// A saved level of 1 loads build index 3; every other level loads index 4.
		if ( Level != 1 )
		{						
			manager.Retry();
			yield return new WaitForSeconds(0.01f);
			Application.LoadLevel(4);
		}
		else if ( Level == 1 )
		{
			manager.Retry();
			yield return new WaitForSeconds(0.01f);
			Application.LoadLevel(3);
		}
	}
	
	public virtual void Main ()
	{
	}
	
	public GameOverRetryButton()
	{
	}
}

[System.Serializable]
public class GameOverRetryButtonSurvival : MonoBehaviour {
	
	public GameObject Button;
	
	public PackedSprite ButtonSprite;
	
	private GameManager manager;
	
	public FadeController FadeSprite;
	
	public AudioClip ButtonSound;
	
	public bool selected;
	
	public virtual void Start ()
	{
		ButtonSprite.PlayAnim(0);
		manager = ( GameManager )GameObject.FindObjectOfType( typeof( GameManager ) );
	}
	
	public virtual void Update ()
	{	
		if ( Button != null )
		{			
			foreach ( Touch t in Input.touches )
			{
				Ray ray = Camera.main.ScreenPointToRay(t.position);				
				RaycastHit hit = new RaycastHit();
				if ( t.phase == TouchPhase.Began )
				{
					if ( Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == Button)
					{
						StartCoroutine( ButtonPress() );
					}
				}
			}
		}
	}
	
	public virtual IEnumerator ButtonPress ()
	{
		ButtonSprite.PlayAnim(1);
		ButtonSprite.PlayAnim(0);
		AudioSource.PlayClipAtPoint(ButtonSound,Camera.main.transform.position);
		manager.Retry();
		yield return new WaitForSeconds(0.01f);
		// The fade begins only after Retry and a 0.01 s wait. The 1.2 s wait then covers a
		// FadeToBlack that takes about 0.7 s at 60 fps, before scene 4 loads.
		FadeSprite.StartCoroutine(FadeSprite.FadeToBlack());
		yield return new WaitForSeconds(1.2f);
		Application.LoadLevel(4);
	}
	
	public virtual void Main ()
	{
	}
	
	public GameOverRetryButtonSurvival()
	{
	}
}

[System.Serializable]
public class GameOverSurvivalActive : MonoBehaviour {
	
	public virtual void ActivateChildren ()
	{
		transform.gameObject.SetActiveRecursively(true);
	}
	
	public virtual void Main ()
	{
	}
	
	public GameOverSurvivalActive()
	{
	}
}
