/*
 * Decides which weapons go on sale from saved level progress, and relays slot and HUD messages
 * down the object hierarchy. Start reads "GameLevel" and "GameLevelChapterTwo" and runs
 * WeaponUnlockOrder. For each chapter flag set on the GameManager, that method broadcasts
 * "WeaponForSale" with weapon indexes. Every other method turns a call into a BroadcastMessage to
 * this GameObject and its children with DontRequireReceiver, so a message with no receiver is
 * dropped silently. Awake and Start both look up the GameManager, which WeaponUnlockOrder needs.
 */
using UnityEngine;
using UnityEngine; 
using Boo;
using Boo.Lang;
using System;

[System.Serializable]
public class WeaponSlotBroadcast : MonoBehaviour {
	
	public int TestLevel;
	public int LevelIndex;
	public int LevelIndexChapterTwo;
	
	GameManager manager;
	
	/// <summary>
	/// Found here as well as in Start; WeaponUnlockOrder reads the chapter flags from it.
	/// </summary>
	public virtual void Awake (){
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
	}
	
	public virtual void Start (){
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		
		LevelIndex = PlayerPrefs.GetInt("GameLevel");
		LevelIndexChapterTwo = PlayerPrefs.GetInt("GameLevelChapterTwo");
		
		WeaponUnlockOrder();
	}
	
	/// <summary>
	/// Both chapter blocks run if both flags are set. Receivers must cope with repeated indexes,
	/// because one call can send the same weapon twice.
	/// </summary>
	public virtual void WeaponUnlockOrder (){
			
		
		/////////////////// CHAPTER 01 ////////
		if (manager.Chapter01 == true){
			//first 3 setup in level manager
			if (LevelIndex == 2){
			// No test matches level 1 or below, so nothing goes on sale there in chapter one.
			OpenForSale(29);							
			}
			//bullet time
			if (LevelIndex == 3){
				// Weapons without a range test below, such as 8 here, are sent only while
				// LevelIndex equals this value.
				OpenForSale(8);
			}
			if (LevelIndex == 4){
				OpenForSale(14);
			}
			if (LevelIndex == 5){
				OpenForSale(13);
			}
			if (LevelIndex == 6){
				OpenForSale(31);
			}
			if (LevelIndex == 7){
				OpenForSale(2);
			}//sawblade
			if (LevelIndex == 9){
				OpenForSale(9);
			}//shotgun					
			if (LevelIndex == 11){
				OpenForSale(3);
				OpenForSale(30);
			}//deathray
			if (LevelIndex == 13){
				OpenForSale(0);
			}//detonator
			if (LevelIndex == 15){
				OpenForSale(10);
			}//hyperbomb
			if (LevelIndex == 16){
				OpenForSale(27);
			}//skullscreen
			if (LevelIndex == 17){
				OpenForSale(15);
			}//wormhole
			if (LevelIndex == 19){
				OpenForSale(11);
			}//inferno
			if (LevelIndex == 20){
				OpenForSale(28);
			}//missiles
			if (LevelIndex == 21){
				OpenForSale(4);
			}//calamity
			if (LevelIndex == 23){
				OpenForSale(16);
			}//ghostbomb
			if (LevelIndex == 26){
				OpenForSale(12);
			}//vortex
			if (LevelIndex == 29){
				OpenForSale(6);
			}//prototype
			if (LevelIndex == 34){
				OpenForSale(5);
			}//chaosngine
			
			// These range tests keep five weapons on sale after their level has passed. At
			// LevelIndex 11 the exact test sends 3 and 30, then these send 29, 31 and 30, so 30
			// arrives twice.
			if (LevelIndex >= 3){
				OpenForSale(29);
			}//jack
			if (LevelIndex >= 6){
				OpenForSale(31);
			}//freeze
			if (LevelIndex >= 11){
				OpenForSale(30);
			}//dr
			if (LevelIndex >= 16){
				OpenForSale(27);
			}//skullscreen
			if (LevelIndex >= 20){
				OpenForSale(28);
			}//missiles
			
			
		}///////////////// END CHAPTER ONE //////////////
		
		////CHAPTER TWO
		if (manager.Chapter02 == true){
		
			// Chapter two has only exact-level tests, so each weapon is sent only at its one
			// level; levels 21, 23, 25, 27, 30, 31 and 33 send nothing.
			if (LevelIndexChapterTwo == 2){
				OpenForSale(23);//standard bullet
				OpenForSale(29);//jackhammer
			}
			if (LevelIndexChapterTwo == 3){
				OpenForSale(14);//microtank
			}
			if (LevelIndexChapterTwo == 4){
				OpenForSale(24);//spiraldrill
			}
			if (LevelIndexChapterTwo == 5){
				OpenForSale(2);//sawblade
			}
			if (LevelIndexChapterTwo == 6){
				OpenForSale(13);//minigun
				OpenForSale(31);//freezeray
			}
			if (LevelIndexChapterTwo == 7){
				OpenForSale(21);//poison2
			}
			if (LevelIndexChapterTwo == 8){
				OpenForSale(9);//shotgun
			}
			if (LevelIndexChapterTwo == 9){
				OpenForSale(20);//gooper
			}
			if (LevelIndexChapterTwo == 10){
				OpenForSale(26);//scatterboom
			}
			if (LevelIndexChapterTwo == 11){
				OpenForSale(3);//deathray
				OpenForSale(30);//drill rocket
			}
			if (LevelIndexChapterTwo == 12){
				OpenForSale(10);//hyperbomb
			}
			if (LevelIndexChapterTwo == 13){
				OpenForSale(17);//sonicray
			}
			if (LevelIndexChapterTwo == 14){
				OpenForSale(11);//inferno
			}
			if (LevelIndexChapterTwo == 15){
				OpenForSale(0);//detonator
			}
			if (LevelIndexChapterTwo == 16){
				OpenForSale(27);//skullscreen
			}
			if (LevelIndexChapterTwo == 17){
				OpenForSale(22);//emprevolver
			}
			if (LevelIndexChapterTwo == 18){
				OpenForSale(25);//slowdownray
			}
			if (LevelIndexChapterTwo == 19){
				OpenForSale(15);//wormhole
			}
			if (LevelIndexChapterTwo == 20){
				OpenForSale(28);//missiles
			}
			
			if (LevelIndexChapterTwo == 22){
				OpenForSale(4);//calamity
			}
			if (LevelIndexChapterTwo == 24){
				OpenForSale(16);//gravfreeze
			}
			if (LevelIndexChapterTwo == 26){
				OpenForSale(18);//telegundam
			}
			if (LevelIndexChapterTwo == 28){
				OpenForSale(12);//vortex
			}
			if (LevelIndexChapterTwo == 29){
				OpenForSale(6);//prototype
			}
			if (LevelIndexChapterTwo == 32){
				OpenForSale(19);//cloudbomb
			}
			if (LevelIndexChapterTwo == 34){
				OpenForSale(5);//chaosengine
			}
		
		}////////// END CHAPTER TWO  /////////
		
		
		
	}
	
	
	
