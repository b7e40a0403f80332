/*
 * Runs a damageable machine that, once its hit points reach zero while switched on, plays a sound
 * and after one second spawns a pickup through a random controller. It then switches off and
 * starts VendingTimer on OtherVending, which turns that machine on after its own Timer. Only a
 * machine with Vending01 set switches itself on, three seconds after Start. With Parking or Lobby
 * set, it may also call the player's MovePlayerMagic with its position.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class VendingMachine : MonoBehaviour
{
	public CentralController[] Controllers;
	public float hitPoints;
	public float MaxhitPoints;
	public int PickUpChoice;
	public Transform dropPosition;
	public bool VendingOn;
	public bool Vending01;
	public bool Vending02;
	public bool OneSpawned;
	public PackedSprite VendingSprite;
	public VendingMachine OtherVending;
	private AudioSource myAudio;
	public AudioClip VendingTurnOnSound;
	public AudioClip VendingPickUpSound;
	public AudioClip VendingStartSound;
	public AudioClip VendingEndSound;
	public AudioClip VendingHitSound;
	/// <summary>
	/// Seconds this machine waits in VendingTimer before turning itself on.
	/// </summary>
	public float Timer = 15f;
	private Player PlayerScript;
	public bool Parking;
	public bool Lobby;
	private Transform myTransform;
	public virtual void Awake()
	{
		myTransform = transform;
		if (Parking || Lobby)
		{
			// The player is looked up only for Parking or Lobby, the only cases in which
			// SpawnPickUp uses it.
			PlayerScript = (Player)UnityEngine.Object.FindObjectOfType(typeof(Player));
		}
	}
	public virtual IEnumerator Start()
	{
		myAudio = audio;
		if (Vending01)
		{
			yield return new WaitForSeconds(3f);
			VendingOn = true;
			StartCoroutine(VendingTurnOn());
		}
	}
	public virtual void ApplyHeadDamage(float damage)
	{
		ApplyDamage(damage);
	}
	public virtual void ApplyDamage(float damage)
	{
		// Damage is ignored once hitPoints is at or below zero, so a depleted machine cannot
		// trigger again until VendingTurnOn refills it.
		if ((hitPoints > 0))
		{
			if (VendingOn)
			{
				// Hits while switched off leave hitPoints unchanged.
				hitPoints -= damage;
			}
			if (!(hitPoints <= 0))
			{
				if (VendingOn)
				{
					// The hit sound plays on roughly 80 percent of hits, whenever the random value
					// is above 0.2.
					if (!(UnityEngine.Random.value <= 0.2f))
					{
						AudioSource.PlayClipAtPoint(VendingHitSound, myTransform.position, 1f);
					}
				}
			}
			if (!(hitPoints > 0))
			{
				myAudio.loop = false;
				myAudio.clip = VendingPickUpSound;
				myAudio.volume = 1f;
				myAudio.Play();
				// OneSpawned limits each depletion to one pickup; VendingTurnOn clears it.
				if (!OneSpawned)
				{
					StartCoroutine(SpawnPickUp());
					OneSpawned = true;
				}
			}
		}
	}
	public virtual IEnumerator SpawnPickUp()
	{
		yield return new WaitForSeconds(1f);
		// The int overload excludes the max, so 3 controllers give 0, 1 or 2; an empty array makes
		// the index throw.
		PickUpChoice = UnityEngine.Random.Range(0, System.Linq.Enumerable.Count( Controllers));
		Controllers[PickUpChoice].StartCoroutine(Controllers[PickUpChoice].SpawnPrefab(dropPosition.position, this.transform.rotation));
		if (Parking || Lobby)
		{
			// Happens on about 70 percent of pickups.
			if (!(UnityEngine.Random.value <= 0.3f))
			{
				PlayerScript.StartCoroutine(PlayerScript.MovePlayerMagic(myTransform.position));
			}
		}
		yield return new WaitForSeconds(0.2f);
		VendingSprite.renderer.enabled = false;
		VendingOn = false;
		myAudio.loop = false;
		myAudio.clip = VendingEndSound;
		myAudio.volume = 1f;
		myAudio.Play();
		// Passes the turn to the paired machine; this one stays off until that machine's own
		// SpawnPickUp starts this one's VendingTimer.
		OtherVending.StartCoroutine(OtherVending.VendingTimer());
	}
	public virtual IEnumerator VendingTimer()
	{
		yield return new WaitForSeconds(Timer);
		StartCoroutine(VendingTurnOn());
	}
	public virtual IEnumerator VendingTurnOn()
	{
		myAudio.loop = false;
		myAudio.clip = VendingTurnOnSound;
		myAudio.volume = 1f;
		myAudio.Play();
		// Refills hit points and clears OneSpawned before switching on, so the next depletion
		// spawns again.
		hitPoints = MaxhitPoints;
		OneSpawned = false;
		VendingOn = true;
		VendingSprite.renderer.enabled = true;
		yield return new WaitForSeconds(1f);
		myAudio.loop = false;
		myAudio.clip = VendingStartSound;
		myAudio.volume = 1f;
		myAudio.Play();
	}
}
