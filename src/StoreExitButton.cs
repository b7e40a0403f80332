/*
 * Handles the store's exit button. A touch that begins on the button's collider starts the Exit
 * coroutine, which does nothing until ActivateExit enables it two seconds after Start. Exit then
 * plays the click, fades the store music, stops the billing service and switches the button sprite
 * to animation 1. After that it fades to black and loads level 16.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StoreExitButton : MonoBehaviour
{
  public GameObject ExitButton;
  public PackedSprite ExitButtonSprite;
  public FadeController FadeSprite;
  public MusicStore StoreMusic;
  public AudioClip ButtonSound;
  public int SFX;
  private GameManager manager;
  public bool ExitEnabled;
  
  public void Start ()
  {
    manager = (GameManager) FindObjectOfType(typeof(GameManager));
    SFX = PlayerPrefs.GetInt("SFXOn");
    ExitButtonSprite.PlayAnim(0);
    StartCoroutine(ActivateExit());
  }
  
  public void Update ()
  {
    // Touch handling is skipped while ExitButton is unassigned or destroyed.
    if(ExitButton)
    {
      foreach(Touch touch in Input.touches)
      {
        Ray ray = Camera.main.ScreenPointToRay(touch.position);
        RaycastHit hit = new RaycastHit();
      
        if(touch.phase == TouchPhase.Began)
        {
          if(Physics.Raycast(ray, out hit, 1000))
          {
            if(hit.collider.gameObject == ExitButton)
            {
              StartCoroutine(Exit());
            }
          }
        }
      }
    }
  }
  
  public IEnumerator ActivateExit ()
  {
    yield return new WaitForSeconds(2f);
    ExitEnabled = true;
  }

	public IEnumerator Exit ()
	{
    // Touches made before the two-second delay do nothing.
    if(ExitEnabled)
    {
      if(SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
      StoreMusic.StartCoroutine(StoreMusic.MusicFade());
      IABAndroid.stopBillingService();
      ExitButtonSprite.PlayAnim(1);
      yield return new WaitForSeconds(0.5f);
      FadeSprite.StartCoroutine(FadeSprite.FadeToBlack());
      yield return new WaitForSeconds(1f);
      Application.LoadLevel(16);
    }
	}
}