	/// <summary>
	/// The weapon index becomes the argument for every WeaponForSale receiver on this object and
	/// its children.
	/// </summary>
	public virtual void OpenForSale (  int  WeaponNumber  ){
		this.BroadcastMessage("WeaponForSale", WeaponNumber, SendMessageOptions.DontRequireReceiver );
	}
	public virtual void Perks (){
	}
	
	////slots///
	public virtual void slot01 (  int  WeaponIndex  ){
		// The four slot methods forward the chosen weapon index under a slot-specific message
		// name.
		this.BroadcastMessage("TheActiveWeapon01", WeaponIndex, SendMessageOptions.DontRequireReceiver );
	}
	public virtual void slot02 (  int  WeaponIndex  ){
		this.BroadcastMessage("TheActiveWeapon02", WeaponIndex, SendMessageOptions.DontRequireReceiver );
	}
	public virtual void slot03 (  int  WeaponIndex  ){
		this.BroadcastMessage("TheActiveWeapon03", WeaponIndex, SendMessageOptions.DontRequireReceiver );
	}
	public virtual void slot04 (  int  WeaponIndex  ){
		this.BroadcastMessage("TheActiveWeapon04", WeaponIndex, SendMessageOptions.DontRequireReceiver );
	}
	
	
	//HUD WEAPONS
		public virtual void SelectSlot01 (  int  WeaponIndex  ){
		// Same pattern for the HUD selection messages of slots one to three.
		this.BroadcastMessage("SelectWeapon01", WeaponIndex, SendMessageOptions.DontRequireReceiver );
	}
	public virtual void SelectSlot02 (  int  WeaponIndex  ){
		this.BroadcastMessage("SelectWeapon02", WeaponIndex, SendMessageOptions.DontRequireReceiver );
	}
	public virtual void SelectSlot03 (  int  WeaponIndex  ){
		this.BroadcastMessage("SelectWeapon03", WeaponIndex, SendMessageOptions.DontRequireReceiver );
	}
	
	// //HUD CONTROLS SLOTS///
	public virtual void WeaponSlotActive2 (){
		// These messages carry no argument; receivers such as SlotActive2 to SlotActive4 choose
		// which slot flag stays set.
		this.BroadcastMessage("SlotActive2", SendMessageOptions.DontRequireReceiver );
	}
	public virtual void WeaponSlotActive3 (){
		this.BroadcastMessage("SlotActive3", SendMessageOptions.DontRequireReceiver );
	}
	public virtual void WeaponSlotActive4 (){
		this.BroadcastMessage("SlotActive4", SendMessageOptions.DontRequireReceiver );
	}
	
	public virtual void ReturnNotEnoughMoneyToFalse (){
		this.BroadcastMessage("NotEnoughMoneyOneTimeFalse", SendMessageOptions.DontRequireReceiver );
	}
	
	public virtual void Main (){
	}
}
