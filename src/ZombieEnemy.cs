/*
 * Runs one zombie enemy's health, hit feedback and death sequence. Body and head damage arrive
 * through the ApplyDamage and ApplyHeadDamage coroutines, which flash the puppet's emission colour
 * and, once a pool reaches zero, schedule DelayedDetonate after detonationDelay. DelayedDetonate
 * picks one of two paths. Detonatefake plays a fall-and-get-up, restores half health and uses up
 * one ZombieCount. Detonate plays the death clip chosen by the weapon-set indices, updates
 * GameManager counters and score, spawns explosion and drop prefabs, and hands the object to
 * UnspawnController. DieAnimation is the shared flag that blocks hit reactions and new detonations
 * while a sequence runs, and OnEnable resets all of this state each time the object is enabled.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang;

[Serializable]

public class ZombieEnemy : MonoBehaviour
{
	/// <summary>
	/// Body health pool. ApplyDamage subtracts from it, and Detonate checks it first to pick the
	/// body death and body scoring.
	/// </summary>
	public float hitPoints = 100;
	/// <summary>
	/// Refill value for hitPoints. ResetEnemy writes 200 here on every enable, and Detonatefake
	/// restores half of it.
	/// </summary>
	public float MaxHitpoints = 100;
	/// <summary>
	/// Separate head pool, lowered only by ApplyHeadDamage. It leads to the head death when the
	/// body pool is still above zero.
	/// </summary>
	public float HeadhitPoints = 25;
	public float MaxHeadHitpoints = 25;
	/// <summary>
	/// Seconds that Invoke waits before calling DelayedDetonate, after either pool reaches zero.
	/// </summary>
	public float detonationDelay;
	public PackedSprite HeadExplosionSprite;
	public SkinnedMeshRenderer skinnedMesh;
	public GameObject PuppetM;
	public GameObject PuppetShadow;	
	public float Alpha;
	public int dropMin;
	public int dropMax;	
	private GameManager manager;
	private EnemyBase EParent;
	public Player target;
	public PickUp MoneyAmount;
	public EnemyAI07Zombie EnemyAI;
	public bool Enemy00;
	public bool Enemy01;
	public bool Enemy02;
	public bool Enemy03;
	public bool Enemy04;
	/// <summary>
	/// When set, Detonate replaces both death indices with 13, the fall-back clip played at 0.2
	/// speed.
	/// </summary>
	public bool Enemy05;
	/// <summary>
	/// Set only on the kill that makes manager.kills equal KillsNeeded. It tells Detonate that this
	/// object slowed time and must restore Time.timeScale.
	/// </summary>
	public bool LastKill;
	/// <summary>
	/// True while a fake or real death runs. Damage reactions, Pompa sprites and DelayedDetonate
	/// all check it.
	/// </summary>
	public bool DieAnimation;
	private Transform myTransform;
	private AudioSource myAudio;
	/// <summary>
	/// Copy of the SFXOn PlayerPrefs integer, read in Start.
	/// </summary>
	public int SFX;
	/// <summary>
	/// ApplyDamage picks one clip at random when it starts the hit animation, so the array must not
	/// be empty at that point.
	/// </summary>
	public AudioClip[] HitSounds;
	public AudioClip DieFly;
	public AudioClip DiePincers;
	public AudioClip DieFall;
	public AudioClip DieFallFake;
	public AudioClip HeadExplosionSound;
	public AudioClip ExplosionSound;
	/// <summary>
	/// Body death clip index from 1 to 18, set by HitFromWeapon and reset to 1. Any other value
	/// matches no branch, so DeathmyAnimation ends at once.
	/// </summary>
	public int PlayDeathAnimation;
	/// <summary>
	/// Head death clip index from 1 to 18, set by HitHeadFromWeapon and reset to 2.
	/// </summary>
	public int PlayHeadDeathAnimation;
	/// <summary>
	/// Random roll kept in a field so that every branch test in one death case compares the same
	/// value.
	/// </summary>
	public float Choice;	
	public GameObject PompaSprite;
	public GameObject PompaSpriteBody;
	private Animation myAnimation;
	
	/// <summary>
	/// Sets both pools and both maxima to 600. ResetEnemy writes 200/25 on every enable, so this
	/// only lasts if it is called after OnEnable.
	/// </summary>
	public virtual void BigZombie()
	{
		hitPoints = 600;
		MaxHitpoints = 600;
		HeadhitPoints = 600;
		MaxHeadHitpoints = 600;	
		
	}
	
	
	/// <summary>
	/// Money, ammo and health drops are spawned through the first three controllers in Detonate.
	/// UnspawnController takes the whole gameObject at the end.
	/// </summary>
	public CentralController MoneyController;
	public CentralController AmmoController;
	public CentralController DropController;
	public CentralController UnspawnController;
	public int LastKillNumber;
	/// <summary>
	/// Set by HitFromMelee. Cleared in Start, after a fake death and on reset.
	/// </summary>
	public bool FromMelee;
	/// <summary>
	/// When true, both death coroutines wait 0.2 s before choosing a clip. Only ResetEnemy clears
	/// it here.
	/// </summary>
	public bool FromMeleeWait;
	public BoxCollider boxCollider;
	/// <summary>
	/// Collider centre captured in Awake, before any death moves the collider away. Detonatefake
	/// and ResetEnemy rebuild the centre from its y and z.
	/// </summary>
	private Vector3 oldCenter;
	public bool Zombie;
	public bool ZombieDie;
	/// <summary>
	/// Fake deaths left before a real one. For example, 2 gives a fall-and-get-up on the first two
	/// lethal hits and Detonate on the third. ResetEnemy rerolls it.
	/// </summary>
	public int ZombieCount = 2;
	/// <summary>
	/// Copied from GameManager in Awake and only ever set to true here. It switches the money and
	/// ammo drop rules in Detonate.
	/// </summary>
	public bool SurvivalMode;
	public CentralController ccExplode;
	public CentralController ccFire;
	/// <summary>
	/// Anchor for every spawn offset: explosion, fire effect and the three drops.
	/// </summary>
	public Transform PelvisTransform;
	/// <summary>
	/// Set by the uppercut death, index 16. On the next enable, ResetEnemy runs ResetSkin when it
	/// is true.
	/// </summary>
	public bool FromBoxing;
	
	public virtual  void Awake()
	{
		// A GameManager must exist in the scene, because the SurvivalMode read below dereferences
		// the result.
		manager = (GameManager) FindObjectOfType(typeof(GameManager));		
		// Caches the Animation, AudioSource and Transform components so later calls avoid repeated
		// property lookups.
		myAnimation = animation;			
		myAudio = audio;
		myTransform = transform;
		// Awake runs before OnEnable, so oldCenter is already set when ResetEnemy first restores
		// the collider.
		oldCenter = boxCollider.center;
		if (manager.SurvivalMode) SurvivalMode = true;
		
	}
	
	public virtual  void Start()
	{
		// On first activation OnEnable runs between Awake and Start. Start therefore refills
		// health from the 200/25 maxima that ResetEnemy has just written.
		manager = (GameManager) FindObjectOfType(typeof(GameManager));
		SFX = PlayerPrefs.GetInt("SFXOn");
		PuppetM.renderer.enabled = true;
		hitPoints = MaxHitpoints;
		HeadhitPoints = MaxHeadHitpoints;	
		HeadExplosionSprite.renderer.enabled = false;
		PompaSprite.renderer.enabled = false;
		PompaSpriteBody.renderer.enabled = false;
		// Defaults used when no weapon has chosen a clip: 1 for the body death and 2 for the head
		// death.
		PlayDeathAnimation = 1;
		PlayHeadDeathAnimation = 2;		
		FromMelee = false;
		
	}
	
	/// <summary>
	/// Lowers the head pool only while it is still positive, flashes the puppet red for 0.1 s, and
	/// only after the flash checks for death. For example, 25 head points hit for 30 drop to -5,
	/// and HeadDestroy follows 0.1 s later.
	/// </summary>
	public virtual  IEnumerator ApplyHeadDamage( float damage )
	{
		if ( HeadhitPoints  > 0 )
		{
			HeadhitPoints   -= damage;
			PuppetM.renderer.material.SetColor("_Emission", new Color(1, 0.2f, 0.2f, 1)); 
			yield return new WaitForSeconds(0.1f);
			PuppetM.renderer.material.SetColor("_Emission", new Color(0.4f, 0.4f, 0.4f, 1)); 
			// DieAnimation is checked after the wait because a detonation may have started during
			// the flash.
			if ( HeadhitPoints  <= 0 && !DieAnimation ) HeadDestroy();
		}
	}
	
	/// <summary>
	/// Schedules DelayedDetonate after detonationDelay, the same path that body damage uses.
	/// </summary>
	public virtual  void HeadDestroy()
	{
		Invoke("DelayedDetonate", detonationDelay );
	}
	
	public virtual  void PompaHit()
	{
		// Shows the body sprite as hit feedback, except once a death sequence has begun.
		if (!DieAnimation) PompaSpriteBody.renderer.enabled = true;
	}
	
	public virtual  void PompaHeadHit()
	{
		if (!DieAnimation) PompaSprite.renderer.enabled = true;
	}
	
	/// <summary>
	/// Body counterpart of ApplyHeadDamage with a 0.2 s flash. It also plays the upper-body hit
	/// reaction. For example, 100 points hit three times for 40 go to 60, 20 and -20, and the third
	/// hit schedules the detonation.
	/// </summary>
	public virtual  IEnumerator ApplyDamage( float damage )
	{
		if ( hitPoints  > 0 )
		{
			hitPoints   -= damage;
			
			PuppetM.renderer.material.SetColor("_Emission", new Color(1, 0.2f, 0.2f, 1)); 
			yield return new WaitForSeconds(0.2f);
			PuppetM.renderer.material.SetColor("_Emission", new Color(0.4f, 0.4f, 0.4f, 1)); 
			
			if (!DieAnimation)
			{
				// The crossfade and the 30% chance of a random hit sound happen only when the
				// reaction is not already playing, so rapid hits do not stack sounds.
				if (!myAnimation.IsPlaying("hit1UpperBody"))
				{
					myAnimation.CrossFadeQueued("hit1UpperBody", 0.3f, QueueMode.PlayNow);
					AudioClip nextClip = HitSounds[ UnityEngine.Random.Range(0, HitSounds.Length) ];
					if (UnityEngine.Random.value < 0.3f )
					{
						myAudio.clip = nextClip;
						myAudio.loop = false;
						myAudio.Play();
					}
				}
				
				// Runs on every hit that is not during a death, so a clip that is already playing
				// restarts from its first frame.
				myAnimation.Rewind("hit1UpperBody");
			}
			// check if healthpoints below 0 - only then destroy
			if ( hitPoints  <= 0 && !DieAnimation ) Invoke("DelayedDetonate", detonationDelay );
		}
	}
	
	public virtual  void FlameThrowerColor()
	{
		// Sets the emission to full red with no timed restore. The next ApplyDamage flash or
		// ResetEnemy sets it back to grey.
		PuppetM.renderer.material.SetColor("_Emission", new Color(1, 0, 0, 1)); 
	}
	
	public virtual  void DelayedDetonate()
	{
		// Uses a fake death while ZombieCount is at least 1, otherwise the real one. Both are
		// skipped while DieAnimation is set, so repeated Invokes during a death do nothing.
		if (ZombieCount >= 1 && !DieAnimation) StartCoroutine(Detonatefake());
		else if (ZombieCount <= 0 && !DieAnimation) StartCoroutine(Detonate());
	}
	
	public virtual  void HitFromMelee()
	{
		FromMelee = true;
	}
	// Play Animation From Weapon Collider.
	public virtual  void HitFromWeapon( int Index )
	{
		// Lets the weapon collider choose which body death clip DeathmyAnimation plays.
		PlayDeathAnimation = Index;
	}
	
	public virtual  void HitHeadFromWeapon( int Index )
	{
		PlayHeadDeathAnimation = Index;
	}
	
	/// <summary>
	/// Each branch sets ClampForever so the last pose holds, crossfades over 0.2 s at full weight,
	/// and waits about one clip length. Detonate yields on this coroutine, so the explosion follows
	/// the end of the clip.
	/// </summary>
	public virtual  IEnumerator DeathmyAnimation()
	{
		if (FromMeleeWait)
		{
			yield return new WaitForSeconds(0.2f);
		}
		if (PlayDeathAnimation == 1)
		{
			myAnimation["death1"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death1", 0.2f);
			myAnimation["death1"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death1"].length);
		}
		if (PlayDeathAnimation == 2)
		{
			myAnimation["death1Head"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death1Head", 0.2f);
			myAnimation["death1Head"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death1Head"].length);
			
		}
		if (PlayDeathAnimation == 3)
		{
			myAnimation["death_fallbackLONG"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_fallbackLONG", 0.2f);
			myAnimation["death_fallbackLONG"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbackLONG"].length);
			
		}
		if (PlayDeathAnimation == 4)
		{
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
			
		}
		if (PlayDeathAnimation == 5)
		{
			// Random stagger of up to 0.1 s, then the fly-up clip with the DieFly sound.
			yield return new WaitForSeconds(UnityEngine.Random.Range(0, 0.1f));
			myAnimation["death_flyup"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_flyup", 0.2f);
			myAudio.clip = DieFly;
			myAudio.loop = false;
			myAudio.Play();
			myAnimation["death_flyup"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_flyup"].length);
			
		}
		if (PlayDeathAnimation == 6)
		{
			myAnimation["death_KatanaHeadoff"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_KatanaHeadoff", 0.2f);
			myAnimation["death_KatanaHeadoff"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_KatanaHeadoff"].length);
			
		}
		if (PlayDeathAnimation == 7)
		{
			myAnimation["death_pincers"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_pincers", 0.2f);
			myAnimation["death_pincers"].weight = 1;
			myAudio.clip = DiePincers;
			myAudio.loop = false;
			myAudio.Play();
			// The head sprite starts halfway through the pincers clip, followed by a fixed 1 s
			// wait rather than the rest of the clip.
			yield return new WaitForSeconds(myAnimation["death_pincers"].length / 2);
			
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(1.0f);
			
		}
		if (PlayDeathAnimation == 8)
		{
			myAnimation["deathhead_fallforward"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("deathhead_fallforward", 0.2f);
			myAnimation["deathhead_fallforward"].weight = 1;
			yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
			
		}
		if (PlayDeathAnimation == 9)
		{
			// Even coin flip between the small fall-back and death1.
			if (UnityEngine.Random.value < 0.5f)
			{
				myAnimation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
				myAnimation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("death_fallbacksmall", 0.2f);
				myAnimation["death_fallbacksmall"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death1"].length);
			}
			else
			{
				myAnimation["death1"].wrapMode = WrapMode.ClampForever;
				myAnimation["death1"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("death1", 0.2f);
				myAnimation["death1"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death1"].length);
			}
			
			
		}
		if (PlayDeathAnimation == 10)
		{
			// Even split between the long and the small fall-back.
			Choice = UnityEngine.Random.value;
			if (Choice < 0.5f)
			{
				myAnimation["death_fallbackLONG"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("death_fallbackLONG", 0.2f);
				myAnimation["death_fallbackLONG"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death_fallbackLONG"].length);
			}
			else if (Choice >= 0.5f)
			{
				myAnimation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("death_fallbacksmall", 0.2f);
				myAnimation["death_fallbacksmall"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
			}
			
		}
		if (PlayDeathAnimation == 11)
		{
			myAnimation["death_fallbackLONGnoHead"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_fallbackLONGnoHead", 0.2f);
			myAnimation["death_fallbackLONGnoHead"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbackLONGnoHead"].length);
			
		}
		if (PlayDeathAnimation == 12)
		{
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
			// The body sprite appears 0.2 s before the fall begins.
			PompaSpriteBody.renderer.enabled = true;
			yield return new WaitForSeconds(0.2f);
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
			
		}
		if (PlayDeathAnimation == 13)
		{
			// The slowed speed stays on this AnimationState, and nothing in this class resets it,
			// so later plays of the clip are also slow. The wait is three times the clip's length.
			myAnimation["death_fallbacksmall"].speed = 0.2f;
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length * 3);
			
		}
		if (PlayDeathAnimation == 14)
		{
			myAnimation["new_death_Fire"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_Fire", 0.2f);
			myAnimation["new_death_Fire"].weight = 1;
			// Spawns PuppetShadow 2 units above the pelvis through ccFire. After 2 s the emission
			// goes black, and the rest of the clip length is waited out.
			Vector3 ExplosionPosition = PelvisTransform.position   + new Vector3(0,2,0);
			ccFire.StartCoroutine(ccFire.SpawnPrefabParent(PuppetShadow,ExplosionPosition, Quaternion.identity));
			yield return new WaitForSeconds(2);
			PuppetM.renderer.material.SetColor("_Emission", new Color(0, 0, 0, 1));
			yield return new WaitForSeconds(myAnimation["new_death_Fire"].length - 2);
			
		}
		if (PlayDeathAnimation == 15)
		{
			myAnimation["new_death_BoxingMiddle"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_BoxingMiddle", 0.2f);
			myAnimation["new_death_BoxingMiddle"].weight = 1;
			yield return new WaitForSeconds(myAnimation["new_death_BoxingMiddle"].length);
			
		}
		if (PlayDeathAnimation == 16)
		{
			// Keeps the skinned mesh updating while off-screen during the uppercut. FromBoxing
			// makes the next reset toggle this setting again.
			skinnedMesh.updateWhenOffscreen = true;
			FromBoxing = true;
			myAnimation["new_death_BoxingUperCut"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_BoxingUperCut", 0.2f);
			myAnimation["new_death_BoxingUperCut"].weight = 1;
			yield return new WaitForSeconds(myAnimation["new_death_BoxingUperCut"].length);
			skinnedMesh.updateWhenOffscreen = false;
		}
		if (PlayDeathAnimation == 17)
		{
			myAnimation["new_death_Electric"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_Electric", 0.2f);
			myAnimation["new_death_Electric"].weight = 1;
			yield return new WaitForSeconds(myAnimation["new_death_Electric"].length);
			
		}
		if (PlayDeathAnimation == 18)
		{
			myAnimation["new_death_LeafBlower"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_LeafBlower", 0.2f);
			myAnimation["new_death_LeafBlower"].weight = 1;
			yield return new WaitForSeconds(myAnimation["new_death_LeafBlower"].length);
		}
	}
	
	/// <summary>
	/// Head-death counterpart of DeathmyAnimation. It plays HeadExplosionSound before any branch,
	/// and most branches also show and start HeadExplosionSprite.
	/// </summary>
	public virtual  IEnumerator HeadDeathmyAnimation()
	{
		if (FromMeleeWait)
		{
			yield return new WaitForSeconds(0.2f);
		}
		myAudio.clip = HeadExplosionSound;
		myAudio.loop = false;
		myAudio.Play();
		if (PlayHeadDeathAnimation == 1)
		{
			myAnimation["death1"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death1", 0.2f);
			myAnimation["death1"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death1"].length);
			
		}
		if (PlayHeadDeathAnimation == 2)
		{
			myAnimation["death1Head"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death1Head", 0.2f);
			myAnimation["death1Head"].weight = 1;
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(myAnimation["death1Head"].length);
			
		}
		if (PlayHeadDeathAnimation == 3)
		{
			myAnimation["death_fallbackLONGnoHead"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_fallbackLONGnoHead", 0.2f);
			myAnimation["death_fallbackLONGnoHead"].weight = 1;
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(myAnimation["death_fallbackLONGnoHead"].length);
			
		}
		if (PlayHeadDeathAnimation == 4)
		{
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
			
		}
		if (PlayHeadDeathAnimation == 5)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(0, 0.1f));
			myAnimation["death_flyup"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_flyup", 0.2f);
			myAnimation["death_flyup"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_flyup"].length);
			
		}
		if (PlayHeadDeathAnimation == 6)
		{
			myAnimation["death_KatanaHeadoff"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_KatanaHeadoff", 0.2f);
			myAnimation["death_KatanaHeadoff"].weight = 1;
			yield return new WaitForSeconds(0.2f);
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(myAnimation["death_KatanaHeadoff"].length);
			// This case starts the head sprite twice: 0.2 s in and again after the full clip
			// length.
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			
		}
		if (PlayHeadDeathAnimation == 7)
		{
			myAnimation["death_pincers"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_pincers", 0.2f);
			myAnimation["death_pincers"].weight = 1;
			myAudio.clip = DiePincers;
			myAudio.loop = false;
			myAudio.Play();
			yield return new WaitForSeconds(myAnimation["death_pincers"].length / 2);
			
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(1.0f);
			
		}
		if (PlayHeadDeathAnimation == 8)
		{
			myAnimation["deathhead_fallforward"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("deathhead_fallforward", 0.2f);
			myAnimation["deathhead_fallforward"].weight = 1;
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
			
		}
		if (PlayHeadDeathAnimation == 9)
		{
			// Three-way split. A roll below 0.3 gives the forward fall, 0.3 to 0.6 the katana
			// clip, and 0.6 or more death1Head; for example, 0.45 plays the katana clip.
			Choice = UnityEngine.Random.value;
			if (Choice < 0.3f)
			{
				myAnimation["deathhead_fallforward"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("deathhead_fallforward", 0.2f);
				myAnimation["deathhead_fallforward"].weight = 1;
				yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
			}
			else if (Choice >= 0.3f && Choice < 0.6f)
			{
				myAnimation["death_KatanaHeadoff"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("death_KatanaHeadoff", 0.2f);
				myAnimation["death_KatanaHeadoff"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death_KatanaHeadoff"].length);
				
			}
			else if (Choice >= 0.6f)
			{
				myAnimation["death1Head"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("death1Head", 0.2f);
				myAnimation["death1Head"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["death1Head"].length);
				
			}
			
		}
		if (PlayHeadDeathAnimation == 10)
		{
			Choice = UnityEngine.Random.value;
			if (Choice < 0.5f)
			{
				myAnimation["deathhead_fallforward"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("deathhead_fallforward", 0.2f);
				myAnimation["deathhead_fallforward"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
			}
			else if (Choice >= 0.5f)
			{
				myAnimation["death1Head"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("death1Head", 0.2f);
				myAnimation["death1Head"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["death1Head"].length);
			}
			
		}
		if (PlayHeadDeathAnimation == 11)
		{
			Choice = UnityEngine.Random.value;
			if (Choice < 0.3f)
			{
				myAnimation["deathhead_fallforward"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("deathhead_fallforward", 0.2f);
				myAnimation["deathhead_fallforward"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
				
			}
			else if (Choice >= 0.3f && Choice < 0.6f)
			{
				myAnimation["death1Head"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("death1Head", 0.2f);
				myAnimation["death1Head"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["death1Head"].length);
			}
			else if (Choice >= 0.6f)
			{
				myAnimation["death_fallbackLONGnoHead"].wrapMode = WrapMode.ClampForever;
				myAnimation.CrossFade("death_fallbackLONGnoHead", 0.2f);
				myAnimation["death_fallbackLONGnoHead"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["death_fallbackLONGnoHead"].length);
			}
			
		}
		if (PlayHeadDeathAnimation == 12)
		{
			PompaSprite.renderer.enabled = true;
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
			
		}
		if (PlayHeadDeathAnimation == 13)
		{
			myAnimation["death_fallbacksmall"].speed = 0.2f;
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length * 3);
			
		}
		if (PlayHeadDeathAnimation == 14)
		{
			myAnimation["new_death_Fire"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_Fire", 0.2f);
			myAnimation["new_death_Fire"].weight = 1;
			// Same fire effect as in the body version, but spawned 3 units up and with no colour
			// change.
			Vector3 ExplosionPosition = PelvisTransform.position   + new Vector3(0,3,0);
			ccFire.StartCoroutine(ccFire.SpawnPrefabParent(PuppetShadow,ExplosionPosition, Quaternion.identity));
			yield return new WaitForSeconds(myAnimation["new_death_Fire"].length);
			
		}
		if (PlayHeadDeathAnimation == 15)
		{
			myAnimation["new_death_BoxingMiddle"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_BoxingMiddle", 0.2f);
			myAnimation["new_death_BoxingMiddle"].weight = 1;
			yield return new WaitForSeconds(myAnimation["new_death_BoxingMiddle"].length);
			
		}
		if (PlayHeadDeathAnimation == 16)
		{
			skinnedMesh.updateWhenOffscreen = true;
			FromBoxing = true;
			myAnimation["new_death_BoxingUperCut"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_BoxingUperCut", 0.2f);
			myAnimation["new_death_BoxingUperCut"].weight = 1;
			yield return new WaitForSeconds(myAnimation["new_death_BoxingUperCut"].length);
			skinnedMesh.updateWhenOffscreen = false;
		}
		if (PlayHeadDeathAnimation == 17)
		{
			myAnimation["new_death_Electric"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_Electric", 0.2f);
			myAnimation["new_death_Electric"].weight = 1;
			yield return new WaitForSeconds(myAnimation["new_death_Electric"].length);
			
		}
		if (PlayHeadDeathAnimation == 18)
		{
			myAnimation["new_death_LeafBlower"].wrapMode = WrapMode.ClampForever;
			myAnimation.CrossFade("new_death_LeafBlower", 0.2f);
			myAnimation["new_death_LeafBlower"].weight = 1;
			yield return new WaitForSeconds(myAnimation["new_death_LeafBlower"].length);
		}
		
	}
	
	/// <summary>
	/// Fall-and-get-up that counts as a death without removing the zombie. It moves the collider
	/// centre 500 units away and sets DieAnimation, then lets EnemyAI run ZombieFake for the length
	/// of Zombie_fallGetup.
	/// </summary>
	public virtual  IEnumerator Detonatefake()
	{
		boxCollider.center = new Vector3(0, -500 ,-500);
		DieAnimation = true;
		// DieFallFakeSound stops the fall sound from replaying until ReturnDieSoundFake clears it
		// 3 s after the get-up.
		if (!DieFallFakeSound)
		{
			DieFallFakeSound = true;
			myAudio.clip = DieFallFake;
			myAudio.loop = false;
			myAudio.Play();
		}
		EnemyAI.StartCoroutine(EnemyAI.ZombieFake());
		yield return new WaitForSeconds(myAnimation["Zombie_fallGetup"].length);
		// Only y and z of oldCenter are restored, x is set to 0; oldCenter is the collider centre
		// captured in Awake.
		boxCollider.center = new Vector3(0, oldCenter.y ,oldCenter.z);
		FromMelee = false;
		// Revives at half of each maximum, for example 100 of 200 body points and 12.5 of 25 head
		// points.
		hitPoints = MaxHitpoints / 2;
		HeadhitPoints = MaxHeadHitpoints / 2;	
		DieAnimation = false;
		// Uses up one fake death, so the next time both pools empty and ZombieCount is zero,
		// DelayedDetonate calls Detonate.
		ZombieCount -= 1;
		StartCoroutine(ReturnDieSoundFake());
	}
	
	public virtual  IEnumerator ReturnDieSoundFake()
	{
		yield return new WaitForSeconds(3.0f);
		DieFallFakeSound = false;
	}
	
	public bool DieFallFakeSound;
	
	
	/// <summary>
	/// Real death. It moves the collider away, tells components on this object and its children
	/// that the enemy died, updates counters, plays the chosen death clip, then explodes, scores
	/// and drops pickups before unspawning.
	/// </summary>
	public virtual  IEnumerator Detonate()
	{
		boxCollider.center = new Vector3(0, -500 ,-500);
		BroadcastMessage("EnemyAiDie", SendMessageOptions.DontRequireReceiver);
		manager.kills += 1;
		manager.AmmoCount -= 1;
		// Only the kill that exactly reaches KillsNeeded slows time to 0.4. LastKill remembers
		// this so time is restored further down.
		if ( manager.kills == manager.KillsNeeded )
		{
			Time.timeScale = 0.4f;
			LastKill = true;
		}
		// The body branch wins whenever hitPoints is at or below zero, even if the head pool is
		// empty too.
		if ( hitPoints  <= 0 && !DieAnimation || (hitPoints  <= 0 && HeadhitPoints <= 0 && !DieAnimation))
		{
			DieAnimation = true;
			myAudio.clip = DieFall;
			myAudio.loop = false;
			myAudio.Play();
			if (Enemy05) PlayDeathAnimation = 13;
			// Starting the coroutine by name and yielding on it makes this method wait until the
			// whole death clip has finished.
			yield return StartCoroutine("DeathmyAnimation");
		}
		else if (HeadhitPoints <= 0 && !DieAnimation)
		{
			DieAnimation = true;
			if (Enemy05) PlayHeadDeathAnimation = 13;
			yield return StartCoroutine("HeadDeathmyAnimation");
		}
		yield return  new WaitForSeconds(0.2f);
		
		Vector3 ExplosionPosition = PelvisTransform.position   + new Vector3(0,3,0);
		// Coroutines are started on the controllers and on the manager, so they keep running after
		// this object is unspawned.
		ccExplode.StartCoroutine(ccExplode.SpawnPrefab(ExplosionPosition, Quaternion.identity));
		PuppetM.renderer.enabled = false;
		PuppetShadow.renderer.enabled = false;
		PompaSprite.renderer.enabled = false;
		PompaSpriteBody.renderer.enabled = false;
		myAudio.clip = ExplosionSound;
		myAudio.loop = false;
		myAudio.Play();
		
		manager.EnemysOnScreen -= 1;
		yield return new WaitForSeconds(0.5f);
		if (LastKill)
		{
			// WaitForSeconds uses scaled time. At a timeScale of 0.4, the two 0.5 s waits take 2.5
			// real seconds before normal speed returns.
			yield return new WaitForSeconds(0.5f);
			Time.timeScale = 1;
			LastKill = false;
		}
		manager.OverallKills += 1;
		// Body scoring takes precedence. Head kills and ScoreHead are counted only when the body
		// pool is still above zero.
		if (hitPoints  <= 0) manager.ScoreBody();
		else if (HeadhitPoints <= 0)
		{
			manager.HeadKills += 1;
			manager.OverallHeadKills += 1;
			manager.ScoreHead();
		}
		manager.StartCoroutine(manager.LevelCompleted());
		
		if (!SurvivalMode)
		{
			Vector3 MoneydropPosition = PelvisTransform.position   + new Vector3(0.1f,1,0.3f);
			MoneyController.StartCoroutine(MoneyController.SpawnPrefab(MoneydropPosition, Quaternion.identity));
		}
		Vector3 AmmodropPosition = PelvisTransform.position  + new Vector3(-0.3f,0.5f,0);
		
		if (!SurvivalMode)
		{
			// Outside survival mode, ammo can drop only after more than half the needed kills,
			// while the level allowance lasts, with a 50% chance. For example, with KillsNeeded at
			// 20 it can drop only from the 11th kill onward.
			if ( manager.kills > manager.KillsNeeded / 2 && manager.AmmoDropInLevel > 0 &&  UnityEngine.Random.value < 0.5f )
			{
				// AmmoDrop
				AmmoController.StartCoroutine(AmmoController.SpawnPrefab(AmmodropPosition, Quaternion.identity));
				manager.AmmoDropInLevel -= 1;
				manager.AmmoDroped = true;
			}
		}
		else if (SurvivalMode && manager.AmmoCount <= 3)
		{
			AmmoController.StartCoroutine(AmmoController.SpawnPrefab(AmmodropPosition, Quaternion.identity));
			manager.AmmoDroped = true;
		}
		Vector3 dropPosition = PelvisTransform.position   + new Vector3(0.3f,0.5f,0);
		// Health drops with a 10% chance if the player is not at full health, or a 40% chance
		// below 30 points. For example, at 20 of 100 both rolls apply, giving 1 - 0.9 * 0.6 = 46%.
		if ((UnityEngine.Random.value < 0.1f && target.PhitPoints != target.maximumHitPoints) || (target.PhitPoints < 30 && UnityEngine.Random.value < 0.4f)) DropController.StartCoroutine(DropController.SpawnPrefab(dropPosition, Quaternion.identity));
		yield return new WaitForSeconds(0.2f);
		// Cleared before unspawning so that a reused object does not start with its damage
		// reactions blocked.
		DieAnimation = false;
		UnSpawn();
	}
		
	public virtual  void UnSpawn()
	{
		// Hands this gameObject to UnspawnController. OnEnable then resets the object if it is
		// enabled again.
		UnspawnController.UnspawnPrefab(gameObject);
	}
	
	public virtual  void OnEnable()
	{
		// ResetEnemy runs up to its first yield before StartCoroutine returns, so all fields are
		// reset before OnEnable finishes.
		StartCoroutine(ResetEnemy());
		PuppetM.renderer.enabled = true;
		// Turns back on the renderers that Detonate hid.
		PuppetShadow.renderer.enabled = true;
	}
	
	/// <summary>
	/// Restores the state a death changed: collider centre, flags, fixed 200/25 health, default
	/// clip indices, grey emission and a new ZombieCount.
	/// </summary>
	public virtual  IEnumerator ResetEnemy()
	{
		// Broadcast reaches components on this object and its children, and is ignored if none
		// handles EnemyAiReset.
		BroadcastMessage("EnemyAiReset", SendMessageOptions.DontRequireReceiver);
		boxCollider.center = new Vector3(0, oldCenter.y ,oldCenter.z);
		DieFallFakeSound = false;
		FromMelee = false;
		FromMeleeWait = false;
		hitPoints = 200;
		MaxHitpoints = 200;
		HeadhitPoints = 25;
		MaxHeadHitpoints = 25;	
		hitPoints = MaxHitpoints;
		HeadhitPoints = MaxHeadHitpoints;	
		DieAnimation = false;
		HeadExplosionSprite.renderer.enabled = false;
		PompaSprite.renderer.enabled = false;
		PompaSpriteBody.renderer.enabled = false;
		PlayDeathAnimation = 1;
		PlayHeadDeathAnimation = 2;	
		// The integer overload of Random.Range excludes its upper bound, so this gives 0, 1 or 2
		// fake deaths.
		ZombieCount = UnityEngine.Random.Range(0,3);
		PuppetM.renderer.material.SetColor("_Emission", new Color(0.4f, 0.4f, 0.4f, 1)); 
		// Only after an uppercut death does the reset wait 1 s and run ResetSkin.
		if (FromBoxing)
		{
			yield return new WaitForSeconds(1.0f);
			StartCoroutine(ResetSkin());
		}
	}
	
	/// <summary>
	/// Turns on off-screen skinned mesh updating for 0.1 s, then turns it off and clears
	/// FromBoxing.
	/// </summary>
	public virtual  IEnumerator ResetSkin()
	{
		skinnedMesh.updateWhenOffscreen = true;
		yield return new WaitForSeconds(0.1f);
		skinnedMesh.updateWhenOffscreen = false;
		FromBoxing = false;
		
	}
}
