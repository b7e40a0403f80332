/*
 * Drives the second weapon slot's highlight and picture. On Start the slot marks itself active,
 * calls WeaponSlotActive2 on both broadcasters and shows the weapon saved under weapon2.
 * SlotActive2, SlotActive3 and SlotActive4 keep the four slotWeapon flags mutually exclusive and
 * set the highlight frame; only SlotActive2 leaves SlotActivated true. A tap on SelectedSlot
 * reactivates this slot only after MoreThenOneSlots has set MoreSlotsOpen, so while only one slot
 * exists taps do nothing.
 */
using UnityEngine;

[System.Serializable]
public class WeaponSlot02 : MonoBehaviour {
	
	public GameObject SelectedSlot;	
	public PackedSprite SelectedSlotSprite;
	public WeaponSlotBroadcast SlotBroadcast;
	public SlotBroadcast SlotActiveTopBroadcast;
	public GameObject WeaponSlotPic02;
	public PackedSprite WeaponSlotPicSprite02;
	public int WeaponIndexNumber;
	public bool selected;
	public bool SlotActivated;
	public bool slotWeapon1;
	public bool slotWeapon2;
	public bool slotWeapon3;
	public bool slotWeapon4;
	public bool MoreSlotsOpen;
	public AudioClip ButtonSound;
	public int SFX;

	public virtual void MoreThenOneSlots() {
		MoreSlotsOpen = true;
	}

	public virtual void SlotActive2() {
		slotWeapon1 = false;
		slotWeapon2 = true;
		slotWeapon3 = false;
		slotWeapon4 = false;
		
		SlotActivated = true;
		// Frame 2 marks the slot as chosen only when other slots are open; otherwise frame 0 is
		// shown.
		if (MoreSlotsOpen) {
			SelectedSlotSprite.PlayAnim(2);
		}
		if (!MoreSlotsOpen) {
			SelectedSlotSprite.PlayAnim(0);
		}
	}
	
	public virtual void SlotActive3() {
		slotWeapon1 = false;
		slotWeapon2 = false;
		slotWeapon3 = true;
		slotWeapon4 = false;
		
		SelectedSlotSprite.PlayAnim(0);
		SlotActivated = false;
	}
	
	public virtual void SlotActive4() {
		slotWeapon1 = false;
		slotWeapon2 = false;
		slotWeapon3 = false;
		slotWeapon4 = true;	
		
		SelectedSlotSprite.PlayAnim(0);
		SlotActivated = false;
	}

	public virtual void Start() {
		SFX = PlayerPrefs.GetInt("SFXOn");
		SlotActivated = true;
		SlotBroadcast.WeaponSlotActive2();
		SlotActiveTopBroadcast.WeaponSlotActive2();
		WeaponIndexNumber = PlayerPrefs.GetInt("weapon2");
		// -1 means no weapon is saved, and the picture is left unchanged.
		if (WeaponIndexNumber != -1) {
			WeaponSlotPicSprite02.PlayAnim(WeaponIndexNumber);
		}
	}

	public virtual void Update() {
		if (SelectedSlot) {
			foreach (Touch touch in Input.touches) {
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if (touch.phase == TouchPhase.Began) {
					if (Physics.Raycast(ray, out hit, 1000f) && hit.collider.gameObject == SelectedSlot) {
						if (MoreSlotsOpen) {
							SlotActivated = true;
							SlotBroadcast.WeaponSlotActive2();
							SlotActiveTopBroadcast.WeaponSlotActive2();
							SelectedSlotSprite.PlayAnim(2);
							PlayButtonSound();
						}
					}
				}
			}
		}
	}

	public virtual void PlayButtonSound() {
		// An SFX value of -1 mutes the click; any other saved value, including 0, plays it.
		if (SFX != -1) {
			AudioSource.PlayClipAtPoint(ButtonSound, Camera.main.transform.position);
		}
	}
	
}
