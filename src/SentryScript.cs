/*
 * Runs a temporary turret. Start looks up four CentralController effect spawners by tag, loads
 * audio clips, schedules FireOn every 0.1 seconds after a 2 second delay, and starts Activate.
 * Activate plays the start-up sound and the turning and firing animations, then after SentryTime
 * seconds plays Open backwards, cancels FireOn and destroys Parent three seconds later. Each
 * FireOneShot plays the shot sound and flash, then casts four rays along the gun's forward axis,
 * one per layer, sending damage messages and spawning effects for whatever each ray hits.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SentryScript : MonoBehaviour
{
	/// <summary>
	/// Seconds of firing animation, counted after the 2.2 seconds of start-up waits in Activate,
	/// before shutdown.
	/// </summary>
	public float SentryTime = 15;
	public float range = 100f;
	/// <summary>
	/// Used only by Fire; Start's InvokeRepeating passes its own 0.1 literal, so changing this
	/// field doesn't change that rate.
	/// </summary>
	public float fireRate = 0.1f;
	private float timeSinceLastPlay;
	/// <summary>
	/// Passed unchanged with every ApplyDamage, ApplyHeadDamage and Destroy message a shot sends.
	/// </summary>
	public float damage = 7755;
	public Transform Gunposition;
	float nextFireTime = 0;
	int m_LastFrameShot = -1;
	public int DeathAnimation = 3;
	public int HeadDeathAnimation = 3;
	/// <summary>
	/// Start overwrites these four from objects tagged CCBullet, CCEBody, CCDGreen and CCDBrown; if
	/// a tag has no object, FindWithTag returns null and the GetComponent call throws.
	/// </summary>
	public CentralController BulletController;
	public CentralController BodyController;
	public CentralController GreenController;
	public CentralController BrownController;
	private Transform myTransform;
	private Animation myAnimation;
	private AudioSource myAudio;
	private AudioClip ShotSound;
	private AudioClip StartSound;
	private AudioClip CloseSound;
	public GameObject Parent;
	GameManager manager;
	public GameObject muzzleFlash;
	
	public void Awake ()
	{
		// Fire and Turn loop for as long as Activate leaves them playing; Open plays once, which
		// lets Activate run it backwards as the closing motion.
		animation["Fire"].wrapMode = WrapMode.Loop;
		animation["Open"].wrapMode = WrapMode.Once;
		animation["Turn"].wrapMode = WrapMode.Loop;
		myTransform = transform;
		myAnimation = animation;
		myAudio = audio;
	}
	
	// Use this for initialization
	public void Start ()
	{
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		GameObject sController01 = GameObject.FindWithTag("CCBullet");
		BulletController = (CentralController) sController01.GetComponent(typeof(CentralController));
		GameObject sController02 = GameObject.FindWithTag("CCEBody");
		BodyController = (CentralController) sController02.GetComponent(typeof(CentralController));
		GameObject sController03 = GameObject.FindWithTag("CCDGreen");
		GreenController = (CentralController) sController03.GetComponent(typeof(CentralController));
		GameObject sController04 = GameObject.FindWithTag("CCDBrown");
		BrownController = (CentralController) sController04.GetComponent(typeof(CentralController));
		// The clip fields stay null unless this object is active here.
		if (this.gameObject.active)
		{
			ShotSound = (AudioClip) Resources.Load("sound/05ShotSound", typeof(AudioClip));
			StartSound = (AudioClip) Resources.Load("sound/05StartSound", typeof(AudioClip));
			CloseSound = (AudioClip) Resources.Load("sound/05ReloadSound", typeof(AudioClip));	
		}
		// Each FireOn call starts a separate FireOneShot coroutine, so shots overlap in time
		// rather than queueing.
		InvokeRepeating("FireOn", 2, 0.1f);
		StartCoroutine(Activate());
	}
	
	public void FireOn()
	{
		StartCoroutine(FireOneShot());
	}
	
	public IEnumerator Activate()
	{
		myAnimation.Stop();
		yield return new WaitForSeconds(0.2f);
		myAudio.clip = StartSound;
		myAudio.loop = false;
		myAudio.Play();
		yield return new WaitForSeconds(2);
		myAnimation.CrossFade("Turn", 0.3f);
		myAnimation.Blend("Fire", 1, 0.3f);
		// After SentryTime seconds of firing, the start clip plays again as the shutdown sound.
		yield return new WaitForSeconds (SentryTime);
		myAudio.clip = StartSound;
		myAudio.loop = false;
		myAudio.Play();
		myAnimation.Stop("Fire");
		// A negative speed with time set to the clip's length plays Open in reverse at 0.3 speed:
		// a 2 second Open takes about 6.7 seconds backwards.
		myAnimation["Open"].speed = -0.3f;
		myAnimation["Open"].time = myAnimation["Open"].length;
		myAnimation.CrossFade("Open", 0.3f);
		CancelInvoke("FireOn");
		// Destroying Parent also removes this object if it is Parent or one of its children.
		Destroy(Parent, 3);
	}
	
	
	public void Fire()
	{
		// Keeps a steady rate whatever the frame rate: after a pause longer than one interval it
		// restarts one frame back, then fires once per fireRate step until caught up. At Time.time
		// 10 with deltaTime 0.02, nextFireTime becomes 9.98, one shot fires and it moves to 10.08,
		// so the next shot waits for the first frame past 10.08.
		if (Time.time - fireRate > nextFireTime)
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		
		while(nextFireTime < Time.time)
		{
			StartCoroutine(FireOneShot());
			nextFireTime += fireRate;
		}
	}
	
	public IEnumerator MuzzleFlash()
	{
		// A random roll around the forward axis makes each 0.1 second flash look different.
		muzzleFlash.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
		muzzleFlash.renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		muzzleFlash.renderer.enabled = false;
	}
	
	public IEnumerator FireOneShot()
	{
		myAudio.clip = ShotSound;
		myAudio.loop = false;
		myAudio.Play();
		
		//Updates the muzzle flash anmiation
		StartCoroutine(MuzzleFlash());
		
		
		
		
		
		Quaternion rotation = new Quaternion();
		Vector3 relativePoint = new Vector3();
		Vector3 direction = Gunposition.transform.TransformDirection(Vector3.forward);
		RaycastHit hit = new RaycastHit();
		// Each mask selects one layer, 11 to 14, and each raycast below tests only its own layer,
		// so one shot can hit geometry, an enemy and destructibles together.
		int EnemylayerMask = 1 <<11;
		int geometrylayerMask = 1 <<12; 
		int DestructiblelayerMask = 1 <<13;
		int DestructiblelayerMaskBrown = 1 <<14;
		// Hits are resolved 0.1 seconds after the sound and flash, using the direction taken
		// before the wait but the gun position read after it.
		yield return new WaitForSeconds(0.1f);
		
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, geometrylayerMask))
		{
			// The impact effect's forward axis is turned onto the surface normal.
			rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
			BulletController.StartCoroutine(BulletController.SpawnPrefab(hit.point, rotation));
			Debug.DrawLine(Gunposition.position, hit.point);
		}
		
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, EnemylayerMask))
		{ 
			// The split uses absolute world height: a hit at y 1.7 or below counts as a body hit,
			// anything higher as a head hit.
			if (hit.point.y <= 1.7f)
			{
				// The body effect is shifted randomly by up to 0.2 along world x.
				Vector3 HitPositionBody = hit.point + new Vector3(Random.Range(-0.2f , 0.2f), 0, 0);
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("HitFromWeapon", DeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("GetSmallHit", SendMessageOptions.DontRequireReceiver);
				rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
				BodyController.StartCoroutine(BodyController.SpawnPrefab(HitPositionBody, rotation));
			}
			else if (hit.point.y > 1.7f)
			{
				hit.collider.SendMessageUpwards("HitHeadFromWeapon", HeadDeathAnimation, SendMessageOptions.DontRequireReceiver);
				hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
				BodyController.StartCoroutine(BodyController.SpawnPrefab(hit.point, rotation));
			}
		}
		
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMask))
		{
            Transform hitTransform = hit.collider.transform;
            // Hit point in the hit collider's local space; its x picks the left, middle or right
            // piece with edges at -0.5 and 0.5, so local x 0.7 sends DestroyRight and x 0.2 sends
            // DestroyMid.
            relativePoint = hitTransform.InverseTransformPoint(hit.point);
            Quaternion rotation01 = Quaternion.FromToRotation(Vector3.forward, hit.normal);
            Vector3 HitPosition = hit.point + new Vector3(Random.Range(-0.5f, 0.5f), 0, 0);
            if (relativePoint.x <= -0.5f)
            {
                hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
                GreenController.StartCoroutine(GreenController.SpawnPrefab(HitPosition, rotation01));
            }
            if (relativePoint.x > -0.5f && relativePoint.x < 0.5f)
            {
                hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
                GreenController.StartCoroutine(GreenController.SpawnPrefab(HitPosition, rotation01));
            }
            if (relativePoint.x >= 0.5f)
            {
                hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
                GreenController.StartCoroutine(GreenController.SpawnPrefab(HitPosition, rotation01));
            }				
		}
		
		if (Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMaskBrown))
		{
            Transform hitTransform = hit.collider.transform;
            Vector3 relativePoint01 = hitTransform.InverseTransformPoint(hit.point);
            Quaternion rotation01 = Quaternion.FromToRotation(Vector3.forward, hit.normal);
            // Brown effects spawn one unit above the hit point, with up to 0.5 random shift along
            // x.
            Vector3 HitPosition = hit.point + new Vector3(Random.Range(-0.5f, 0.5f), 1, 0);
            // Side pieces react only when local y is above 1.2, while the middle reacts at any
            // height: local (-0.8, 1.0) sends nothing, and (-0.8, 1.5) sends DestroyLeft.
            if (relativePoint01.x <= -0.5f && relativePoint01.y > 1.2f)
            {
                hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
                BrownController.StartCoroutine(BrownController.SpawnPrefab(HitPosition, rotation01));
            }
            if (relativePoint01.x > -0.5f && relativePoint01.x < 0.5f)
            {
                hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
                BrownController.StartCoroutine(BrownController.SpawnPrefab(HitPosition, rotation01));
            }
            if (relativePoint01.x >= 0.5f && relativePoint01.y > 1.2f)
            {
                hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
                BrownController.StartCoroutine(BrownController.SpawnPrefab(HitPosition, rotation01));
            }				
		}
		
		
		
		
	}
}
