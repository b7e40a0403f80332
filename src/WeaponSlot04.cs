/*
 * Runs the fourth weapon slot of a touch shop screen. Every frame it compares the saved "Player
 * Money" value with SlotPrice, shows or hides the slot's renderers according to ForSale and
 * NotForSale, and raycasts newly begun touches against SelectedSlot. Tapping an affordable slot
 * that is for sale opens a yes/no panel, and every touch is then tested against its screen
 * rectangles. Yes deducts the price through GameManager and saves "SlotBought04", which Start
 * reads on later loads. Tapping a bought slot makes both broadcasters activate slot four. Start
 * must run before any purchase, because it finds the GameManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine; 
using Boo;
using Boo.Lang;
using System;

[System.Serializable]
public class WeaponSlot04 : MonoBehaviour {
	public GameObject SelectedSlot;
	public PackedSprite SelectedSlotSprite;
	
	public WeaponSlotBroadcast SlotBroadcast;
	public SlotBroadcast SlotActiveTopBroadcast;
	
	public TextMesh SlotPriceText;
	public PackedSprite YellowPriceTag;
	
	public PackedSprite bunnyExplainSprite;
	public GameObject bunnyExplainGameObject;
	
	public GameObject WeaponSlotPic04;
	public PackedSprite WeaponSlotPicSprite;
	
	/// <summary>
	/// Compared with the index passed to SlotForSale; only a match puts this slot on sale.
	/// </summary>
	public int SlotIndexNumber = 4;
	public int SlotPrice;
	
	public bool selected;
	
	public bool NotForSale = true;
	public bool ForSale;
	public bool SlotBought;
	public int SlotBoughtSave;
	
	public bool EnoughMoney;
	public bool bunnysprite;
	
	/// <summary>
	/// Screen-pixel rectangles for the panel's yes and no buttons, tested against Touch.position,
	/// whose origin is the screen's bottom-left corner; YesBoundary covers x 16 to 71 and y 86 to
	/// 121.
	/// </summary>
	Rect YesBoundary;
	Rect NoBoundary;
	public bool SelectedButton;
	
	GameManager manager;
	
	public bool SlotActivated;
	
	public bool slotWeapon1;
	public bool slotWeapon2;
	public bool slotWeapon3;
	public bool slotWeapon4;
	
	
	/// <summary>
	/// SlotActive2 and SlotActive3 leave only their own flag set, show frame 0 and mark this slot
	/// inactive; SlotActive4 sets slotWeapon4, shows frame 2 and marks it active.
	/// </summary>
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
	public virtual void SlotActive4 (){
		slotWeapon1 = false;
		slotWeapon2 = false;
		slotWeapon3 = false;
		slotWeapon4 = true;
		SelectedSlotSprite.PlayAnim(2);
		SlotActivated = true;
	}
	
	/// <summary>
	/// Shows frame 1 for half a second, then returns to frame 0; each tap on an unaffordable slot
	/// starts its own copy.
	/// </summary>
	public virtual IEnumerator NotEnoughMoney(){
		SelectedSlotSprite.PlayAnim(1);
		yield return new WaitForSeconds (0.5f);
		SelectedSlotSprite.PlayAnim(0);
	}
	
	//packed sprites must use round brackets, gameobject must use squiggle brackets.
	 public virtual void SlotForSale( int SlotIndex ){
		// Any other index leaves the flags untouched, so the same call can reach every slot.
		if(SlotIndex == SlotIndexNumber){
		ForSale = true;
		NotForSale = false;
	}
 }
	public virtual void Awake(){
		int HaveMoney = PlayerPrefs.GetInt("Player Money");
}
// Use this for initialization
	public virtual void Start () {
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		SlotPriceText.text = SlotPrice.ToString() + "$";
		// Child 0 and the explanation sprite stay hidden until the slot is tapped while for sale.
		transform.GetChild(0).renderer.enabled = false;
		YesBoundary = new Rect(16, 86, 55, 35);
		NoBoundary = new Rect(106, 86, 55, 35);
		bunnyExplainGameObject.renderer.enabled = false;
		// A slot bought on an earlier visit stays bought; -1 (or no key) means not bought.
		SlotBoughtSave = PlayerPrefs.GetInt("SlotBought04", -1);
		if (SlotBoughtSave != -1){
			SlotBought = true;
			ForSale = false;
			NotForSale = false;
			transform.GetChild(1).renderer.enabled = false;
			WeaponSlotPic04.renderer.enabled = true;
			// The picture frame comes from the saved "weapon4" index.
			WeaponSlotPicSprite.PlayAnim(PlayerPrefs.GetInt("weapon4"));
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Money is read from PlayerPrefs, not from manager.Money; with SlotPrice 500, a saved 499
		// gives false and 500 gives true.
		int HaveMoney = PlayerPrefs.GetInt("Player Money");
		if(HaveMoney >= SlotPrice){
			EnoughMoney = true;
		}
		if(HaveMoney < SlotPrice){
			EnoughMoney = false;
		}
		// This local hides the public field of the same name and starts false each frame, so it
		// only marks a hit on the slot earlier in this frame's touch loop.
		bool selected = false;
		
		if(SelectedSlot){
			Camera camera = Camera.main;
		if (NotForSale == true){
			transform.gameObject.renderer.enabled = false;
			transform.GetChild(0).renderer.enabled = false;
			transform.GetChild(1).renderer.enabled = false;
			bunnyExplainGameObject.renderer.enabled = false;
			WeaponSlotPic04.renderer.enabled = false;
		}
		if(ForSale == true){
			transform.gameObject.renderer.enabled = true;
			transform.GetChild(0).renderer.enabled = true;
			transform.GetChild(1).renderer.enabled = true;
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
							// A tap has three outcomes: too little money flashes the sprite,
							// enough money opens the panel, and an already bought slot activates
							// slot four.
							if(ForSale == true && EnoughMoney == false){
								StartCoroutine(NotEnoughMoney());
							}
							if(ForSale == true && EnoughMoney == true){
								SelectedButton = true;
								SelectedSlotSprite.PlayAnim(0);
								bunnyExplainSprite.PlayAnim(0);
							}
							if(SlotBought == true){
								transform.GetChild(0).renderer.enabled = false;
								transform.GetChild(1).renderer.enabled = false;
								bunnyExplainGameObject.renderer.enabled = false;
								ForSale = false;
								SlotActivated = true;
							this.SlotBroadcast.WeaponSlotActive4();
							this.SlotActiveTopBroadcast.WeaponSlotActive4();
							}
						}
					}
				}
			}
				// Runs once per touch index of the outer loop while the panel is open, and each
				// pass checks every touch.
				if(ForSale == true && EnoughMoney == true && SelectedButton == true){
				bunnyExplainGameObject.renderer.enabled = true;
			foreach(Touch j in Input.touches){
			// Any touch phase counts, so a finger resting inside the rectangle confirms; after
			// that ForSale is false, so this check fails on later frames.
			if (YesBoundary.Contains(j.position)) { 
			ForSale = false;
			SelectedButton = false;
			SlotBought = true;
			manager.Money = manager.Money - SlotPrice;
			manager.StartCoroutine(manager.SaveMoney());
			this.SlotActiveTopBroadcast.MoreSlotActive();
			transform.GetChild(0).renderer.enabled = false;
			transform.GetChild(1).renderer.enabled = false;
			bunnyExplainGameObject.renderer.enabled = false;
			WeaponSlotPic04.renderer.enabled = true;
			// This key makes Start treat the slot as bought on later loads.
			PlayerPrefs.SetInt("SlotBought04", 1);
			}
			if (NoBoundary.Contains(j.position)) { 
			SlotBought = false;
			ForSale = true;
			SelectedButton = false;
			bunnyExplainGameObject.renderer.enabled = false;
			}
			// Only a new touch outside both buttons closes the panel, not the finger lifting off
			// the slot that opened it.
			if(j.phase == TouchPhase.Began && !NoBoundary.Contains(j.position) && !YesBoundary.Contains(j.position) && selected == false){
				SlotBought = false;
			ForSale = true;
			SelectedButton = false;
			bunnyExplainGameObject.renderer.enabled = false;
			}
				}
			}
				// Ending a touch clears the local flag, so later touches in the loop are not taken
				// as slot taps.
				if(Input.touches[i].phase == TouchPhase.Ended){
					selected = false;
				}
	
		}
	}
	
}
	
	public virtual void Main (){
	}

}
