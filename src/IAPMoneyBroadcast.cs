/*
 * Manages four star-purchase buttons, each paired with a listener object and a flag. The listeners
 * start hidden. A began touch that ray-hits one button sets only that button's flag. Its
 * StarsSelected coroutine then shows the pressed frame, waits 0.2 s, activates just that
 * listener's tree, hides the other three, and broadcasts onTouchBuyNowButton through this object's
 * hierarchy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IAPMoneyBroadcast : MonoBehaviour {
	
	public GameObject StarsButton01;
	
	public PackedSprite StarsButtonSprite01;
	
	public GameObject StarsButton02;
	
	public PackedSprite StarsButtonSprite02;
	
	public GameObject StarsButton03;
	
	public PackedSprite StarsButtonSprite03;
	
	public GameObject StarsButton04;
	
	public PackedSprite StarsButtonSprite04;
	
	private GameManager manager;
	
	public AudioClip ButtonSound;
	
	public bool Stars01;
	
	public bool Stars02;
	
	public bool Stars03;
	
	public bool Stars04;
	
	public GameObject StarsListner01;
	
	public GameObject StarsListner02;
	
	public GameObject StarsListner03;
	
	public GameObject StarsListner04;
	
	public int StarPrice;
	
	public virtual void Awake ()
	{
		// Clearing the listeners here and in OnEnable covers the first activation and every later
		// re-enable. Start repeats it once before resetting the four sprites to frame 0.
		StarsListner01.active = false;
		StarsListner02.active = false;
		StarsListner03.active = false;
		StarsListner04.active = false;
	}
	
	public virtual void Start ()
	{
		StarsListner01.active = false;
		StarsListner02.active = false;
		StarsListner03.active = false;
		StarsListner04.active = false;
		StarsButtonSprite01.PlayAnim(0);
		StarsButtonSprite02.PlayAnim(0);
		StarsButtonSprite03.PlayAnim(0);
		StarsButtonSprite04.PlayAnim(0);
	}
	
	public virtual void OnEnable ()
	{
		StarsListner01.active = false;
		StarsListner02.active = false;
		StarsListner03.active = false;
		StarsListner04.active = false;
	}
	
	public virtual void Update ()
	{
		// Only the first button is null-checked, and that check gates touch handling for all four.
		if ( StarsButton01 != null )
		{
			foreach ( Touch t in Input.touches )
			{
				Ray ray = Camera.main.ScreenPointToRay(t.position);				
				RaycastHit hit = new RaycastHit();
				if ( t.phase == TouchPhase.Began )
				{
					if ( Physics.Raycast(ray, out hit, 1000) )
					{						
						// Each hit is tested against all four buttons. When the buttons are
						// distinct objects, at most one branch runs, leaving exactly one flag
						// true.
						if ( hit.collider.gameObject == StarsButton01 )
						{
							Stars01 = true;
							Stars02 = false;
							Stars03 = false;
							Stars04 = false;
							StartCoroutine( StarsSelected01() );
						}						
						if ( hit.collider.gameObject == StarsButton02 )
						{
							Stars02 = true;
							Stars01 = false;
							Stars03 = false;
							Stars04 = false;
							StartCoroutine( StarsSelected02() );
						}						
						if ( hit.collider.gameObject == StarsButton03 )
						{
							Stars03 = true;
							Stars01 = false;
							Stars02 = false;
							Stars04 = false;
							StartCoroutine( StarsSelected03() );
						}						
						if ( hit.collider.gameObject == StarsButton04 )
						{
							Stars04 = true;
							Stars01 = false;
							Stars02 = false;
							Stars03 = false;
							StartCoroutine( StarsSelected04() );
						}
					}
				}
			}
		}
	}
	
	public virtual IEnumerator StarsSelected01 ()
	{
		StarsButtonSprite01.PlayAnim(1);
		yield return new WaitForSeconds(0.2f);
		// The chosen listener is enabled along with its whole child tree, while the other three
		// are switched off at their root only.
		StarsListner01.transform.gameObject.SetActiveRecursively(true);
		StarsListner02.active = false;
		StarsListner03.active = false;
		StarsListner04.active = false;
		// DontRequireReceiver stops the broadcast from logging an error when nothing in this
		// hierarchy defines onTouchBuyNowButton. The broadcast is sent after the listener swap, so
		// receivers see the chosen listener already active.
		BroadcastMessage("onTouchBuyNowButton",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Returns all four button sprites to frame 0 after the same 0.2 s delay that the selection
	/// coroutines use.
	/// </summary>
	public virtual IEnumerator StarsSelectedResetSprite ()
	{
		yield return new WaitForSeconds(0.2f);
		StarsButtonSprite01.PlayAnim(0);
		StarsButtonSprite02.PlayAnim(0);
		StarsButtonSprite03.PlayAnim(0);
		StarsButtonSprite04.PlayAnim(0);
	}
	
	public virtual IEnumerator StarsSelected02 ()
	{
		StarsButtonSprite02.PlayAnim(1);
		yield return new WaitForSeconds(0.2f);
		StarsListner01.gameObject.active = false;
		StarsListner02.transform.gameObject.SetActiveRecursively(true);
		StarsListner03.gameObject.active = false;
		StarsListner04.gameObject.active = false;
		BroadcastMessage("onTouchBuyNowButton",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual IEnumerator StarsSelected03 ()
	{
		StarsButtonSprite03.PlayAnim(1);
		yield return new WaitForSeconds(0.2f);
		StarsListner01.gameObject.active = false;
		StarsListner02.gameObject.active = false;
		StarsListner03.transform.gameObject.SetActiveRecursively(true);
		StarsListner04.gameObject.active = false;
		BroadcastMessage("onTouchBuyNowButton",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual IEnumerator StarsSelected04 ()
	{
		StarsButtonSprite04.PlayAnim(1);
		yield return new WaitForSeconds(0.2f);
		StarsListner01.gameObject.active = false;
		StarsListner02.gameObject.active = false;
		StarsListner03.gameObject.active = false;
		StarsListner04.transform.gameObject.SetActiveRecursively(true);
		BroadcastMessage("onTouchBuyNowButton",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main ()
	{
	}
	
	public IAPMoneyBroadcast()
	{
	}
}
