/*
 * Shows the weapon saved for one loadout slot and, when that slot's button is tapped, opens the
 * store on the matching category. The Melee, Ranged and Perk flags choose which PlayerPrefs key
 * (weapon1, weapon2 or weapon3) the slot reads. Update re-reads that key every frame, so
 * WeaponIndexNumber follows values saved elsewhere. A began-phase touch whose raycast hits one of
 * the three buttons sets selected and starts a coroutine that prepares StoreSideButtons and
 * StoreSelect, waits, then applies a category and a button press. While selected is set, further
 * taps are ignored until CanPressAgain runs or PerksWeapons finishes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WeaponSlot01 : MonoBehaviour {
	public PackedSprite WeaponSlotPicSprite01;
	public PackedSprite WeaponSlotPicSprite02;
	public int WeaponIndexNumber;
	public bool Melee;
	public bool Ranged;
	public bool Perk;
	public GameObject MeleeButton;
	public GameObject RangedButton;
	public GameObject PerkButton;
	public StoreSelection StoreSelect;
	public StoreSideButtonR StoreSideButtons;
	public bool selected;
	public WeaponSlotBroadcast weaponslotbroadcast;

	public virtual void Start() {
		// Both pictures start hidden, so a slot whose index is -1 shows nothing.
		WeaponSlotPicSprite01.renderer.enabled = false;
		WeaponSlotPicSprite02.renderer.enabled = false;
		if (Melee) {
			WeaponIndexNumber = PlayerPrefs.GetInt("weapon1");
		}
		if (Ranged) {
			WeaponIndexNumber = PlayerPrefs.GetInt("weapon2");
		}
		// A perk slot is reset to -1 on load, so it starts empty and its second picture stays
		// hidden.
		if (Perk) {
			PlayerPrefs.SetInt("weapon3", -1);
			WeaponIndexNumber = PlayerPrefs.GetInt("weapon3");
			WeaponSlotPicSprite02.renderer.enabled = false;
		}
		if (WeaponIndexNumber != -1) {
			// Indices below 17 play on the first sprite and 17 and up play on the second. Index
			// 20, for example, plays animation 20 on WeaponSlotPicSprite02 and hides the first
			// sprite.
			if (WeaponIndexNumber < 17) {
				WeaponSlotPicSprite01.PlayAnim(WeaponIndexNumber);
				WeaponSlotPicSprite01.renderer.enabled = true;
				WeaponSlotPicSprite02.renderer.enabled = false;
			}
			else if (WeaponIndexNumber >= 17) {
				WeaponSlotPicSprite02.PlayAnim(WeaponIndexNumber);
				WeaponSlotPicSprite02.renderer.enabled = true;
				WeaponSlotPicSprite01.renderer.enabled = false;
			}
		}
	}

	public virtual void Update() {
		if (Melee) {
			WeaponIndexNumber = PlayerPrefs.GetInt("weapon1");
		}
		if (Ranged) {
			WeaponIndexNumber = PlayerPrefs.GetInt("weapon2");
		}
		if (Perk) {
			WeaponIndexNumber = PlayerPrefs.GetInt("weapon3");
		}

		foreach (Touch touch in Input.touches) {
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit;
			// selected is tested before any button, so while a coroutine is pending every tap on
			// these buttons is ignored.
			if (touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 1000f) && !selected) {
				if (hit.collider.gameObject == MeleeButton) {
					selected = true;
					StartCoroutine_Auto(MeleeWeapons());
				}
				if (hit.collider.gameObject == RangedButton) {
					selected = true;
					StartCoroutine_Auto(FireArmsWeapons());
				}
				if (hit.collider.gameObject == PerkButton) {
					selected = true;
					StartCoroutine_Auto(PerksWeapons());
				}
			}
		}
	}

	public virtual void CanPressAgain() {
		selected = false;
	}

	public virtual IEnumerator MeleeWeapons() {
		StoreSideButtons.MeleeSelection = true;
		StoreSideButtons.FromSlot = true;
		StoreSelect.FromSlot = true;
		// PressIndex picks the sub-category button for the current weapon. An index in none of
		// these lists leaves PressIndex at whatever it held before.
		if (WeaponIndexNumber == 7 || WeaponIndexNumber == 8 || WeaponIndexNumber == 9 || WeaponIndexNumber == 13) {
			StoreSideButtons.PressIndex = 1;
		}
		if (WeaponIndexNumber == 10 || WeaponIndexNumber == 11 || WeaponIndexNumber == 12) {
			StoreSideButtons.PressIndex = 2;
		}
		if (WeaponIndexNumber == 23 || WeaponIndexNumber == 24 || WeaponIndexNumber == 25 || WeaponIndexNumber == 26) {
			StoreSideButtons.PressIndex = 3;
		}
		StoreSelect.StartCoroutine_Auto(StoreSelect.MeleeWeapons());

		// The 0.21 s wait gives StoreSelect.MeleeWeapons a head start before the category and the
		// button press are applied.
		yield return new WaitForSeconds(.21f);

		StoreSideButtons.MeleeCategory01();
		StoreSideButtons.StartCoroutine_Auto(StoreSideButtons.ButtonPress());
	}

	public virtual IEnumerator FireArmsWeapons() {
		StoreSideButtons.FireArmsSelection = true;
		StoreSideButtons.FromSlot = true;
		StoreSelect.FromSlot = true;
		if (WeaponIndexNumber == 0 || WeaponIndexNumber == 1 || WeaponIndexNumber == 2 || WeaponIndexNumber == 3 || WeaponIndexNumber == 14) {
			StoreSideButtons.PressIndex = 1;
		}
		if (WeaponIndexNumber == 4 || WeaponIndexNumber == 5 || WeaponIndexNumber == 6 || WeaponIndexNumber == 15 || WeaponIndexNumber == 16) {
			StoreSideButtons.PressIndex = 2;
		}
		// Indices 17 and up are split between PressIndex 3 and 4; 18, for example, maps to 4.
		if (WeaponIndexNumber == 17 || WeaponIndexNumber == 20 || WeaponIndexNumber == 21) {
			StoreSideButtons.PressIndex = 3;
		}
		if (WeaponIndexNumber == 18 || WeaponIndexNumber == 19 || WeaponIndexNumber == 22) {
			StoreSideButtons.PressIndex = 4;
		}
		StoreSelect.StartCoroutine_Auto(StoreSelect.FireArmsWeapons());

		yield return new WaitForSeconds(.21f);

		StoreSideButtons.FireArmsCategory01();
		StoreSideButtons.StartCoroutine_Auto(StoreSideButtons.ButtonPress());
	}

	public virtual IEnumerator PerksWeapons() {
		// Tapping the perk button clears the saved perk to -1 and hides its picture. It then
		// notifies listeners through PerkAmountTextLock and slot03(-1) before the perk category
		// opens.
		if (Perk) {
			PlayerPrefs.SetInt("weapon3", -1);
			WeaponIndexNumber = PlayerPrefs.GetInt("weapon3");
			WeaponSlotPicSprite02.renderer.enabled = false;
			BroadcastMessage("PerkAmountTextLock", SendMessageOptions.DontRequireReceiver);
			weaponslotbroadcast.slot03(-1);
		}
		StoreSideButtons.PerksCategory01();
		StoreSelect.StartCoroutine_Auto(StoreSelect.PerksWeapons());

		// Only this coroutine releases selected itself, after one second; the melee and firearms
		// coroutines leave it set.
		yield return new WaitForSeconds(1f);

		selected = false;
	}
}
