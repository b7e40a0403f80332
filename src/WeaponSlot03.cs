/*
 * Runs the third weapon slot, which must be unlocked and then bought before it can hold a weapon.
 * The PlayerPrefs keys SlotUnlocked03 and SlotBought03 use -1 for "not yet". Start turns them into
 * the NotForSale, ForSale and SlotBought states, and SlotForSale unlocks the slot when it receives
 * index 3. Each frame, Update compares Player Money with SlotPrice and shows or hides the slot and
 * price tag to match its state. On a tap, too little money flashes the slot, enough money opens
 * the Yes/No buy dialog, and a bought slot becomes active through both broadcasters. BuyYes
 * charges the price through GameManager and saves the purchase.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WeaponSlot03 : MonoBehaviour {
	
	public GameObject SelectedSlot;	
	public PackedSprite SelectedSlotSprite;
	public WeaponSlotBroadcast SlotBroadcast;
	public SlotBroadcast SlotActiveTopBroadcast;
	public TextMesh SlotPriceText;
	public PackedSprite YellowPriceTag;
	public PackedSprite StatBuySprite;
	public GameObject StatBuyGameObject;
	public GameObject WeaponSlotPic03;
	public PackedSprite WeaponSlotPicSprite;
	public PackedSprite StatsYes;
	public GameObject StatsYesRender;
	public PackedSprite StatsNo;
	public GameObject StatsNoRender;
	public int SlotIndexNumber;
	public int SlotPrice;
	public int WeaponIndexNumber;
	public bool selected;
	public bool NotForSale;
	public bool ForSale;
	public bool SlotBought;
	public int SlotBoughtSave;
	public bool EnoughMoney;
	public bool bunnysprite;
	
	/// <summary>
	/// These are screen-pixel hit areas for the dialog's Yes and No buttons, measured from the
	/// bottom-left corner as Touch.position is. Yes spans x 12–72 and y 80–120.
	/// </summary>
	private Rect YesBoundary;
	private Rect NoBoundary;
	public bool SelectedButton;
	private GameManager manager;
	
	public GameObject priceTextGO;
	public GameObject YellowTabGO;
	
	public bool SlotActivated;
	public bool slotWeapon1;
	public bool slotWeapon2;
	public bool slotWeapon3;
	public bool slotWeapon4;	

	public int SlotUnlocked;
	public AudioClip ButtonSound;
	public int SFX;
	 
	/// <summary>
	/// Defaults before any saved state is read: this component answers to slot index 3 and starts
	/// locked.
	/// </summary>
	public WeaponSlot03 () {
		SlotIndexNumber = 3;
		NotForSale = true;
	}

	/// <summary>
	/// Selecting another slot drops this slot's highlight to frame 0 and clears SlotActivated; only
	/// SlotActive3 sets it.
	/// </summary>
	public virtual void SlotActive2() {
		slotWeapon1 = false;
		slotWeapon2 = true;
		slotWeapon3 = false;
		slotWeapon4 = false;
		SelectedSlotSprite.PlayAnim(0);
		SlotActivated = false;
	}
	
	public virtual void SlotActive3() {
		slotWeapon1 = false;
		slotWeapon2 = false;
		slotWeapon3 = true;
		slotWeapon4 = false;
		SelectedSlotSprite.PlayAnim(2);
		SlotActivated = true;
	}
	
	public virtual void SlotActive4() {
		slotWeapon1 = false;
		slotWeapon2 = false;
		slotWeapon3 = false;
		slotWeapon4 = true;	
		SelectedSlotSprite.PlayAnim(0);
		SlotActivated = false;
	}
	
	/// <summary>
	/// Flashes frame 1 for half a second as a refusal, then returns to frame 0.
	/// </summary>
	public virtual IEnumerator NotEnoughMoney() {
		SelectedSlotSprite.PlayAnim(1);
		
		yield return new WaitForSeconds(.5f);
		
		SelectedSlotSprite.PlayAnim(0);	
	}
	public virtual void SlotForSale(int SlotIndex) {
	
		// Indices for other slots are ignored; a match saves the unlock so Start restores it
		// later.
		if (SlotIndex == SlotIndexNumber) {
			PlayerPrefs.SetInt("SlotUnlocked03",1);
			SlotUnlocked = PlayerPrefs.GetInt("SlotUnlocked03");
			ForSale = true;
			NotForSale = false;
		}
		
	}

	public virtual void Awake() {
		SFX = PlayerPrefs.GetInt("SFXOn");
	}

	public virtual void Start() {
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		SlotPriceText.text = SlotPrice.ToString() + "$";
		YesBoundary = new Rect(12, 80, 60, 40);
		NoBoundary = new Rect(111, 80, 60, 40);
		StatBuyGameObject.SetActiveRecursively(false);
		SlotUnlocked = PlayerPrefs.GetInt("SlotUnlocked03");
		SlotBoughtSave = PlayerPrefs.GetInt("SlotBought03");
		if (SlotUnlocked != -1) {
			ForSale = true;
			NotForSale = false;
		}
		if (SlotUnlocked == -1) {
			ForSale = false;
			NotForSale = true;
			SlotBought = false;
		}
		// The bought check runs after the unlocked check and so overrides it. SlotUnlocked 1 with
		// SlotBought03 -1 gives ForSale, while SlotBought03 1 clears both sale flags.
		if (SlotBoughtSave != -1) {
			SlotBought = true;
			ForSale = false;
			NotForSale = false;
		}
		if (SlotBoughtSave == -1) {
			SlotBought = false;
		}
		if (SlotBought) {
			renderer.enabled = true;
			priceTextGO.renderer.enabled = false;
			YellowTabGO.renderer.enabled = false;
			WeaponSlotPic03.renderer.enabled = true;
			WeaponIndexNumber = PlayerPrefs.GetInt("weapon3");
			if (WeaponIndexNumber != -1) {
				WeaponSlotPicSprite.PlayAnim(WeaponIndexNumber);
			}
		}
	}

	public virtual void Update() {
		int money = PlayerPrefs.GetInt("Player Money");
		// Equal money counts as enough: 200 against a price of 200 sets EnoughMoney.
		if (money >= SlotPrice) {
			EnoughMoney = true;
		}
		if (money < SlotPrice) {
			EnoughMoney = false;
		}
		// touched records that this frame's tap landed on the slot, so that same touch does not
		// also cancel the buy dialog below.
		bool touched = false;
		if (SelectedSlot) {
			if (NotForSale) {
				renderer.enabled = false;
				WeaponSlotPic03.renderer.enabled = false;
				priceTextGO.renderer.enabled = false;
				YellowTabGO.renderer.enabled = false;
				StatBuyGameObject.SetActiveRecursively(false);
			}
			if (ForSale) {
				renderer.enabled = true;
				priceTextGO.renderer.enabled = true;
				YellowTabGO.renderer.enabled = true;
				WeaponSlotPic03.renderer.enabled = false;
			}
			foreach (Touch touch in Input.touches) {
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if (touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 1000f) && hit.collider.gameObject == SelectedSlot) {
					touched = true;
					PlayButtonSound();
					// These two tests are exclusive, so a for-sale slot either flashes or opens
					// the dialog.
					if (ForSale && !EnoughMoney) {
						StartCoroutine_Auto(NotEnoughMoney());
					}
					if (ForSale && EnoughMoney) {
						SelectedButton = true;
						SelectedSlotSprite.PlayAnim(0);
						StatBuyGameObject.SetActiveRecursively(true);
						StatsYesRender.renderer.enabled = true;
						StatsNoRender.renderer.enabled = true;
						StatBuySprite.PlayAnim(0);
					}
					// A bought slot skips the dialog and makes itself the active slot for both
					// broadcasters.
					if (SlotBought) {
						priceTextGO.renderer.enabled = false;
						YellowTabGO.renderer.enabled = false;
						StatBuyGameObject.SetActiveRecursively(false);
						ForSale = false;
						SlotActivated = true;
						SlotBroadcast.WeaponSlotActive3();
						SlotActiveTopBroadcast.WeaponSlotActive3();
					}
				}
				// While the buy dialog is open, a new touch outside both buttons cancels it.
				if (ForSale && EnoughMoney && SelectedButton) {
					foreach (Touch buyTouch in Input.touches) {
						if (YesBoundary.Contains(buyTouch.position)) {
							StartCoroutine_Auto(BuyYes());
						}
						if (NoBoundary.Contains(buyTouch.position)) {
							BuyNo();
						}
						if (buyTouch.phase == TouchPhase.Began && !NoBoundary.Contains(buyTouch.position) && !YesBoundary.Contains(buyTouch.position) && !touched) {
							SlotBought = false;
							ForSale = true;
							SelectedButton = false;
							StatBuyGameObject.SetActiveRecursively(false);
						}
					}
				}
				if (touch.phase == TouchPhase.Ended) {
					touched = false;
				}
			}
		}
	}

	public virtual IEnumerator BuyYes() {
		// Only a touch in the Ended phase completes the purchase, so nothing is charged until the
		// finger lifts.
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Ended) {
				ForSale = false;
				SelectedButton = false;
				SlotBought = true;
				// Deducts the price from GameManager's money and starts its save. The 0.3 s pause
				// keeps the Yes button on frame 1 before the dialog closes.
				manager.Money = manager.Money - SlotPrice;
				manager.StartCoroutine(manager.SaveMoney());
				StatsYes.PlayAnim(1);

				yield return new WaitForSeconds(.3f);

				SlotActiveTopBroadcast.MoreSlotActive();
				priceTextGO.renderer.enabled = false;
				YellowTabGO.renderer.enabled = false;
				StatsYes.PlayAnim(0);
				StatBuyGameObject.SetActiveRecursively(false);
				WeaponSlotPic03.renderer.enabled = true;
				// Saving SlotBought03 as 1 lets Start restore the slot as bought on the next load.
				PlayerPrefs.SetInt("SlotBought03", 1);
				SlotBoughtSave = PlayerPrefs.GetInt("SlotBought03");
			}
		}
	}

	public virtual void BuyNo() {
		foreach (Touch touch in Input.touches) {
			// Closing waits for a lifting touch, then returns to the for-sale state without
			// charging.
			if (touch.phase == TouchPhase.Ended) {
				SlotBought = false;
				ForSale = true;
				SelectedButton = false;
				StatBuyGameObject.SetActiveRecursively(false);
			}
		}
	}

	public virtual void PlayButtonSound() {
		// Locked slots stay silent even when sound is on.
		if (SFX != -1 && !NotForSale) {
			AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		}
	}
}
