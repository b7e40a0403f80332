/*
 * Runs one store item, a weapon or a perk, on a Unity shop screen: it loads the item's lock,
 * purchase, upgrade and slot state from PlayerPrefs, picks the sprite animations to match, and
 * turns touches into select, buy, equip and upgrade actions. Start launches StartWeapon, which
 * waits half a second before it reads saved state and finds the shared StoreButtonSound,
 * IAP_BuyStars and StatsBroadcast objects. Awake finds GameManager early, so Update can read its
 * money at once. Each frame Update raycasts new touches onto SelectedWeapon, tells a
 * WeaponSlotBroadcast about selections and equips, and shows a stats panel whose Yes and No screen
 * rectangles start BuyYes, UpgradeBuyYes, NotEnoughMoney or BuyNo. Perk counts and upgrade stages
 * are saved next to an MD5 digest and reset to zero when the digest no longer matches.
 */
using Boo.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WeaponTouch : MonoBehaviour
{
	/// <summary>
	/// The collider object a touch ray must hit for a tap to count on this item; Update does
	/// nothing while it is unset.
	/// </summary>
	public GameObject SelectedWeapon;
	/// <summary>
	/// Animation indices used on this sprite: 1 is the unlocked idle look, 2 plays during
	/// NotEnoughMoney, 3 marks owned-but-not-equipped items and perks, and 4 marks an equipped
	/// weapon.
	/// </summary>
	public PackedSprite WeaponSprite;
	public TextMesh WeaponPriceText;
	public PackedSprite YellowPriceTag;
	/// <summary>
	/// Slot pictures come in pairs: items with WeaponIndexNumber below 17 animate the first sprite,
	/// and items at 17 or above use the New one. The other sprite of the pair is hidden.
	/// </summary>
	public PackedSprite WeaponSlotPic01;
	public PackedSprite WeaponSlotPic01New;
	public PackedSprite WeaponSlotPic02;
	public PackedSprite WeaponSlotPic02New;
	public PackedSprite WeaponSlotPic03;
	public PackedSprite WeaponSlotPic04;
	/// <summary>
	/// Receives SelectSlot01..03 when the item is tapped and slot01..03 when it is equipped into
	/// the melee, ranged or perk slot.
	/// </summary>
	public WeaponSlotBroadcast ActiveWeapon;
	public PackedSprite StatsSpriteBK;
	public GameObject StatsSpriteRender;
	public PackedSprite StatsWeaponName;
	public PackedSprite StatsWeaponName02;
	public PackedSprite StatsYes;
	public GameObject StatsYesRender;
	public PackedSprite StatsNo;
	public GameObject StatsNoRender;
	/// <summary>
	/// Suffix for every per-item PlayerPrefs key, such as "PlayerWeaponBought5" for index 5. It is
	/// also the frame index passed to the name and slot sprites.
	/// </summary>
	public int WeaponIndexNumber;
	public int WeaponPrice;
	public int UpgradePrice01;
	public int UpgradePrice02;
	public int UpgradePrice03;
	/// <summary>
	/// Set by WeaponUpgrade from the stage: 0 gives UpgradePrice01, 1 gives UpgradePrice02, 2 gives
	/// UpgradePrice03. At stage 3 it keeps its last value.
	/// </summary>
	public int CurrentUpgradePrice;
	public float WeaponPower;
	public float WeaponPowerUpgrade01;
	public float WeaponPowerUpgrade02;
	public float WeaponPowerUpgrade03;
	public float WeaponSpeed;
	public float WeaponSpeedUpgrade01;
	public float WeaponSpeedUpgrade02;
	public float WeaponSpeedUpgrade03;
	public float WeaponRange;
	public float WeaponRangeUpgrade01;
	public float WeaponRangeUpgrade02;
	public float WeaponRangeUpgrade03;
	public float WeaponFireRate;
	public float WeaponFireRateUpgrade01;
	public float WeaponFireRateUpgrade02;
	public float WeaponFireRateUpgrade03;
	/// <summary>
	/// Mirror WeaponUpgradeStage after WeaponUpgrade runs; once Upgrade03 is set, Update stops
	/// offering upgrades and ignores the No button.
	/// </summary>
	public bool Upgrade01;
	public bool Upgrade02;
	public bool Upgrade03;
	private int Money;
	/// <summary>
	/// Each flag is checked on its own, and it decides the slot used: Melee goes to slot 1, Ranged
	/// to slot 2, Perk to slot 3.
	/// </summary>
	public bool Melee;
	public bool Ranged;
	public bool Perk;
	/// <summary>
	/// Recomputed every frame in Update by comparing manager money with WeaponPrice and with
	/// CurrentUpgradePrice.
	/// </summary>
	public bool EnoughMoney;
	public bool EnoughUpgradeMoney;
	/// <summary>
	/// True from a began touch on this item until any touch ends. While it is true, a tap in the
	/// selection strip does not close the panel.
	/// </summary>
	public bool selected;
	public bool Locked;
	public bool UnLocked;
	public bool WeaponBought;
	public bool PerkBought;
	/// <summary>
	/// Mirror of the "PlayerWeaponBought" key: 1 means bought and -1 means not bought. A key that
	/// was never written reads as 0, which matches neither check, so WeaponBought keeps its prior
	/// value.
	/// </summary>
	public int WeaponBoughtSave;
	/// <summary>
	/// Upgrade tier from 0 to 3, loaded and saved only through LoadUpgradeStage and
	/// SaveUpgradeStage, which check its digest.
	/// </summary>
	public int WeaponUpgradeStage;
	public bool WeaponEquiped;
	/// <summary>
	/// While true, Update hit-tests touches against the Yes and No rectangles for this item.
	/// </summary>
	public bool SelectedButton;
	public bool StatSprite;
	public bool NoMoneyAnimPlay;
	/// <summary>
	/// Rectangles in screen pixels, compared with Touch.position, whose origin is the bottom-left
	/// corner. They are assigned at the end of StartWeapon.
	/// </summary>
	private Rect YesBoundary;
	private Rect NoBoundary;
	private Rect SelectionButtonsBoundary;
	private GameManager manager;
	/// <summary>
	/// Chapter-one unlock flag from PlayerPrefs: -1 locks the item and 1 unlocks it.
	/// WeaponUnlockedChapterTwo follows the same rule for chapter two.
	/// </summary>
	public int WeaponUnlocked;
	public int WeaponUnlockedChapterTwo;
	private StoreButtonSound ButtonSound;
	public GameObject LockSprite;
	/// <summary>
	/// Purchase flag for survival mode. StartWeapon copies a normal purchase into it, and BuyYes
	/// sets it for weapons and perks alike.
	/// </summary>
	public int SurvivalWeaponBoughtSave;
	public bool SurvivalMode;
	public bool slotWeapon1;
	public bool slotWeapon2;
	public bool slotWeapon3;
	public bool slotWeapon4;
	/// <summary>
	/// Set in StartWeapon from the saved "weapon1".."weapon4" slots. TheActiveWeapon02 and
	/// TheActiveWeapon04 skip an item held in slots 3 or 4.
	/// </summary>
	public bool ActivatedInSlot1;
	public bool ActivatedInSlot2;
	public bool ActivatedInSlot3;
	public bool ActivatedInSlot4;
	public int ActiveWinSlot01;
	public int ActiveWinSlot02;
	public int ActiveWinSlot03;
	public int ActiveWinSlot04;
	public int statscount;
	private IAP_BuyStars MoneyPopUp;
	/// <summary>
	/// Number of this perk the player owns. Each purchase adds PerkSellAmount to it, and the total
	/// is saved with a digest.
	/// </summary>
	public int PerkAmount;
	public int PerkSellAmount;
	public int PerkOldAmount;
	private StatsBroadcast StatBroadcast;
	/// <summary>
	/// Latch that lets NotEnoughMoney give its feedback only once. BuyNo clears it through
	/// NotEnoughMoneyOneTimeFalse.
	/// </summary>
	public bool NotEnoughMoneyOneTime;
	/// <summary>
	/// Prefix strings hashed together with the perk count and the upgrade stage; both are assigned
	/// in the constructor.
	/// </summary>
	private string second;
	private string Pprehash;
	private string PhashedString;
	private string Usecond;
	private string Uprehash;
	private string UhashedString;
	private string UloadedString;

	/// <summary>
	/// Marks slot 2 as the only active slot flag.
	/// </summary>
	public virtual void SlotActive2()
	{
		slotWeapon1 = false;
		slotWeapon2 = true;
		slotWeapon3 = false;
		slotWeapon4 = false;
	}

	/// <summary>
	/// Only perk items take the slot-3 flag. For other items all four flags stay as they were.
	/// </summary>
	public virtual void SlotActive3()
	{
		if (Perk)
		{
			slotWeapon1 = false;
			slotWeapon2 = false;
			slotWeapon3 = true;
			slotWeapon4 = false;
		}
	}

	public virtual void SlotActive4()
	{
		slotWeapon1 = false;
		slotWeapon2 = false;
		slotWeapon3 = false;
		slotWeapon4 = true;
	}

	public virtual void NotEnoughMoneyOneTimeFalse()
	{
		NotEnoughMoneyOneTime = false;
	}

	/// <summary>
	/// Plays the "can't afford" feedback once per latch: sound, animation 2 for half a second, then
	/// back to idle only if the item is not owned, and then the money purchase popup.
	/// </summary>
	public virtual IEnumerator NotEnoughMoney()
	{
		if (!NotEnoughMoneyOneTime)
		{
			NotEnoughMoneyOneTime = true;
			ButtonSound.PlaySound02();
			NoMoneyAnimPlay = true;
			WeaponSprite.PlayAnim(2);
			yield return new WaitForSeconds(0.5f);
			if (!WeaponBought && !Perk)
			{
				WeaponSprite.PlayAnim(1);
			}
			if (Perk && !WeaponBought && !PerkBought)
			{
				WeaponSprite.PlayAnim(1);
			}
			NoMoneyAnimPlay = false;
			MoneyPopUp.ShowAlertMoneyBuy();
		}
	}

	/// <summary>
	/// Clears StatSprite after 0.2 seconds.
	/// </summary>
	public virtual IEnumerator StatSpriteEnabled()
	{
		yield return new WaitForSeconds(0.2f);
		StatSprite = false;
	}

	/// <summary>
	/// Takes the index now in slot 1. Other unlocked melee items drop to animation 3 and lose their
	/// equipped and selected state, while the matching item shows animation 4. Non-melee and locked
	/// items are left alone unless they match.
	/// </summary>
	public virtual void TheActiveWeapon01(int ActiveWeapon)
	{
		if (ActiveWeapon != WeaponIndexNumber && Melee && Locked == false)
		{
			WeaponSprite.PlayAnim(3);
			WeaponEquiped = false;
			SelectedButton = false;
			StatSprite = true;
		}
		if (ActiveWeapon == WeaponIndexNumber)
		{
			WeaponSprite.PlayAnim(4);
			WeaponEquiped = true;
		}
	}

	/// <summary>
	/// Like TheActiveWeapon01 for slot 2, but it only resets unlocked non-melee items that are not
	/// also held in slots 3 or 4. It also clears their slot-2 mark.
	/// </summary>
	public virtual void TheActiveWeapon02(int ActiveWeapon)
	{
		if (ActiveWeapon != WeaponIndexNumber && ActivatedInSlot3 == false && ActivatedInSlot4 == false && Locked == false && Melee == false)
		{
			WeaponSprite.PlayAnim(3);
			WeaponEquiped = false;
			ActivatedInSlot2 = false;
			SelectedButton = false;
			StatSprite = true;
		}
		if (ActiveWeapon == WeaponIndexNumber)
		{
			WeaponSprite.PlayAnim(4);
			WeaponEquiped = true;
		}
	}

	/// <summary>
	/// Updates flags only and plays no animation. Every unlocked non-matching item loses its
	/// equipped state and its slot-3 mark.
	/// </summary>
	public virtual void TheActiveWeapon03(int ActiveWeapon)
	{
		if (ActiveWeapon != WeaponIndexNumber && Locked == false)
		{
			WeaponEquiped = false;
			ActivatedInSlot3 = false;
			SelectedButton = false;
			StatSprite = true;
		}
		if (ActiveWeapon == WeaponIndexNumber)
		{
			WeaponEquiped = true;
		}
	}

	/// <summary>
	/// This reset also needs UnLocked to be false. Since StartWeapon sets UnLocked whenever Locked
	/// is cleared, an item it has unlocked doesn't meet it.
	/// </summary>
	public virtual void TheActiveWeapon04(int ActiveWeapon)
	{
		if (ActiveWeapon != WeaponIndexNumber && ActivatedInSlot2 == false && ActivatedInSlot3 == false && Locked == false && UnLocked == false && Melee == false)
		{
			WeaponSprite.PlayAnim(3);
			WeaponEquiped = false;
			ActivatedInSlot4 = false;
			StatSprite = true;
		}
		if (ActiveWeapon == WeaponIndexNumber)
		{
			WeaponSprite.PlayAnim(4);
			WeaponEquiped = true;
		}
	}

	/// <summary>
	/// Leaves SelectedButton true only on the item whose index matches, so one item owns the Yes/No
	/// buttons. SelectWeapon02 and SelectWeapon03 do the same.
	/// </summary>
	public virtual void SelectWeapon01(int ActiveWeapon)
	{
		if (ActiveWeapon != WeaponIndexNumber)
		{
			SelectedButton = false;
		}
		if (ActiveWeapon == WeaponIndexNumber)
		{
			SelectedButton = true;
		}
	}

	public virtual void SelectWeapon02(int ActiveWeapon)
	{
		if (ActiveWeapon != WeaponIndexNumber)
		{
			SelectedButton = false;
		}
		if (ActiveWeapon == WeaponIndexNumber)
		{
			SelectedButton = true;
		}
	}

	public virtual void SelectWeapon03(int ActiveWeapon)
	{
		if (ActiveWeapon != WeaponIndexNumber)
		{
			SelectedButton = false;
		}
		if (ActiveWeapon == WeaponIndexNumber)
		{
			SelectedButton = true;
		}
	}

	/// <summary>
	/// Unlocks the matching item by writing the unlock key of each active chapter. If both chapter
	/// flags are set, both keys are written.
	/// </summary>
	public virtual void WeaponForSale(int WeaponIndex)
	{
		if (manager.Chapter01 && WeaponIndex == WeaponIndexNumber)
		{
			PlayerPrefs.SetInt((("WeaponUnlocked") + WeaponIndexNumber), 1);
			UnLocked = true;
			Locked = false;
		}
		if (manager.Chapter02 && WeaponIndex == WeaponIndexNumber)
		{
			PlayerPrefs.SetInt((("WeaponUnlockedChapterTwo") + WeaponIndexNumber), 1);
			UnLocked = true;
			Locked = false;
		}
	}

	/// <summary>
	/// Found here, not only in StartWeapon, because Update reads manager.Money from the first
	/// frame, before the delayed start has run.
	/// </summary>
	public virtual void Awake()
	{
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		MoneyPopUp = (IAP_BuyStars)FindObjectOfType(typeof(IAP_BuyStars));
		StatBroadcast = (StatsBroadcast)FindObjectOfType(typeof(StatsBroadcast));
	}

	public virtual void Start()
	{
		StartCoroutine(StartWeapon());
	}

	/// <summary>
	/// Rebuilds this item's state from PlayerPrefs in a fixed order: chapter-one unlock,
	/// chapter-two unlock, bought flag, survival overrides, perk count, saved slots, then hit
	/// rectangles. Later steps overwrite Locked and UnLocked set by earlier ones, so the order
	/// decides the result.
	/// </summary>
	public virtual IEnumerator StartWeapon()
	{
		// Always true, so the chapter-two test below depends only on manager.Chapter02.
		bool a = true;
		yield return new WaitForSeconds(0.5f);
		int LevelIndex = PlayerPrefs.GetInt("GameLevel");
		statscount = 0;
		ButtonSound = (StoreButtonSound)FindObjectOfType(typeof(StoreButtonSound));
		Money = PlayerPrefs.GetInt("Player Money");
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		MoneyPopUp = (IAP_BuyStars)FindObjectOfType(typeof(IAP_BuyStars));
		StatBroadcast = (StatsBroadcast)FindObjectOfType(typeof(StatsBroadcast));
		// Shows the price with a trailing dollar sign, for example 250 becomes "250$".
		WeaponPriceText.text = (WeaponPrice.ToString() + "$");
		WeaponUnlocked = PlayerPrefs.GetInt((("WeaponUnlocked") + WeaponIndexNumber));
		WeaponUnlockedChapterTwo = PlayerPrefs.GetInt((("WeaponUnlockedChapterTwo") + WeaponIndexNumber));
		WeaponBoughtSave = PlayerPrefs.GetInt((("PlayerWeaponBought") + WeaponIndexNumber));
		LoadUpgradeStage(WeaponIndexNumber);
		// A normal purchase also counts in survival mode, so its survival key is set before that
		// key is read.
		if (WeaponBoughtSave == 1)
		{
			PlayerPrefs.SetInt((("SurvivalWeaponBought") + WeaponIndexNumber), 1);
		}
		SurvivalWeaponBoughtSave = PlayerPrefs.GetInt((("SurvivalWeaponBought") + WeaponIndexNumber));
		if (manager.SurvivalMode)
		{
			SurvivalMode = true;
		}
		else if (manager.SurvivalMode == false)
		{
			SurvivalMode = false;
		}
		if (manager.Chapter01)
		{
			if (WeaponUnlocked == -1)
			{
				Locked = true;
				UnLocked = false;
				GetComponent<Renderer>().enabled = true;
				LockSprite.GetComponent<Renderer>().enabled = true;
				WeaponSprite.RevertToStatic();
				if (Perk)
				{
					BroadcastMessage("PerkAmountTextLock", SendMessageOptions.DontRequireReceiver);
				}
			}
			if (WeaponUnlocked == 1)
			{
				Locked = false;
				UnLocked = true;
				GetComponent<Renderer>().enabled = true;
				LockSprite.GetComponent<Renderer>().enabled = false;
			}
			// In chapter one, a chapter-two unlock still counts once chapter two is bought and the
			// saved level is above 30, for example GameLevel 31.
			if (manager.ChapterTwoBoughtTrue && LevelIndex > 30 && WeaponUnlockedChapterTwo == 1)
			{
				Locked = false;
				UnLocked = true;
				GetComponent<Renderer>().enabled = true;
				LockSprite.GetComponent<Renderer>().enabled = false;
			}
		}
		if (manager.ChapterTwoBoughtTrue && manager.Chapter02 == a)
		{
			if (WeaponUnlockedChapterTwo == -1)
			{
				Locked = true;
				UnLocked = false;
				GetComponent<Renderer>().enabled = true;
				LockSprite.GetComponent<Renderer>().enabled = true;
				WeaponSprite.RevertToStatic();
				if (Perk)
				{
					BroadcastMessage("PerkAmountTextLock", SendMessageOptions.DontRequireReceiver);
				}
			}
			if (WeaponUnlockedChapterTwo == 1)
			{
				Locked = false;
				UnLocked = true;
				GetComponent<Renderer>().enabled = true;
				LockSprite.GetComponent<Renderer>().enabled = false;
			}
		}
		if (WeaponBoughtSave == -1)
		{
			WeaponBought = false;
		}
		// An item that is still locked here stays not bought, even if the bought key is 1.
		if (Locked == false && WeaponBoughtSave == 1)
		{
			WeaponBought = true;
			UnLocked = true;
		}
		if (SurvivalMode)
		{
			// In survival mode, either chapter's lock key can lock the item; the chapter-two key
			// counts only when chapter two is bought.
			if (WeaponUnlocked == -1 || (WeaponUnlockedChapterTwo == -1 && manager.ChapterTwoBoughtTrue))
			{
				Locked = true;
				UnLocked = false;
				GetComponent<Renderer>().enabled = true;
				LockSprite.GetComponent<Renderer>().enabled = true;
				WeaponSprite.RevertToStatic();
				if (Perk)
				{
					BroadcastMessage("PerkAmountTextLock", SendMessageOptions.DontRequireReceiver);
				}
			}
			// The chapter-two test uses != -1, so an unwritten key (0) unlocks the item when
			// chapter two is bought. This branch runs after the lock branch and wins when both
			// match.
			if (WeaponUnlocked == 1 || (WeaponUnlockedChapterTwo != -1 && manager.ChapterTwoBoughtTrue))
			{
				Locked = false;
				UnLocked = true;
				GetComponent<Renderer>().enabled = true;
				LockSprite.GetComponent<Renderer>().enabled = false;
			}
			// A survival purchase overrides every lock applied above.
			if (SurvivalWeaponBoughtSave == 1)
			{
				WeaponBought = true;
				Locked = false;
				UnLocked = true;
				GetComponent<Renderer>().enabled = true;
				LockSprite.GetComponent<Renderer>().enabled = false;
			}
		}
		// Perks track ownership through PerkAmount and PerkBought. The bought key is forced to -1,
		// so a perk never takes the weapon-bought path in Update.
		if (Perk)
		{
			LoadPerkAmount(WeaponIndexNumber);
			if (PerkAmount > 0)
			{
				PerkBought = true;
			}
			PlayerPrefs.SetInt((("PlayerWeaponBought") + WeaponIndexNumber), -1);
			WeaponBoughtSave = PlayerPrefs.GetInt((("PlayerWeaponBought") + WeaponIndexNumber));
			if (Locked == false)
			{
				BroadcastMessage("PerkAmountText", PerkAmount, SendMessageOptions.DontRequireReceiver);
				if (WeaponBoughtSave == -1)
				{
					WeaponBought = false;
					Locked = false;
					UnLocked = true;
					GetComponent<Renderer>().enabled = true;
					LockSprite.GetComponent<Renderer>().enabled = false;
				}
			}
			// The lock label is sent when the count is zero or less, or when the item is locked.
			// This can follow the count label sent just above.
			if (PerkAmount <= 0 || Locked == true)
			{
				BroadcastMessage("PerkAmountTextLock", SendMessageOptions.DontRequireReceiver);
			}
		}
		ActiveWinSlot01 = PlayerPrefs.GetInt("weapon1");
		ActiveWinSlot02 = PlayerPrefs.GetInt("weapon2");
		ActiveWinSlot03 = PlayerPrefs.GetInt("weapon3");
		ActiveWinSlot04 = PlayerPrefs.GetInt("weapon4");
		// Any saved slot that holds this index marks the item equipped and records which slots
		// hold it.
		if (ActiveWinSlot01 == WeaponIndexNumber || ActiveWinSlot02 == WeaponIndexNumber || ActiveWinSlot03 == WeaponIndexNumber || ActiveWinSlot04 == WeaponIndexNumber)
		{
			WeaponEquiped = true;
			if (ActiveWinSlot01 == WeaponIndexNumber)
			{
				ActivatedInSlot1 = true;
			}
			if (ActiveWinSlot02 == WeaponIndexNumber)
			{
				ActivatedInSlot2 = true;
			}
			if (ActiveWinSlot03 == WeaponIndexNumber)
			{
				ActivatedInSlot3 = true;
			}
			if (ActiveWinSlot04 == WeaponIndexNumber)
			{
				ActivatedInSlot4 = true;
			}
		}
		StatsSpriteRender.transform.gameObject.SetActiveRecursively(false);
		// For example, Yes covers x from 9 to 69 and y from 57 to 103 pixels. No sits 110 pixels
		// to the right, and the selection strip spans x from 0 to 480 at y 223 to 320.
		YesBoundary = new Rect(9f, 57f, 60f, 46f);
		NoBoundary = new Rect(119f, 57f, 60f, 46f);
		SelectionButtonsBoundary = new Rect(0f, 223f, 480f, 97f);
	}

	/// <summary>
	/// The digest input is the prefix followed by the count and the fixed number, joined as text: a
	/// count of 5 appends "5843527". The parameters shadow the fields of the same names.
	/// </summary>
	public virtual void SavePerkAmount(int WeaponIndexNumber, int PerkAmount)
	{
		Pprehash = ((((second) + PerkAmount) + 843527));
		PhashedString = md5functions.Md5Sum(Pprehash);
		PlayerPrefs.SetString((("DeviceAmount") + WeaponIndexNumber), PhashedString);
		PlayerPrefs.SetInt((("Perk") + WeaponIndexNumber), PerkAmount);
	}

	/// <summary>
	/// Recomputes the digest from the stored count. If it differs from the saved one, including
	/// when none was saved, the count becomes 0 and is written back with a fresh digest, so the
	/// next load matches.
	/// </summary>
	public virtual void LoadPerkAmount(int WeaponIndexNumber)
	{
		string a = PlayerPrefs.GetString((("DeviceAmount") + WeaponIndexNumber));
		PerkAmount = PlayerPrefs.GetInt((("Perk") + WeaponIndexNumber));
		Pprehash = ((((second) + PerkAmount) + 843527));
		PhashedString = md5functions.Md5Sum(Pprehash);
		if (PhashedString != a)
		{
			PerkAmount = 0;
			SavePerkAmount(WeaponIndexNumber, PerkAmount);
		}
	}

	/// <summary>
	/// Same scheme as SavePerkAmount, using the stage, its own fixed number and the "DeviceGen"
	/// key.
	/// </summary>
	public virtual void SaveUpgradeStage(int WeaponIndexNumber, int Upgrade)
	{
		Uprehash = ((((Usecond) + Upgrade) + 637254));
		UhashedString = md5functions.Md5Sum(Uprehash);
		PlayerPrefs.SetString((("DeviceGen") + WeaponIndexNumber), UhashedString);
		PlayerPrefs.SetInt((("UpgradeStage") + WeaponIndexNumber), Upgrade);
	}

	/// <summary>
	/// Writes its result into the WeaponUpgradeStage field. A digest mismatch resets the stage to 0
	/// and saves it again.
	/// </summary>
	public virtual void LoadUpgradeStage(int WeaponIndexNumber)
	{
		UloadedString = PlayerPrefs.GetString((("DeviceGen") + WeaponIndexNumber));
		WeaponUpgradeStage = PlayerPrefs.GetInt((("UpgradeStage") + WeaponIndexNumber));
		Uprehash = ((((Usecond) + WeaponUpgradeStage) + 637254));
		UhashedString = md5functions.Md5Sum(Uprehash);
		if (UhashedString != UloadedString)
		{
			WeaponUpgradeStage = 0;
			SaveUpgradeStage(WeaponIndexNumber, WeaponUpgradeStage);
		}
	}

	public virtual void Update()
	{
		Money = manager.Money;
		// Both affordability flags follow the live GameManager money each frame. For example, with
		// 300 money and price 250, EnoughMoney is true.
		if (Money >= WeaponPrice)
		{
			EnoughMoney = true;
		}
		if (Money < WeaponPrice)
		{
			EnoughMoney = false;
		}
		if (Money >= CurrentUpgradePrice)
		{
			EnoughUpgradeMoney = true;
		}
		if (Money < CurrentUpgradePrice)
		{
			EnoughUpgradeMoney = false;
		}
		if (SelectedWeapon)
		{
			if (Locked)
			{
				WeaponSprite.RevertToStatic();
				transform.GetChild(0).GetComponent<Renderer>().enabled = false;
				transform.GetChild(1).GetComponent<Renderer>().enabled = false;
			}
			// Animation 1 is requested every frame. The bought checks below run later in the same
			// frame, so an owned weapon ends on 3 or 4 instead.
			if (UnLocked && NoMoneyAnimPlay == false)
			{
				transform.GetChild(0).GetComponent<Renderer>().enabled = true;
				transform.GetChild(1).GetComponent<Renderer>().enabled = true;
				WeaponSprite.PlayAnim(1);
				if (Perk && WeaponEquiped)
				{
					WeaponSprite.PlayAnim(3);
				}
			}
			if (WeaponBought && WeaponEquiped == false && Perk == false)
			{
				WeaponEquiped = false;
				WeaponSprite.PlayAnim(3);
				transform.GetChild(0).GetComponent<Renderer>().enabled = false;
				transform.GetChild(1).GetComponent<Renderer>().enabled = false;
			}
			if (WeaponBought && WeaponEquiped && Perk == false)
			{
				WeaponEquiped = true;
				WeaponSprite.PlayAnim(4);
				transform.GetChild(0).GetComponent<Renderer>().enabled = false;
				transform.GetChild(1).GetComponent<Renderer>().enabled = false;
			}
			if (WeaponEquiped == false)
			{
				statscount = 0;
			}
			Ray ray;
			RaycastHit hit;
			// Each touch is handled separately: a began touch on the collider acts as a tap, and
			// every touch is also hit-tested against the panel buttons while SelectedButton is
			// set.
			foreach (Touch item in Input.touches)
			{
				ray = Camera.main.ScreenPointToRay(item.position);
				hit = default(RaycastHit);
				// Only a touch in its began phase whose ray hits SelectedWeapon within 1000 units
				// counts, so holding a finger down does not repeat the tap.
				if (item.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 1000f) && hit.collider.gameObject == SelectedWeapon)
				{
					selected = true;
					if (selected)
					{
						// The selection sound and slot broadcast happen only while this object's
						// renderer is on. StartWeapon turns it on in each branch that resolves
						// lock state.
						if (GetComponent<Renderer>().enabled)
						{
							ButtonSound.PlaySound01();
							if (Melee)
							{
								ActiveWeapon.SelectSlot01(WeaponIndexNumber);
							}
							if (Ranged)
							{
								ActiveWeapon.SelectSlot02(WeaponIndexNumber);
							}
							if (Perk)
							{
								ActiveWeapon.SelectSlot03(WeaponIndexNumber);
							}
						}
						if (Locked)
						{
							WeaponSprite.RevertToStatic();
							transform.GetChild(0).GetComponent<Renderer>().enabled = false;
							transform.GetChild(1).GetComponent<Renderer>().enabled = false;
							StatsSpriteRender.transform.gameObject.SetActiveRecursively(false);
						}
						// An unlocked, unbought weapon that the player can't afford gives the
						// money feedback and closes the panel.
						if (UnLocked && !EnoughMoney && !WeaponBought && !Perk)
						{
							StartCoroutine(NotEnoughMoney());
							SelectedButton = false;
							StatsSpriteRender.transform.gameObject.SetActiveRecursively(false);
						}
						// A perk with none owned and too little money does the same, but it still
						// selects slot 3.
						if (UnLocked && !EnoughMoney && Perk && !PerkBought)
						{
							StartCoroutine(NotEnoughMoney());
							ActiveWeapon.SelectSlot03(WeaponIndexNumber);
							StatsSpriteRender.transform.gameObject.SetActiveRecursively(false);
							SelectedButton = false;
						}
						// An affordable, unbought item opens the panel with Yes and No and shows
						// its base stats through StatBroadcast.BeforeBuyStats.
						if (UnLocked && EnoughMoney && !WeaponBought)
						{
							SelectedButton = true;
							WeaponSprite.PlayAnim(3);
							StatsSpriteRender.transform.gameObject.SetActiveRecursively(true);
							StatsYesRender.GetComponent<Renderer>().enabled = true;
							StatsNoRender.GetComponent<Renderer>().enabled = true;
							if (WeaponIndexNumber < 17)
							{
								StatsWeaponName.PlayAnim(WeaponIndexNumber);
								StatsWeaponName.GetComponent<Renderer>().enabled = true;
								StatsWeaponName02.GetComponent<Renderer>().enabled = false;
							}
							else if (WeaponIndexNumber >= 17)
							{
								StatsWeaponName02.PlayAnim(WeaponIndexNumber);
								StatsWeaponName02.GetComponent<Renderer>().enabled = true;
								StatsWeaponName.GetComponent<Renderer>().enabled = false;
							}
							StatBroadcast.WeaponPower = WeaponPower;
							StatBroadcast.WeaponSpeed = WeaponSpeed;
							StatBroadcast.WeaponRange = WeaponRange;
							StatBroadcast.WeaponFireRate = WeaponFireRate;
							StatBroadcast.BeforeBuyStats();
							StatsSpriteBK.PlayAnim(0);
						}
						// A tap equips an owned weapon, or an owned unlocked perk, that is not yet
						// equipped. It saves the slot key and updates the slot picture and
						// broadcaster.
						if ((WeaponBought && !WeaponEquiped) || (PerkBought && !WeaponEquiped && !Locked))
						{
							WeaponEquiped = true;
							if (!Perk)
							{
								WeaponSprite.PlayAnim(4);
								WeaponUpgrade();
							}
							if (Melee)
							{
								PlayerPrefs.SetInt("weapon1", WeaponIndexNumber);
								if (WeaponIndexNumber < 17)
								{
									WeaponSlotPic01.PlayAnim(WeaponIndexNumber);
									WeaponSlotPic01.GetComponent<Renderer>().enabled = true;
									WeaponSlotPic01New.GetComponent<Renderer>().enabled = false;
								}
								else if (WeaponIndexNumber >= 17)
								{
									WeaponSlotPic01New.PlayAnim(WeaponIndexNumber);
									WeaponSlotPic01.GetComponent<Renderer>().enabled = false;
									WeaponSlotPic01New.GetComponent<Renderer>().enabled = true;
								}
								ActiveWeapon.slot01(WeaponIndexNumber);
							}
							if (Ranged)
							{
								PlayerPrefs.SetInt("weapon2", WeaponIndexNumber);
								if (WeaponIndexNumber < 17)
								{
									WeaponSlotPic02.PlayAnim(WeaponIndexNumber);
									WeaponSlotPic02.GetComponent<Renderer>().enabled = true;
									WeaponSlotPic02New.GetComponent<Renderer>().enabled = false;
								}
								else if (WeaponIndexNumber >= 17)
								{
									WeaponSlotPic02New.PlayAnim(WeaponIndexNumber);
									WeaponSlotPic02.GetComponent<Renderer>().enabled = false;
									WeaponSlotPic02New.GetComponent<Renderer>().enabled = true;
								}
								ActiveWeapon.slot02(WeaponIndexNumber);
							}
							// A perk is placed in slot 3 only while its count is above zero.
							if (Perk && PerkAmount > 0)
							{
								StartCoroutine(FlashPerk());
								PlayerPrefs.SetInt("weapon3", WeaponIndexNumber);
								WeaponSlotPic03.PlayAnim(WeaponIndexNumber);
								WeaponSlotPic03.GetComponent<Renderer>().enabled = true;
								ActiveWeapon.WeaponSlotActive3();
								ActiveWeapon.slot03(WeaponIndexNumber);
								ActiveWinSlot03 = PlayerPrefs.GetInt("weapon3");
								BroadcastMessage("PerkAmountSlotText", PerkAmount, SendMessageOptions.DontRequireReceiver);
								PerkStats();
							}
						}
						// Runs in the same tap right after equipping, since WeaponEquiped was just
						// set. For weapons it reopens the upgrade panel, and for perks the perk
						// stats.
						if (WeaponEquiped && !Perk)
						{
							WeaponSprite.PlayAnim(4);
							SelectedButton = true;
							WeaponUpgrade();
						}
						if (WeaponEquiped && Perk)
						{
							WeaponSprite.PlayAnim(3);
							PerkStats();
						}
					}
				}
				// Yes and No are tested against every current touch, in any phase. The coroutines
				// they start go on only for touches that have ended.
				if (UnLocked && SelectedButton)
				{
					Touch[] touches = Input.touches;
					foreach (Touch touch in touches)
					{
						if (YesBoundary.Contains(touch.position))
						{
							if (UnLocked && !WeaponBought && EnoughMoney)
							{
								StartCoroutine(BuyYes());
							}
							else if (UnLocked && !WeaponBought && !EnoughMoney)
							{
								StartCoroutine(NotEnoughMoney());
							}
							// Upgrades are offered only to bought weapons below stage 3, and only
							// while Upgrade03 is not set. Perks never reach UpgradeBuyYes.
							if (UnLocked && WeaponBought)
							{
								if (EnoughUpgradeMoney && !Perk)
								{
									if (WeaponUpgradeStage != 3 && !Upgrade03)
									{
										StartCoroutine(UpgradeBuyYes());
									}
								}
								else if (UnLocked && !EnoughUpgradeMoney && WeaponBought && WeaponUpgradeStage != 3 && !Upgrade03)
								{
									StartCoroutine(NotEnoughMoney());
								}
							}
						}
						// While upgrades remain, No closes the panel. At stage 3 it does nothing.
						if (NoBoundary.Contains(touch.position) && WeaponUpgradeStage != 3 && !Upgrade03)
						{
							StartCoroutine(BuyNo());
						}
						// A touch in the selection strip closes this item's panel when the touch
						// did not start on this item.
						if (SelectionButtonsBoundary.Contains(touch.position) && !selected)
						{
							SelectedButton = false;
							if (!WeaponBought)
							{
								WeaponBought = false;
							}
							StatsSpriteRender.transform.gameObject.SetActiveRecursively(false);
						}
					}
				}
				// Any ending touch clears the tap state, and with it the guard on the selection
				// strip.
				if (item.phase == TouchPhase.Ended)
				{
					selected = false;
				}
			}
		}
	}

	/// <summary>
	/// Looks at the touches as they were when it started and acts only on ended ones. Update starts
	/// it every frame while Yes is touched, but only the coroutine started in the release frame
	/// does the purchase.
	/// </summary>
	public virtual IEnumerator BuyYes()
	{
		Touch[] touches = Input.touches;
		foreach (Touch touch in touches)
		{
			if (touch.phase != TouchPhase.Ended)
			{
				continue;
			}
			SelectedButton = false;
			yield return new WaitForSeconds(0.1f);
			if (!Perk)
			{
				WeaponBought = true;
			}
			// Asks the manager to reload money and waits 0.1 seconds before reading manager.Money.
			manager.StartCoroutine(manager.LoadMoney());
			yield return new WaitForSeconds(0.1f);
			Money = manager.Money;
			// The balance is floored at zero: 300 minus 250 leaves 50, while 200 minus 250 is
			// stored as 0.
			int MoneyLeft = Money - WeaponPrice;
			if (MoneyLeft <= 0)
			{
				MoneyLeft = 0;
			}
			yield return new WaitForSeconds(0.2f);
			manager.Money = MoneyLeft;
			manager.StartCoroutine(manager.SaveMoney());
			StatsYes.PlayAnim(1);
			ButtonSound.PlaySound03();
			yield return new WaitForSeconds(0.3f);
			if (!Perk)
			{
				transform.GetChild(0).GetComponent<Renderer>().enabled = false;
				transform.GetChild(1).GetComponent<Renderer>().enabled = false;
				WeaponSprite.PlayAnim(3);
			}
			StatsYes.PlayAnim(0);
			if (!Perk)
			{
				PlayerPrefs.SetInt((("PlayerWeaponBought") + WeaponIndexNumber), 1);
				WeaponBoughtSave = PlayerPrefs.GetInt((("PlayerWeaponBought") + WeaponIndexNumber));
			}
			// Set for both weapons and perks, so survival mode sees the purchase too.
			PlayerPrefs.SetInt((("SurvivalWeaponBought") + WeaponIndexNumber), 1);
			if (!Perk)
			{
				if (Melee)
				{
					PlayerPrefs.SetInt("weapon1", WeaponIndexNumber);
					if (WeaponIndexNumber < 17)
					{
						WeaponSlotPic01.PlayAnim(WeaponIndexNumber);
						WeaponSlotPic01.GetComponent<Renderer>().enabled = true;
						WeaponSlotPic01New.GetComponent<Renderer>().enabled = false;
					}
					else if (WeaponIndexNumber >= 17)
					{
						WeaponSlotPic01New.PlayAnim(WeaponIndexNumber);
						WeaponSlotPic01.GetComponent<Renderer>().enabled = false;
						WeaponSlotPic01New.GetComponent<Renderer>().enabled = true;
					}
					ActiveWeapon.slot01(WeaponIndexNumber);
				}
				if (Ranged)
				{
					PlayerPrefs.SetInt("weapon2", WeaponIndexNumber);
					if (WeaponIndexNumber < 17)
					{
						WeaponSlotPic02.PlayAnim(WeaponIndexNumber);
						WeaponSlotPic02.GetComponent<Renderer>().enabled = true;
						WeaponSlotPic02New.GetComponent<Renderer>().enabled = false;
					}
					else if (WeaponIndexNumber >= 17)
					{
						WeaponSlotPic02New.PlayAnim(WeaponIndexNumber);
						WeaponSlotPic02.GetComponent<Renderer>().enabled = false;
						WeaponSlotPic02New.GetComponent<Renderer>().enabled = true;
					}
					ActiveWeapon.slot02(WeaponIndexNumber);
				}
				// After a weapon purchase, the panel moves straight to the stage-0 upgrade offer.
				// Yes and No are hidden for one second, then the panel is selectable again.
				StatBroadcast.UpgradeBuy = true;
				WeaponUpgrade();
				StatsYesRender.GetComponent<Renderer>().enabled = false;
				StatsNoRender.GetComponent<Renderer>().enabled = false;
				yield return new WaitForSeconds(1f);
				SelectedButton = true;
				StatsYesRender.GetComponent<Renderer>().enabled = true;
				StatsNoRender.GetComponent<Renderer>().enabled = true;
			}
			// A perk purchase adds PerkSellAmount to the count: owning 2 with a sell amount of 3
			// gives 5. It saves the new count with its digest, updates both count labels and
			// equips the perk in slot 3.
			if (Perk)
			{
				StartCoroutine(FlashPerk());
				WeaponEquiped = true;
				WeaponBought = false;
				PerkBought = true;
				StatsSpriteRender.transform.gameObject.SetActiveRecursively(true);
				StatsYesRender.GetComponent<Renderer>().enabled = false;
				StatsNoRender.GetComponent<Renderer>().enabled = false;
				if (WeaponIndexNumber < 17)
				{
					StatsWeaponName.PlayAnim(WeaponIndexNumber);
					StatsWeaponName.GetComponent<Renderer>().enabled = true;
					StatsWeaponName02.GetComponent<Renderer>().enabled = false;
				}
				else if (WeaponIndexNumber >= 17)
				{
					StatsWeaponName02.PlayAnim(WeaponIndexNumber);
					StatsWeaponName02.GetComponent<Renderer>().enabled = true;
					StatsWeaponName.GetComponent<Renderer>().enabled = false;
				}
				StatBroadcast.WeaponPower = WeaponPower;
				StatBroadcast.WeaponSpeed = WeaponSpeed;
				StatBroadcast.WeaponRange = WeaponRange;
				StatBroadcast.WeaponFireRate = WeaponFireRate;
				PlayerPrefs.SetInt("weapon3", WeaponIndexNumber);
				WeaponSlotPic03.PlayAnim(WeaponIndexNumber);
				WeaponSlotPic03.GetComponent<Renderer>().enabled = true;
				ActiveWeapon.slot03(WeaponIndexNumber);
				ActiveWeapon.WeaponSlotActive3();
				ActiveWinSlot03 = PlayerPrefs.GetInt("weapon3");
				PerkOldAmount = PerkAmount;
				PerkAmount = (PerkOldAmount + PerkSellAmount);
				SavePerkAmount(WeaponIndexNumber, PerkAmount);
				BroadcastMessage("PerkAmountText", PerkAmount, SendMessageOptions.DontRequireReceiver);
				BroadcastMessage("PerkAmountSlotText", PerkAmount, SendMessageOptions.DontRequireReceiver);
				WeaponSprite.PlayAnim(3);
				StatsSpriteBK.RevertToStatic();
				StatBroadcast.BeforeBuyStats();
				yield return new WaitForSeconds(1f);
				SelectedButton = true;
				StatsYesRender.GetComponent<Renderer>().enabled = true;
				StatsNoRender.GetComponent<Renderer>().enabled = true;
				StatsSpriteBK.PlayAnim(0);
			}
		}
	}

	/// <summary>
	/// Blinks the sprite from 3 to 1 and back to 3, over 0.6 seconds.
	/// </summary>
	public virtual IEnumerator FlashPerk()
	{
		WeaponSprite.PlayAnim(3);
		yield return new WaitForSeconds(0.3f);
		WeaponSprite.PlayAnim(1);
		yield return new WaitForSeconds(0.3f);
		WeaponSprite.PlayAnim(3);
	}

	/// <summary>
	/// Uses the same ended-touch filter as BuyYes. It closes the panel after the 0.3-second press
	/// animation and resets the no-money latch.
	/// </summary>
	public virtual IEnumerator BuyNo()
	{
		Touch[] touches = Input.touches;
		foreach (Touch touch in touches)
		{
			if (touch.phase == TouchPhase.Ended)
			{
				ButtonSound.PlaySound02();
				SelectedButton = false;
				if (!WeaponBought)
				{
					WeaponBought = false;
				}
				UnLocked = true;
				StatsNo.PlayAnim(1);
				yield return new WaitForSeconds(0.3f);
				StatsSpriteRender.transform.gameObject.SetActiveRecursively(false);
				StatsNo.PlayAnim(0);
				NotEnoughMoneyOneTimeFalse();
			}
		}
	}

	/// <summary>
	/// Opens the stats panel and gives StatBroadcast the current and next tier stats for the saved
	/// stage, along with the next price, then starts its WeaponUpgradeStats coroutine. At stage 3
	/// only the final tier is sent and Yes/No are hidden. A stage outside 0 to 3 only shows the
	/// name.
	/// </summary>
	public virtual void WeaponUpgrade()
	{
		StatsSpriteRender.transform.gameObject.SetActiveRecursively(true);
		if (WeaponUpgradeStage != 3)
		{
			StatsYesRender.GetComponent<Renderer>().enabled = true;
			StatsNoRender.GetComponent<Renderer>().enabled = true;
		}
		if (WeaponIndexNumber < 17)
		{
			StatsWeaponName.PlayAnim(WeaponIndexNumber);
			StatsWeaponName.GetComponent<Renderer>().enabled = true;
			StatsWeaponName02.GetComponent<Renderer>().enabled = false;
		}
		else if (WeaponIndexNumber >= 17)
		{
			StatsWeaponName02.PlayAnim(WeaponIndexNumber);
			StatsWeaponName02.GetComponent<Renderer>().enabled = true;
			StatsWeaponName.GetComponent<Renderer>().enabled = false;
		}
		StatsSpriteBK.RevertToStatic();
		if (WeaponUpgradeStage == 0)
		{
			StatBroadcast.WeaponUpgradeStage = WeaponUpgradeStage;
			StatBroadcast.UpgradePrice01 = UpgradePrice01;
			CurrentUpgradePrice = UpgradePrice01;
			StatBroadcast.WeaponPower = WeaponPower;
			StatBroadcast.WeaponSpeed = WeaponSpeed;
			StatBroadcast.WeaponRange = WeaponRange;
			StatBroadcast.WeaponFireRate = WeaponFireRate;
			StatBroadcast.WeaponPowerUpgrade01 = WeaponPowerUpgrade01;
			StatBroadcast.WeaponSpeedUpgrade01 = WeaponSpeedUpgrade01;
			StatBroadcast.WeaponRangeUpgrade01 = WeaponRangeUpgrade01;
			StatBroadcast.WeaponFireRateUpgrade01 = WeaponFireRateUpgrade01;
			StatBroadcast.StartCoroutine(StatBroadcast.WeaponUpgradeStats());
		}
		if (WeaponUpgradeStage == 1)
		{
			Upgrade01 = true;
			Upgrade02 = false;
			Upgrade03 = false;
			StatBroadcast.WeaponUpgradeStage = WeaponUpgradeStage;
			StatBroadcast.UpgradePrice02 = UpgradePrice02;
			CurrentUpgradePrice = UpgradePrice02;
			StatBroadcast.WeaponPowerUpgrade01 = WeaponPowerUpgrade01;
			StatBroadcast.WeaponSpeedUpgrade01 = WeaponSpeedUpgrade01;
			StatBroadcast.WeaponRangeUpgrade01 = WeaponRangeUpgrade01;
			StatBroadcast.WeaponFireRateUpgrade01 = WeaponFireRateUpgrade01;
			StatBroadcast.WeaponPowerUpgrade02 = WeaponPowerUpgrade02;
			StatBroadcast.WeaponSpeedUpgrade02 = WeaponSpeedUpgrade02;
			StatBroadcast.WeaponRangeUpgrade02 = WeaponRangeUpgrade02;
			StatBroadcast.WeaponFireRateUpgrade02 = WeaponFireRateUpgrade02;
			StatBroadcast.StartCoroutine(StatBroadcast.WeaponUpgradeStats());
		}
		if (WeaponUpgradeStage == 2)
		{
			Upgrade01 = false;
			Upgrade02 = true;
			Upgrade03 = false;
			StatBroadcast.WeaponUpgradeStage = WeaponUpgradeStage;
			StatBroadcast.UpgradePrice03 = UpgradePrice03;
			CurrentUpgradePrice = UpgradePrice03;
			StatBroadcast.WeaponPowerUpgrade02 = WeaponPowerUpgrade02;
			StatBroadcast.WeaponSpeedUpgrade02 = WeaponSpeedUpgrade02;
			StatBroadcast.WeaponRangeUpgrade02 = WeaponRangeUpgrade02;
			StatBroadcast.WeaponFireRateUpgrade02 = WeaponFireRateUpgrade02;
			StatBroadcast.WeaponPowerUpgrade03 = WeaponPowerUpgrade03;
			StatBroadcast.WeaponSpeedUpgrade03 = WeaponSpeedUpgrade03;
			StatBroadcast.WeaponRangeUpgrade03 = WeaponRangeUpgrade03;
			StatBroadcast.WeaponFireRateUpgrade03 = WeaponFireRateUpgrade03;
			StatBroadcast.StartCoroutine(StatBroadcast.WeaponUpgradeStats());
		}
		if (WeaponUpgradeStage == 3)
		{
			Upgrade01 = false;
			Upgrade02 = false;
			Upgrade03 = true;
			StatBroadcast.WeaponUpgradeStage = WeaponUpgradeStage;
			StatBroadcast.WeaponPowerUpgrade03 = WeaponPowerUpgrade03;
			StatBroadcast.WeaponSpeedUpgrade03 = WeaponSpeedUpgrade03;
			StatBroadcast.WeaponRangeUpgrade03 = WeaponRangeUpgrade03;
			StatBroadcast.WeaponFireRateUpgrade03 = WeaponFireRateUpgrade03;
			StatBroadcast.StartCoroutine(StatBroadcast.WeaponUpgradeStats());
			StatsYesRender.GetComponent<Renderer>().enabled = false;
			StatsNoRender.GetComponent<Renderer>().enabled = false;
		}
	}

	/// <summary>
	/// Charges CurrentUpgradePrice with the same reload, wait and floor-at-zero steps as BuyYes,
	/// then moves the saved stage up one tier.
	/// </summary>
	public virtual IEnumerator UpgradeBuyYes()
	{
		Touch[] touches = Input.touches;
		foreach (Touch touch in touches)
		{
			if (touch.phase != TouchPhase.Ended)
			{
				continue;
			}
			WeaponBought = true;
			SelectedButton = false;
			manager.StartCoroutine(manager.LoadMoney());
			yield return new WaitForSeconds(0.1f);
			Money = manager.Money;
			int MoneyLeft = Money - CurrentUpgradePrice;
			if (MoneyLeft <= 0)
			{
				MoneyLeft = 0;
			}
			yield return new WaitForSeconds(0.2f);
			manager.Money = MoneyLeft;
			manager.StartCoroutine(manager.SaveMoney());
			StatsYes.PlayAnim(1);
			ButtonSound.PlaySound04();
			yield return new WaitForSeconds(0.3f);
			StatsYes.PlayAnim(0);
			// Reloads the stage first, so it is checked against its digest before being raised.
			LoadUpgradeStage(WeaponIndexNumber);
			// SaveUpgradeStage does not change the WeaponUpgradeStage field, so only one of these
			// three branches runs. Stage 1 saves 2, and the later check for stage 2 still sees 1.
			// At stage 3 nothing is saved.
			if (WeaponUpgradeStage == 0)
			{
				SaveUpgradeStage(WeaponIndexNumber, 1);
			}
			if (WeaponUpgradeStage == 1)
			{
				SaveUpgradeStage(WeaponIndexNumber, 2);
			}
			if (WeaponUpgradeStage == 2)
			{
				SaveUpgradeStage(WeaponIndexNumber, 3);
			}
			yield return new WaitForSeconds(0.1f);
			// Reads the new stage back into WeaponUpgradeStage before the panel is redrawn.
			LoadUpgradeStage(WeaponIndexNumber);
			StatBroadcast.UpgradeBuy = true;
			WeaponUpgrade();
			StatsYesRender.GetComponent<Renderer>().enabled = false;
			StatsNoRender.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(1f);
			SelectedButton = true;
			StatsYesRender.GetComponent<Renderer>().enabled = true;
			StatsNoRender.GetComponent<Renderer>().enabled = true;
			// After reaching stage 3, the panel is redrawn with UpgradeBuy cleared. This hides Yes
			// and No again after the one-second re-enable above.
			if (WeaponUpgradeStage == 3)
			{
				StatBroadcast.UpgradeBuy = false;
				WeaponUpgrade();
			}
		}
	}

	/// <summary>
	/// Shows the perk's name and base stats with Yes and No visible, using the same name-sprite
	/// split at index 17.
	/// </summary>
	public virtual void PerkStats()
	{
		if (WeaponIndexNumber < 17)
		{
			StatsWeaponName.PlayAnim(WeaponIndexNumber);
			StatsWeaponName.GetComponent<Renderer>().enabled = true;
			StatsWeaponName02.GetComponent<Renderer>().enabled = false;
		}
		else if (WeaponIndexNumber >= 17)
		{
			StatsWeaponName02.PlayAnim(WeaponIndexNumber);
			StatsWeaponName02.GetComponent<Renderer>().enabled = true;
			StatsWeaponName.GetComponent<Renderer>().enabled = false;
		}
		StatsSpriteRender.transform.gameObject.SetActiveRecursively(true);
		StatsYesRender.GetComponent<Renderer>().enabled = true;
		StatsNoRender.GetComponent<Renderer>().enabled = true;
		StatBroadcast.WeaponPower = WeaponPower;
		StatBroadcast.WeaponSpeed = WeaponSpeed;
		StatBroadcast.WeaponRange = WeaponRange;
		StatBroadcast.WeaponFireRate = WeaponFireRate;
		StatsSpriteBK.PlayAnim(0);
		StatBroadcast.BeforeBuyStats();
	}

	/// <summary>
	/// Every item starts locked until StartWeapon applies the saved unlock state. The hash prefixes
	/// are set here.
	/// </summary>
	public WeaponTouch()
	{
		Locked = true;
		second = "PERK_KEY_PLACEHOLDER";
		Usecond = "UPGRADE_KEY_PLACEHOLDER";
	}
}
