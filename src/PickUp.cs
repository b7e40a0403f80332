/*
 * Runs a collectible that lives for a time chosen in Start from its type and either the difficulty
 * or survival mode, then shrinks and is returned through cc.UnspawnPrefab. While alive it steers
 * toward the target when near and applies its health, money or ammo effect on touching it. The
 * used flag, cleared on each enable, limits the effect to once per spawn.
 */
using UnityEngine;
using System.Collections;

public class PickUp : MonoBehaviour {
	public enum PickupType {
		Health,
		Ammo,
		Grenade,
		Money,
		Health_bar,
		Ammo_bar,
		Money_bar
	};
	public PickupType pickupType = PickupType.Health;
	public int amount = 20;
	public AudioClip sound;
	public AudioClip StartSound;
	public AudioClip DisappearSound;
	
	public bool used = false;
	private GameManager manager;
	public Transform target;
	public int PlayerCloseRange = 5;
	public int speed = 5;
	public PlayerWeapons PlayerWeapon;
	public CentralController cc;
	private Transform myTransform;
	private Renderer myRenderer;
	
	private AudioSource myAudio;
	public int SFX;
	public float ScaleSize;
	public float StartScaleSize;
	public int DestroyTime;
	public Player PlayerScript;
	/// <summary>
	/// Awake sets this false, so StartSound is skipped on the first enable and played on every
	/// later one.
	/// </summary>
	public bool FirstTime;
	public int Difficulty;
	
	void Awake () {
		myTransform = transform;
		myRenderer = GetComponent<Renderer>();
		myAudio = GetComponent<AudioSource>();
		FirstTime = false;
		used  = false;
	}
 	
	void Start() { 
		if (target == null
		    && GameObject.FindWithTag("Player")) {
			target = GameObject.FindWithTag("Player").transform;
		}
		
		manager = FindObjectOfType(typeof(GameManager)) as GameManager;
		PlayerWeapon = FindObjectOfType(typeof(PlayerWeapons)) as PlayerWeapons;
		
// Lifetimes are in seconds; outside survival they come from the Difficult preference, e.g.
// Difficulty 0 gives Ammo 10 and Health or Money 8. A difficulty other than -1, 0 or 1, or any
// other pickup type, leaves DestroyTime at its inspector value.
if (!manager.SurvivalMode) {		
		Difficulty = PlayerPrefs.GetInt("Difficult");
	
	if (Difficulty == -1) {
		if (pickupType == PickupType.Health)	DestroyTime = 12;
		if (pickupType == PickupType.Money)	DestroyTime = 12;
		if (pickupType == PickupType.Ammo) 	DestroyTime = 20;
	}	
	if (Difficulty == 0) {
		if (pickupType == PickupType.Health)	DestroyTime = 8;
		if (pickupType == PickupType.Money)	DestroyTime = 8;
		if (pickupType == PickupType.Ammo) 	DestroyTime = 10;
	}
	if (Difficulty == 1) {
		if (pickupType == PickupType.Health)	DestroyTime = 7;
		if (pickupType == PickupType.Money)	DestroyTime = 7;
		if (pickupType == PickupType.Ammo) 	DestroyTime = 9;
	}
} else if (manager.SurvivalMode) {
		if (pickupType == PickupType.Health)	DestroyTime = 10;
		if (pickupType == PickupType.Money)	DestroyTime = 10;
		if (pickupType == PickupType.Ammo) 	DestroyTime = 10;
	}	
		
	}
	
	void OnEnable() {
		StartCoroutine(StartPickUp ());
	}
	
	/// <summary>
	/// OnEnable runs before Start, so on the first enable the wait below reads DestroyTime before
	/// Start has set it.
	/// </summary>
	IEnumerator StartPickUp () {
		used  = false;
		myRenderer.enabled = true;
		ScaleSize = StartScaleSize;
		Vector3 scale = myTransform.localScale;
		scale.x = ScaleSize;
		scale.y = ScaleSize;
		myTransform.localScale = scale;
		if (FirstTime) 
			AudioSource.PlayClipAtPoint (StartSound, myTransform.position);
		FirstTime = true;	
		yield return new WaitForSeconds(DestroyTime);
		while (ScaleSize > 0)
		{
			scale = myTransform.localScale;
			scale.x = ScaleSize;
			scale.y = ScaleSize;
			myTransform.localScale = scale;
			// Each 0.1 s step subtracts sin(20 × deltaTime) × 0.1; with a deltaTime of 0.02 that
			// is about 0.039, so a scale of 1 is gone in about 26 steps.
			ScaleSize = ScaleSize - Mathf.Sin(20 * Time.deltaTime) * 0.1f;
			yield return new WaitForSeconds(0.1f);		
		}
		AudioSource.PlayClipAtPoint (DisappearSound, myTransform.position, 0.8f);
		yield return new WaitForSeconds(0.1f);
 		cc.UnspawnPrefab (gameObject);
	}


	void FixedUpdate () {
		float sqrDistance = (myTransform.position - target.position).sqrMagnitude;
	
		// Squared distances avoid a square root: a PlayerCloseRange of 5 compares against 25, and
		// inside that range the pickup moves along its local forward axis while turning toward the
		// target.
		if (sqrDistance < PlayerCloseRange * PlayerCloseRange) 
		{
			myTransform.Translate (Vector3.forward * speed  * Time.deltaTime);
			Quaternion rotation = Quaternion.LookRotation(target.position - myTransform.position, Vector3.up);
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime * 10);
		}
		
		// A squared distance below 2 (about 1.41 units) collects the pickup; this repeats every
		// fixed step, but ApplyPickup does nothing once used is set.
		if (sqrDistance < 2)
		StartCoroutine (ApplyPickup ());
		
	}

	IEnumerator ApplyPickup () {
	
		if (!used) {
			used = true;
			if (pickupType == PickupType.Health) {
				// A player already at full health hides the pickup at once, while it still plays
				// its sound and unspawns.
				if (PlayerScript.PhitPoints >= PlayerScript.maximumHitPoints)
					myRenderer.enabled = false;
				else
					myRenderer.enabled = true;
				
				PlayerScript.HealthPickUp (amount);

				PlayerScript.PhitPoints = Mathf.Min (PlayerScript.PhitPoints, PlayerScript.maximumHitPoints);
				if (sound)
					AudioSource.PlayClipAtPoint (sound, myTransform.position);	
				yield return new WaitForSeconds(0.3f);
				cc.UnspawnPrefab(gameObject);
			}
			if (pickupType == PickupType.Money) {
				if (manager)
					manager.singleKillScore (amount);
				if (sound)
					AudioSource.PlayClipAtPoint (sound, myTransform.position);		
				
				yield return new WaitForSeconds(0.3f);
				cc.UnspawnPrefab(gameObject);
			}	
			if (pickupType == PickupType.Ammo) {
				PlayerWeapon.AmmoIndex = 2;
				PlayerWeapon.FillAmmo ();

			if (sound)
					AudioSource.PlayClipAtPoint (sound, myTransform.position);	
						
				yield return new WaitForSeconds(0.3f);
				cc.UnspawnPrefab(gameObject);
			}	
			
		}
	}

	void OnTriggerEnter ( Collider other ) {
		if (other.transform == target) {
			StartCoroutine (ApplyPickup ());
		}
	}

	/// <summary>
	/// Reset runs in the editor when the component is added, giving the object a trigger collider
	/// so OnTriggerEnter can fire.
	/// </summary>
	void Reset () {
		if (GetComponent<Collider>() == null) gameObject.AddComponent<SphereCollider>();
		GetComponent<Collider>().isTrigger = true;
	}

}
