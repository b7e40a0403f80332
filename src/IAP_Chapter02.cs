/*
 * Runs the chapter two purchase button. Start hides the Ch02Start tree and sets the idle frame.
 * Update starts ButtonPress when a began touch ray-hits Button. ButtonPress plays the sound and
 * pressed frame, waits 0.5 s, restores the idle frame and then calls onTouchBuyNowButton.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class IAP_Chapter02 : MonoBehaviour {
	
	public GameObject Button;
	
	public PackedSprite ButtonSprite;
	
	private GameManager manager;
	
	public AudioClip ButtonSound;
	
	private string secretKey;
	
	private string prehash;
	
	private string hashedString;
	
	private int test;
	
	private int ScreenRezSettings;
		
	public GameObject Ch02Start;
	
	public GameObject InfoMenu;
	
	public bool InBuy;
	
	public bool isTest;
	
	public virtual void OnDisable ()
	{
	}
	
	public virtual void Start ()
	{
		// Ch02Start is hidden from the first frame, and nothing in this class turns it back on.
		Ch02Start.transform.gameObject.SetActiveRecursively(false);
		ButtonSprite.PlayAnim(0);
		manager = ( GameManager )GameObject.FindObjectOfType( typeof( GameManager ) );
	}
	
	public virtual IEnumerator ButtonPress ()
	{
		AudioSource.PlayClipAtPoint(ButtonSound,Camera.main.transform.position);
		ButtonSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.5f);
		ButtonSprite.PlayAnim(0);
		onTouchBuyNowButton();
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
					// The ray reaches 1000 units from Camera.main, and hits on any other collider
					// are ignored.
					if ( Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == Button)
					{
						StartCoroutine( ButtonPress() );
					}
				}
			}
		}
	}
	
	public virtual void onTouchBuyNowButton ()
	{
	}
	
	public virtual void ChapterTwoBought ()
	{
	}
			
	public virtual void Main ()
	{
	}
	
	public IAP_Chapter02()
	{
		secretKey = "YOUR_SECRET_KEY";
		test = 1976558;
	}
}
