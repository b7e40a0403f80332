/*
 * Bridges a native Android alert to the in-game store. Start subscribes to the alert click event
 * and initialises billing, OnDisable unsubscribes, ShowAlertMoneyBuy raises the not-enough-cash
 * prompt, and the click handler routes by button text.
 */
using UnityEngine;

[System.Serializable]
public class IAP_BuyStars : MonoBehaviour {
	
	public StoreSelection StoreSelection;
	
	public WeaponSlotBroadcast WeaponSlot;
	
	public GameObject StatsSpriteRender;
	
	public virtual void Start ()
	{
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
		var key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		IABAndroid.init(key);
	}
	
	public virtual void OnDisable ()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
	}
			
	public virtual void ShowAlertMoneyBuy ()
	{
		EtceteraAndroid.showAlert("Not Enough Cash!", "Would you like to buy extra cash?", "No Thanks", "Yes Please!");
	}
	
	public virtual void alertButtonClickedEvent (string textOne)
	{
		// Matching is by exact label text, so these strings must stay identical to the button
		// labels passed to showAlert.
		if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(textOne,"No Thanks") )
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("alert button clicked: Go Back ",textOne));
			WeaponSlot.ReturnNotEnoughMoneyToFalse();
		}
		 
		if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(textOne,"Yes Please!") )
		{
			UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("alert button clicked: Go to money Buy ",textOne));
			// Both choices clear the weapon slot's not-enough-money state; only Yes also hides the
			// StatsSpriteRender tree and starts BuyMoney on the store selection.
			StatsSpriteRender.transform.gameObject.SetActiveRecursively(false);
			StoreSelection.StartCoroutine(StoreSelection.BuyMoney());
			WeaponSlot.ReturnNotEnoughMoneyToFalse();
		}
	}
	
	public virtual void Main ()
	{
	}
	
	public IAP_BuyStars()
	{
	}
}
