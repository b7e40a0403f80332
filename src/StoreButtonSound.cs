/*
 * Plays one of five store button clips at the main camera's position, each from its own public
 * method, unless the SFXOn value read at Start is -1.
 */
using UnityEngine;

[System.Serializable]
public class StoreButtonSound : MonoBehaviour
{
  public AudioClip ButtonSound01;
  public AudioClip ButtonSound02;
  public AudioClip ButtonSound03;
  public AudioClip ButtonSound04;
  public AudioClip ButtonSound05;
  public int SFX;

	public void Start ()
  {
    // GetInt returns 0 when the key is missing, so sound is on by default. The value is read only
    // once.
    SFX = PlayerPrefs.GetInt("SFXOn");
	}
  
  public void PlaySound01 ()
  {
    if(SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound01, Camera.main.transform.position);
  }
  
  public void PlaySound02 ()
  {
    // This clip plays at volume 0.1; the other clips use the default full volume.
    if(SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound02, Camera.main.transform.position, 0.1f);
  }
  
  public void PlaySound03 ()
  {
    if(SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound03, Camera.main.transform.position);
  }
  
  public void PlaySound04 ()
  {
    if(SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound04, Camera.main.transform.position);
  }
  
  public void PlaySound05 ()
  {
    if(SFX != -1) AudioSource.PlayClipAtPoint(ButtonSound05, Camera.main.transform.position);
  }
}
