/*
 * Runs the fourth weapon slot of a touch shop screen and keeps its unlock and purchase state in
 * PlayerPrefs. SlotForSale stores "SlotUnlocked04". Start rebuilds ForSale, NotForSale and
 * SlotBought from that key and from "SlotBought04", and Update sets visibility and handles slot
 * taps each frame. The confirm panel is a GameObject tree switched with SetActiveRecursively.
 * While it is open, touches in the yes or no rectangle call BuyYes or BuyNo, which only act on
 * touches ending that frame, so a choice takes effect when the finger lifts. BuyYes charges the
 * GameManager and saves the bought flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine; 
using Boo;
using Boo.Lang;
using System;

[System.Serializable]
public class WeaponSlot04B : MonoBehaviour {
	public GameObject SelectedSlot;
	public PackedSprite SelectedSlotSprite;
	
	public WeaponSlotBroadcast SlotBroadcast;
	public SlotBroadcast SlotActiveTopBroadcast;
	
	public TextMesh SlotPriceText;
	public PackedSprite YellowPriceTag;
	
	//dont need a bunny for this one
	public PackedSprite StatBuySprite;
	public GameObject StatBuyGameObject;
	
	//button bit
	public PackedSprite StatsYes;
	public GameObject StatsYesRender;
	public PackedSprite StatsNo;
	public GameObject StatsNoRender;
	
	public GameObject WeaponSlotPic04;
	public PackedSprite WeaponSlotPicSprite;
	
	/// <summary>
	/// Compared with the index passed to SlotForSale; its default here is 3.
	/// </summary>
	public int SlotIndexNumber = 3;
	public int SlotPrice;
	public int WeaponIndexNumber;
	
	public bool selected;
	
	public bool NotForSale = true;
	public bool ForSale;
	public bool SlotBought;
	public int SlotBoughtSave;
	
	public bool EnoughMoney;
	public bool bunnysprite;
	
	/// <summary>
	/// Screen-pixel button rectangles tested against Touch.position, whose origin is the
	/// bottom-left corner; YesBoundary spans x 12 to 72 and y 80 to 120.
	/// </summary>
	Rect YesBoundary;
	Rect NoBoundary;
	public bool SelectedButton;
	
	GameManager manager;
	
	public GameObject priceTextGO;
	public GameObject YellowTabGO;
	
	public bool SlotActivated;
	
	public bool slotWeapon1;
	public bool slotWeapon2;
	public bool slotWeapon3;
	public bool slotWeapon4;
	
	//init int slotmachinelock
	public int SlotUnlocked;
	
	//audio
	public AudioClip ButtonSound;
	public int SFX;
	
	
	public virtual void SlotActive2 (){
		slotWeapon1 = false;
		slotWeapon2 = true;
		slotWeapon3 = false;
		slotWeapon4 = false;
		SelectedSlotSprite.PlayAnim(0);
		SlotActivated = false;
	}
	public virtual void SlotActive3 (){
		slotWeapon1 = false;
		slotWeapon2 = false;
		slotWeapon3 = true;
		slotWeapon4 = false;
		SelectedSlotSprite.PlayAnim(0);
		SlotActivated = false;
	}
	/// <summary>
	/// Of the three activation handlers, only this one shows frame 2 and marks the slot active; the
	/// other two show frame 0 and mark it inactive.
	/// </summary>
	public virtual void SlotActive4 (){
		slotWeapon1 = false;
		slotWeapon2 = false;
		slotWeapon3 = false;
		slotWeapon4 = true;
		SelectedSlotSprite.PlayAnim(2);
		SlotActivated = true;
	}
	
	/// <summary>
	/// Shows frame 1 for half a second, then frame 0.
	/// </summary>
	public virtual IEnumerator NotEnoughMoney(){
		SelectedSlotSprite.PlayAnim(1);
		yield return new WaitForSeconds (0.5f);
		SelectedSlotSprite.PlayAnim(0);
	}
	
	//packed sprites must use round brackets, gameobject must use squiggle brackets.
	 public virtual void SlotForSale( int SlotIndex ){
		// A match saves the unlock before setting the flags, so Start keeps the slot for sale on
		// the next load; other indexes change nothing.
		if(SlotIndex == SlotIndexNumber){
			PlayerPrefs.SetInt("SlotUnlocked04", 1);
			SlotUnlocked = PlayerPrefs.GetInt("SlotUnlocked04");
			ForSale = true;
			NotForSale = false;
	}
 }
	public virtual void Awake(){
		int HaveMoney = PlayerPrefs.GetInt("Player Money");
		SFX = PlayerPrefs.GetInt("SFXOn");
}
// Use this for initialization
	public virtual void Start () {
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		SlotPriceText.text = SlotPrice.ToString() + "$";
		YesBoundary = new Rect(12, 80, 60, 40);
		NoBoundary = new Rect(111, 80, 60, 40);
		
		//buy button stuff
		StatBuyGameObject.transform.gameObject.SetActiveRecursively(false);
		
		//////////////////SAVES & BOUGHT/////////////
		//we need default values as you cannot have playerprefs without any value set.
		//default
		SlotUnlocked = PlayerPrefs.GetInt("SlotUnlocked04", -1);
		// Both fields fall back to -1 when nothing has been saved. That means the branches below
		// leave the slot locked, unsold and not bought at start unless a saved flag exists.
		SlotBoughtSave = PlayerPrefs.GetInt("SlotBought04", -1);
		// Order matters here: the bought key is checked after the unlock key and overrides it.
		// With no unlock key but a saved bought flag, the first branches give NotForSale true and
		// SlotBought false. The bought branch then sets SlotBought true and clears both sale
		// flags.
		if (SlotUnlocked != -1){
			ForSale = true;
			NotForSale = false;
		}
		if (SlotUnlocked == -1){
			ForSale = false;
			NotForSale = true;
			SlotBought = false;
		}
		
		//save slot bought
		if (SlotBoughtSave != -1){
			SlotBought = true;
			ForSale = false;
			NotForSale = false;
		}
		if(SlotBoughtSave == -1){
			SlotBought = false;
		}
		
		// A bought slot hides its price text and tab and shows the weapon picture, whose frame is
		// the saved "weapon4" index.
		if (SlotBought == true){
			transform.gameObject.renderer.enabled = true;
			priceTextGO.renderer.enabled = false;
			YellowTabGO.renderer.enabled = false;
			WeaponSlotPic04.renderer.enabled = true;
			WeaponIndexNumber = PlayerPrefs.GetInt("weapon4");
			WeaponSlotPicSprite.PlayAnim(WeaponIndexNumber);
		}
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Affordability is read from the saved money every frame; a price of 300 with 299 saved
		// gives false.
		int HaveMoney = PlayerPrefs.GetInt("Player Money");
		if(HaveMoney >= SlotPrice){
			EnoughMoney = true;
		}
		if(HaveMoney < SlotPrice){
			EnoughMoney = false;
		}
		// This local hides the public field; it is reset each frame and set only when a begun
		// touch hits SelectedSlot.
		bool selected = false;
		
		if(SelectedSlot){
			Camera camera = Camera.main;
		// While not for sale, the slot, its price and the panel tree are hidden again every frame.
		if (NotForSale == true){
			transform.gameObject.renderer.enabled = false;
			WeaponSlotPic04.renderer.enabled = false;
			priceTextGO.renderer.enabled = false;
			YellowTabGO.renderer.enabled = false;
			StatBuyGameObject.transform.gameObject.SetActiveRecursively(false);
			}
		if(ForSale == true){
			transform.gameObject.renderer.enabled = true;
			priceTextGO.renderer.enabled = true;
			YellowTabGO.renderer.enabled = true;
			WeaponSlotPic04.renderer.enabled = false;
			
			}
		
		for (int i = 0; i < Input.touches.Length; i++){
			Ray ray = Camera.main.ScreenPointToRay(Input.touches[i].position);
			RaycastHit hit;
			if (Input.touches[i].phase == TouchPhase.Began){
				if (Physics.Raycast (ray, out hit, 1000)){ 
				if(hit.collider.gameObject == SelectedSlot ) {
						selected = true;
					
					if(selected){
							if(ForSale == true && EnoughMoney == false){
								StartCoroutine(NotEnoughMoney());
							}
							// Opening the panel activates the whole StatBuyGameObject tree and
							// then enables the two button renderers.
							if(ForSale == true && EnoughMoney == true){
								SelectedButton = true;
								SelectedSlotSprite.PlayAnim(0);
								//buy stuff
								StatBuyGameObject.transform.gameObject.SetActiveRecursively(true);
								StatsYesRender.renderer.enabled = true;
								StatsNoRender.renderer.enabled = true;
								StatBuySprite.PlayAnim(0);
								
							}
							// A bought slot closes any panel and broadcasts slot-four activation
							// through both broadcasters.
							if(SlotBought == true){
								priceTextGO.renderer.enabled = false;
								YellowTabGO.renderer.enabled = false;
								StatBuyGameObject.transform.gameObject.SetActiveRecursively(false);
								ForSale = false;
								SlotActivated = true;
							this.SlotBroadcast.WeaponSlotActive4();
							this.SlotActiveTopBroadcast.WeaponSlotActive4();
							}
						}
					}
				}
			}
				// Runs once per touch index of the outer loop while the panel is open, testing
				// every touch against the rectangles.
				if(ForSale == true && EnoughMoney == true && SelectedButton == true){
			foreach(Touch j in Input.touches){
			// BuyYes can be started on several frames while a finger rests in the rectangle; only
			// touches in the Ended phase make it do anything.
			if (YesBoundary.Contains(j.position)) StartCoroutine( BuyYes() );
			if (NoBoundary.Contains(j.position)) BuyNo();
			// A new touch outside both buttons on a frame where the slot itself was not tapped closes
			// the panel without buying.
			if(j.phase == TouchPhase.Began && !NoBoundary.Contains(j.position) && !YesBoundary.Contains(j.position) && selected == false){
				SlotBought = false;
			ForSale = true;
			SelectedButton = false;
			StatBuyGameObject.transform.gameObject.SetActiveRecursively(false);
			}
				}
			}
				// Clearing the local flag on an ended touch lets later touches in this loop close
				// the panel.
				if(Input.touches[i].phase == TouchPhase.Ended){
					selected = false;
				}
	
		}
	}
	
}
	
	/// <summary>
	/// For each ended touch, the sale flags and money change at once and the yes button shows frame
	/// 1. Only after 0.3 seconds is the slot broadcast, the panel closed and "SlotBought04" saved.
	/// The part before the wait runs inside StartCoroutine, so Update already sees ForSale false
	/// when it continues.
	/// </summary>
	public virtual IEnumerator BuyYes (){
		foreach(Touch j in Input.touches){
			if(j.phase == TouchPhase.Ended){
				ForSale = false;
			SelectedButton = false;
			SlotBought = true;
			manager.Money = manager.Money - SlotPrice;
			manager.StartCoroutine(manager.SaveMoney());
			StatsYes.PlayAnim(1);
			yield return new WaitForSeconds (0.3f);
			this.SlotActiveTopBroadcast.MoreSlotActive();
			priceTextGO.renderer.enabled = false;
			YellowTabGO.renderer.enabled = false;
			StatsYes.PlayAnim(0);
			StatBuyGameObject.transform.gameObject.SetActiveRecursively(false);
			WeaponSlotPic04.renderer.enabled = true;
			// Start reads this key to keep the slot bought on later loads.
			PlayerPrefs.SetInt("SlotBought04", 1);
			//check if bought
			SlotBoughtSave = PlayerPrefs.GetInt("SlotBought04");
		}
				}
	}
	/// <summary>
	/// Closes the panel without buying, but only for touches that end this frame; the slot stays
	/// for sale.
	/// </summary>
	public virtual void BuyNo (){
									foreach(Touch j in Input.touches){
			if(j.phase == TouchPhase.Ended){
					SlotBought = false;
			ForSale = true;
			SelectedButton = false;
			StatBuyGameObject.transform.gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	public virtual void Main (){
	}

}
