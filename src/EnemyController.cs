/*
 * Runs one pooled enemy's damage, death sequence and recycling. Body and head have separate
 * hit-point pools. When either pool reaches zero, a delayed DelayedDetonate broadcasts "Detonate",
 * which reaches the Detonate coroutine here. Detonate updates GameManager counters and runs either
 * the body or the head death coroutine, chosen by which pool is empty. It then plays the
 * explosion, scores the kill, spawns drops and hands the object back to Pool. Weapons set the
 * death-animation indices through HitFromWeapon and HitHeadFromWeapon, and OnEnable calls
 * ResetEnemy so each reuse starts at full health.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyController : MonoBehaviour {
	public float hitPoints = 100;
	public float MaxHitpoints = 100;
	public float HeadhitPoints = 25;
	public float MaxHeadHitpoints = 25;
	/// <summary>
	/// Seconds between lethal damage and the Detonate broadcast; both damage paths pass it to
	/// Invoke.
	/// </summary>
	public float detonationDelay;
	public PackedSprite Explosion;
	public PackedSprite HeadExplosionSprite;
	public GameObject PuppetM; 
	public GameObject PuppetShadow;
	public float Alpha;
	public int dropMin;
	public int dropMax;
	private GameManager manager;
	private EnemyBase EParent;
	public Player target;
	public PickUp MoneyAmount;
	public bool Enemy00 = false;
	public bool Enemy01 = false;
	public bool Enemy02 = false;
	public bool Enemy03 = false;
	public bool Enemy04 = false;
	public bool Enemy05 = false;
	public bool LastKill = false;
	public bool DieAnimation = false;
	private Transform myTransform; 
	private AudioSource myAudio;
	/// <summary>
	/// Read from PlayerPrefs "SFXOn"; sounds play whenever it is not -1, so a missing key (GetInt
	/// returns 0) still plays sound.
	/// </summary>
	public int SFX;
	public AudioClip[] HitSounds;
	public AudioClip DieFly;
	public AudioClip DiePincers;
	public AudioClip DieFall;
	public AudioClip HeadExplosionSound;
	public AudioClip ExplosionSound;
	/// <summary>
	/// Selects the branch run by DeathmyAnimation; ResetEnemy sets it back to 1.
	/// </summary>
	public int PlayDeathAnimation;
	/// <summary>
	/// Selects the branch run by HeadDeathmyAnimation; ResetEnemy sets it back to 2.
	/// </summary>
	public int PlayHeadDeathAnimation;
	/// <summary>
	/// Holds the latest Random.value roll so the multi-way death branches can test ranges against
	/// it.
	/// </summary>
	public float Choice;
	public GameObject PompaSprite;
	public GameObject PompaSpriteBody;
	private Animation myAnimation;
	public CentralController MoneySpawner;
	public CentralController AmmoSpawner;
	public CentralController PickUpSpawner;
	public CentralController Pool;
	public int LastKillNumber;
	/// <summary>
	/// Once set by HitFromMelee, both death coroutines wait an extra 0.2 s before animating.
	/// </summary>
	public bool FromMelee;
	/// <summary>
	/// Must be assigned in the inspector, because Awake reads its center.
	/// </summary>
	public BoxCollider boxCollider; 
	/// <summary>
	/// Collider center captured once in Awake, before Detonate can move it; ResetEnemy rebuilds the
	/// center from it.
	/// </summary>
	private Vector3 oldCenter;
	public bool Zombie = false;
	public bool ZombieDie = false;
	
	
	
	/// <summary>
	/// Caches component references; Unity calls this before OnEnable and Start.
	/// </summary>
	public void Awake () {
		// grab reference to GameManager
		manager = (GameManager) FindObjectOfType(typeof(GameManager));
		myAnimation = animation;
		myAudio = audio;
		myTransform = transform;
		oldCenter = boxCollider.center;
	}
	
	
	
	public void Start () {
		
		// Reads the sound preference and puts health and effect sprites into the same state that
		// ResetEnemy sets.
		manager = (GameManager) FindObjectOfType(typeof(GameManager));
		SFX = PlayerPrefs.GetInt("SFXOn");
		PuppetM.renderer.enabled = true;
		hitPoints = MaxHitpoints;
		HeadhitPoints = MaxHeadHitpoints;
		Explosion.renderer.enabled = false;
		HeadExplosionSprite.renderer.enabled = false;
		PompaSprite.renderer.enabled = false;
		PompaSpriteBody.renderer.enabled = false;
		
		PlayDeathAnimation = 1;
		PlayHeadDeathAnimation = 2;
	}

	/// <summary>
	/// Ignored once head HP is already at or below zero. The guard schedules only one detonation
	/// even if several lethal hits land within detonationDelay. Example: 25 HP minus 30 damage
	/// gives -5, which calls HeadDestroy once.
	/// </summary>
	public void ApplyHeadDamage (float damage) {
		if(HeadhitPoints > 0) {
			HeadhitPoints -= damage;
			if(HeadhitPoints <= 0 && !DieAnimation && !IsInvoking("DelayedDetonate")) {
				HeadDestroy();
			}
		}
    }
	
	
	/// <summary>
	/// Schedules detonation without its own guard; ApplyHeadDamage checks first.
	/// </summary>
	public void HeadDestroy() {
		Invoke("DelayedDetonate", detonationDelay);
	}
	/// <summary>
	/// Shows the body hit sprite only while the death sequence has not begun; Detonate and
	/// ResetEnemy hide it again.
	/// </summary>
	public void PompaHit(){
		if(!DieAnimation) {
			PompaSpriteBody.renderer.enabled = true;
		}
	}
	public void PompaHeadHit(){
		if(!DieAnimation) {
			PompaSprite.renderer.enabled = true;
		}
	}
	
	
    /// <summary>
    /// Subtracts damage and plays a hit reaction. The hit sound plays only when the reaction clip
    /// was not already playing, so rapid hits do not stack sounds. Rewind then restarts the clip on
    /// every hit.
    /// </summary>
    public void ApplyDamage (float damage) {
		if(hitPoints > 0) {
			hitPoints -= damage;
			if(!DieAnimation) {
				if(!myAnimation.IsPlaying("hit1UpperBody")) {
					myAnimation.CrossFadeQueued("hit1UpperBody", 0.3f, QueueMode.PlayNow);
					
					// Integer Random.Range excludes its max, so the index is 0 to Length-1; an
					// empty HitSounds array would throw here.
					AudioClip clip = HitSounds[Random.Range(0, HitSounds.Length)];
					if(SFX != -1) {AudioSource.PlayClipAtPoint(clip, myTransform.position, 1);}
				}
				
				myAnimation.Rewind("hit1UpperBody");
			}
			
			// Same guard as the head path: no new schedule while dying or while a detonation is
			// pending.
			if(hitPoints <= 0 && !DieAnimation && !IsInvoking("DelayedDetonate")) {
				Invoke("DelayedDetonate", detonationDelay);
			}
		}
    }
	
	
	/// <summary>
	/// BroadcastMessage reaches this object and its children; DontRequireReceiver avoids an error
	/// when none of them handles the message.
	/// </summary>
	public void DelayedDetonate () {
		BroadcastMessage("Detonate", SendMessageOptions.DontRequireReceiver);
	}
	
	public void HitFromMelee () {
		FromMelee = true;
	}
	
	
	
	
	/// <summary>
	/// Records which body death branch to play; the value persists until ResetEnemy.
	/// </summary>
	public void HitFromWeapon (int Index) {
		PlayDeathAnimation = Index;
	}
	
	public void HitHeadFromWeapon (int Index) {
		PlayHeadDeathAnimation = Index;
	}
	
	
	
    /// <summary>
    /// Each branch sets the clip to play once, cross-fades over 0.2 s, forces weight 1, then waits
    /// the clip length so Detonate resumes only after the fall.
    /// </summary>
    public IEnumerator DeathmyAnimation () {
		
		if(FromMelee) {yield return new WaitForSeconds(0.2f);}
		
		if(PlayDeathAnimation == 1) {
			myAnimation["death1"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death1", 0.2f);
			myAnimation["death1"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death1"].length);
		}
		
		if(PlayDeathAnimation == 2) {
			myAnimation["death1Head"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death1Head", 0.2f);
			myAnimation["death1Head"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death1Head"].length);
		}
		
		
		if(PlayDeathAnimation == 3) {
			myAnimation["death_fallbackLONG"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_fallbackLONG", 0.2f);
			myAnimation["death_fallbackLONG"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbackLONG"].length);
		}
		
		if(PlayDeathAnimation == 4) {
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
		}
		
		
		if(PlayDeathAnimation == 5) {
			// A random delay of 0 to 0.3 s staggers fly-up deaths so that several enemies do not
			// move in sync.
			yield return new WaitForSeconds(Random.Range(0, 0.3f));
			myAnimation["death_flyup"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_flyup", 0.2f);
			if(SFX != -1) {AudioSource.PlayClipAtPoint(DieFly, myTransform.position);}
			myAnimation["death_flyup"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_flyup"].length);
		} 
		
		if(PlayDeathAnimation == 6) {
			myAnimation["death_KatanaHeadoff"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_KatanaHeadoff", 0.2f);
			myAnimation["death_KatanaHeadoff"].weight = 1;
			
			yield return new WaitForSeconds(myAnimation["death_KatanaHeadoff"].length);
		} 
		
		
		if(PlayHeadDeathAnimation == 7) {
			myAnimation["death_pincers"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_pincers", 0.2f);
			myAnimation["death_pincers"].weight = 1;
			if(SFX != -1) {AudioSource.PlayClipAtPoint(DiePincers, myTransform.position);}
			
			// The head burst appears halfway through the clip, then the coroutine waits a fixed 1
			// s rather than the rest of the clip.
			yield return new WaitForSeconds(myAnimation["death_pincers"].length/2);
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(1);
		} 
		
		
		if(PlayDeathAnimation == 8) {
			myAnimation["deathhead_fallforward"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("deathhead_fallforward", 0.2f);
			myAnimation["deathhead_fallforward"].weight = 1;
			yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
		}
		
		
		if(PlayDeathAnimation == 9) {
			// Even chance between the small fall and death1.
			if(Random.value < 0.5f) {
				myAnimation["death_fallbacksmall"].wrapMode = WrapMode.Once;
				
				myAnimation["death_fallbacksmall"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("death_fallbacksmall", 0.2f);
				myAnimation["death_fallbacksmall"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death1"].length);
			} else {
				myAnimation["death1"].wrapMode = WrapMode.Once;
				
				myAnimation["death1"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("death1", 0.2f);
				myAnimation["death1"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death1"].length);
			}
		}
		
		if(PlayDeathAnimation == 10) {
			// A roll below 0.5 plays the long fall; any other roll plays the small fall.
			Choice = Random.value;
			if(Choice < 0.5f) {
				myAnimation["death_fallbackLONG"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("death_fallbackLONG", 0.2f);
				myAnimation["death_fallbackLONG"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death_fallbackLONG"].length);
			} else if(Choice >= 0.5f) {
				myAnimation["death_fallbacksmall"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("death_fallbacksmall", 0.2f);
				myAnimation["death_fallbacksmall"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
			}
		}
		
		if(PlayDeathAnimation == 11) {
			myAnimation["death_fallbackLONGnoHead"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_fallbackLONGnoHead", 0.2f);
			myAnimation["death_fallbackLONGnoHead"].weight = 1;
			
			yield return new WaitForSeconds(myAnimation["death_fallbackLONGnoHead"].length);
		} 
		
		if(PlayDeathAnimation == 12) {
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.Once;
			// The body sprite shows for 0.2 s before the fall begins.
			PompaSpriteBody.renderer.enabled = true;
			yield return new WaitForSeconds(0.2f);
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
			
		}
		
		if(PlayDeathAnimation == 13) {
			// At speed 0.2 a 1 s clip takes 5 s to play, while the wait of length*3 resumes
			// Detonate after 3 s.
			myAnimation["death_fallbacksmall"].speed = 0.2f;
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length*3);
		}
    }
	
	/// <summary>
	/// Plays the head-explosion sound first for every branch, then runs the branch for
	/// PlayHeadDeathAnimation. Many branches also show HeadExplosionSprite and play its animation
	/// 0.
	/// </summary>
	public IEnumerator HeadDeathmyAnimation () {
		
		
		if(FromMelee) {yield return new WaitForSeconds(0.2f);}
		if(SFX != -1) {AudioSource.PlayClipAtPoint(HeadExplosionSound, myTransform.position, 0.9f);}
		
		if(PlayHeadDeathAnimation == 1) {
			myAnimation["death1"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death1", 0.2f);
			myAnimation["death1"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death1"].length);
		}
		
		if(PlayHeadDeathAnimation == 2) {
			myAnimation["death1Head"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death1Head", 0.2f);
			myAnimation["death1Head"].weight = 1;
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			
			yield return new WaitForSeconds(myAnimation["death1Head"].length);
		}
		
		
		if(PlayHeadDeathAnimation == 3) {
			myAnimation["death_fallbackLONGnoHead"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_fallbackLONGnoHead", 0.2f);
			myAnimation["death_fallbackLONGnoHead"].weight = 1;
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			
			yield return new WaitForSeconds(myAnimation["death_fallbackLONGnoHead"].length);
		}
		
		if(PlayHeadDeathAnimation == 4) {
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
		}
		
		
		if(PlayHeadDeathAnimation == 5) {
			yield return new WaitForSeconds(Random.Range(0, 0.3f));
			myAnimation["death_flyup"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_flyup", 0.2f);
			myAnimation["death_flyup"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_flyup"].length);
		} 
		
		if(PlayHeadDeathAnimation == 6) {
			myAnimation["death_KatanaHeadoff"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_KatanaHeadoff", 0.2f);
			myAnimation["death_KatanaHeadoff"].weight = 1;
			
			// The head burst starts 0.2 s into the katana clip and is played again when the clip
			// ends.
			yield return new WaitForSeconds(0.2f);
			
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(myAnimation["death_KatanaHeadoff"].length);
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
		} 

		if(PlayHeadDeathAnimation == 7) {
			myAnimation["death_pincers"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_pincers", 0.2f);
			myAnimation["death_pincers"].weight = 1;
			if(SFX != -1) {AudioSource.PlayClipAtPoint(DiePincers, myTransform.position);}
			
			yield return new WaitForSeconds(myAnimation["death_pincers"].length/2);
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(1);
		} 
		
		
		
		if(PlayHeadDeathAnimation == 8) {
			myAnimation["deathhead_fallforward"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("deathhead_fallforward", 0.2f);
			myAnimation["deathhead_fallforward"].weight = 1;
			HeadExplosionSprite.renderer.enabled = true;
			HeadExplosionSprite.PlayAnim(0);
			yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
		}
		
		if(PlayHeadDeathAnimation == 9) {
			// Three-way roll. Below 0.3 plays the forward fall with the burst after it, 0.3 to 0.6
			// plays the katana clip with no burst, and 0.6 or more plays death1Head. Example: 0.45
			// plays the katana clip.
			Choice = Random.value;
			if(Choice < 0.3f) {
				myAnimation["deathhead_fallforward"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("deathhead_fallforward", 0.2f);
				myAnimation["deathhead_fallforward"].weight = 1;
				yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
			} else if(Choice >= 0.3f && Choice < 0.6f) {
				myAnimation["death_KatanaHeadoff"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("death_KatanaHeadoff", 0.2f);
				myAnimation["death_KatanaHeadoff"].weight = 1;
				yield return new WaitForSeconds(myAnimation["death_KatanaHeadoff"].length);
			} else if(Choice >= 0.6f) {
				myAnimation["death1Head"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("death1Head", 0.2f);
				myAnimation["death1Head"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["death1Head"].length);
			}
		}
		
		
		if(PlayHeadDeathAnimation == 10) {
			// Even split between the forward fall and death1Head, each with the burst at the
			// start.
			Choice = Random.value;
			if(Choice < 0.5f) {
				myAnimation["deathhead_fallforward"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("deathhead_fallforward", 0.2f);
				myAnimation["deathhead_fallforward"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
			} else if(Choice >= 0.5f) {
				myAnimation["death1Head"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("death1Head", 0.2f);
				myAnimation["death1Head"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["death1Head"].length);
			}
		}
		
		if(PlayHeadDeathAnimation == 11) {
			// Splits at 0.3 and 0.6 among the forward fall, death1Head and the long headless fall;
			// each option shows the burst.
			Choice = Random.value;
			if(Choice < 0.3f) {
				myAnimation["deathhead_fallforward"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("deathhead_fallforward", 0.2f);
				myAnimation["deathhead_fallforward"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["deathhead_fallforward"].length);
			} else if(Choice >= 0.3f && Choice < 0.6f) {
				myAnimation["death1Head"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("death1Head", 0.2f);
				myAnimation["death1Head"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["death1Head"].length);
			} else if(Choice >= 0.6f) {
				myAnimation["death_fallbackLONGnoHead"].wrapMode = WrapMode.Once;
				myAnimation.CrossFade("death_fallbackLONGnoHead", 0.2f);
				myAnimation["death_fallbackLONGnoHead"].weight = 1;
				HeadExplosionSprite.renderer.enabled = true;
				HeadExplosionSprite.PlayAnim(0);
				yield return new WaitForSeconds(myAnimation["death_fallbackLONGnoHead"].length);
			}
		}
		
		if(PlayHeadDeathAnimation == 12) {
			// Shows the head hit sprite along with the small fall.
			PompaSprite.renderer.enabled = true;
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length);
		}
		
		if(PlayHeadDeathAnimation == 13) {
			// Same slowed fall as the body path: speed 0.2 with a wait of three clip lengths.
			myAnimation["death_fallbacksmall"].speed = 0.2f;
			myAnimation["death_fallbacksmall"].wrapMode = WrapMode.Once;
			myAnimation.CrossFade("death_fallbacksmall", 0.2f);
			myAnimation["death_fallbacksmall"].weight = 1;
			yield return new WaitForSeconds(myAnimation["death_fallbacksmall"].length*3);
		}
    }
	
	
	/// <summary>
	/// Moves the collider volume far from the enemy for the whole sequence; ResetEnemy puts it back
	/// using oldCenter.
	/// </summary>
	public IEnumerator Detonate () {
		boxCollider.center = new Vector3(0, -500, -500);
		BroadcastMessage("EnemyAiDie", SendMessageOptions.DontRequireReceiver);
		manager.kills++;
		manager.AmmoCount--;
		// Only the kill that exactly reaches KillsNeeded slows time to 0.4; the code below
		// restores normal speed after the explosion.
		if(manager.kills == manager.KillsNeeded) {
			Time.timeScale = 0.4f;
			LastKill = true;
		}
		
			// Body death takes priority: when body HP is at or below zero, the body coroutine runs
			// even if the head is also gone. Enemy05 forces the slowed fall.
			if(hitPoints <= 0 && !DieAnimation || hitPoints <= 0 && HeadhitPoints <= 0 && !DieAnimation) {
				DieAnimation = true;
				if(SFX != -1) {AudioSource.PlayClipAtPoint(DieFall, myTransform.position);}
				if(Enemy05) {PlayDeathAnimation = 13;}
				if(Zombie && !ZombieDie) {PlayDeathAnimation = 14; ZombieDie = true;}
				yield return StartCoroutine("DeathmyAnimation");
			} else if(HeadhitPoints <= 0 && !DieAnimation) {
				DieAnimation = true;
				if(Enemy05) {PlayHeadDeathAnimation = 13;}
				if(Zombie && !ZombieDie) {PlayDeathAnimation = 14; ZombieDie = true;}
				yield return StartCoroutine("HeadDeathmyAnimation");
			}
			yield return new WaitForSeconds(0.2f);
			
			// Swaps the puppet, its shadow and the hit sprites for the explosion sprite.
			Explosion.renderer.enabled = true;
			PuppetM.renderer.enabled = false;
			PuppetShadow.renderer.enabled = false;
			PompaSprite.renderer.enabled = false;
			PompaSpriteBody.renderer.enabled = false;
			Explosion.PlayAnim(0);
			if(SFX != -1) {AudioSource.PlayClipAtPoint(ExplosionSound, myTransform.position, 0.9f);}
			manager.EnemysOnScreen--;
			yield return new WaitForSeconds(0.5f);
			// WaitForSeconds uses scaled time, so at timeScale 0.4 each 0.5 s wait lasts 1.25 real
			// seconds before time returns to 1.
			if(LastKill) {
			yield return new WaitForSeconds(0.5f);
				Time.timeScale = 1;
				LastKill = false;
			}
			
			manager.OverallKills++;
			// A body kill scores as body. Otherwise the kill is a head kill, which also increments
			// both head-kill counters.
			if(hitPoints <= 0) {manager.ScoreBody();} else if(HeadhitPoints <= 0) {manager.HeadKills++; manager.OverallHeadKills++;  manager.ScoreHead();}
		// Started on the manager, so it keeps running after this object is returned to the pool.
		manager.StartCoroutine_Auto(manager.LevelCompleted());
			if(!manager.SurvivalMode) {
				// Money drops 1 unit above the enemy, but only outside survival mode.
				Vector3 MoneyDropPosition = myTransform.position + new Vector3(0, 1, 0);
				MoneySpawner.StartCoroutine_Auto(MoneySpawner.SpawnPrefab(MoneyDropPosition, Quaternion.identity));
			}
			
			
			Vector3 AmmoDropPosition = myTransform.position + new Vector3(-0.3f, 0.5f, 0);
			// Ammo drops past half the kill target, while the level allowance remains and a 50%
			// roll passes, or whenever AmmoCount is exactly 1 after the decrement above. Example:
			// with KillsNeeded 10, integer division gives 5, so drops can start from kill 6.
			if((manager.kills > manager.KillsNeeded/2 && manager.AmmoDropInLevel > 0 && Random.value < 0.5f) || manager.AmmoCount == 1) {
				AmmoSpawner.StartCoroutine_Auto(AmmoSpawner.SpawnPrefab(AmmoDropPosition, Quaternion.identity));
				manager.AmmoDropInLevel--;
			}
			if(manager.SurvivalMode) {
				// In survival mode, an AmmoCount of 1 or less spawns ammo here as well, in
				// addition to any drop spawned by the check above.
				if(manager.AmmoCount <= 1) {AmmoSpawner.StartCoroutine_Auto(AmmoSpawner.SpawnPrefab(AmmoDropPosition, Quaternion.identity));}
			}
			
			
			Vector3 DroppedItemPosition = myTransform.position + new Vector3(0.3f, 0.5f, 0);
			// Health pickup chance is 20% when the player is below maximum, plus a separate 50%
			// roll when the player is below 30.
			if((Random.value < 0.2f && target.PhitPoints != target.maximumHitPoints) || (target.PhitPoints < 30 && Random.value < 0.5f)) {
				PickUpSpawner.StartCoroutine_Auto(PickUpSpawner.SpawnPrefab(DroppedItemPosition, Quaternion.identity));
			}
			

			
			
			
			yield return new WaitForSeconds(0.2f);
			// DieAnimation is cleared just before pooling, so the next use starts able to take
			// hits.
			DieAnimation = false;
			UnSpawn();

	}
	
	
	/// <summary>
	/// Hands the object back to Pool; when it is reactivated, OnEnable runs again.
	/// </summary>
	public void UnSpawn () {
			Pool.UnspawnPrefab(gameObject);
    }
	
	
	
	/// <summary>
	/// Runs on each activation from the pool, including the first one, which comes before Start.
	/// </summary>
	public void OnEnable () {
		ResetEnemy();
		PuppetM.renderer.enabled = true;
		PuppetShadow.renderer.enabled = true;
	}
	
	public void ResetEnemy() {
		// Lets child AI components reset before health and visuals are restored below.
		BroadcastMessage("EnemyAiReset", SendMessageOptions.DontRequireReceiver);
		
		// x is forced to 0. oldCenter is captured in Awake, so y and z come from the original
		// collider center.
		boxCollider.center = new Vector3(0, oldCenter.y, oldCenter.z); 
		
		hitPoints = MaxHitpoints;
		HeadhitPoints = MaxHeadHitpoints;
		DieAnimation = false;
		Explosion.renderer.enabled = false;
		HeadExplosionSprite.renderer.enabled = false;
		PompaSprite.renderer.enabled = false;
		PompaSpriteBody.renderer.enabled = false;
		
		// These defaults match Start, so every reuse begins with the same death branches unless a
		// weapon sets them again.
		PlayDeathAnimation = 1;
		PlayHeadDeathAnimation = 2;
	}
}
