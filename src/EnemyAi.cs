/*
 * Drives a Unity enemy that moves from cover point to cover point toward lower z, then charges and
 * strikes the player. OnEnable starts Patrol after a short delay. Each frame, Patrol either steps
 * toward the current cover point, pauses there through StopCover, or yields to MoveTowardsPlayer,
 * which hands off to fight at close range. Shared flags steer the loop: Attack mutes the step and
 * song sounds, LaughEnemy freezes movement, and LastCoverZ and PlayerClose latch the switch to
 * chasing. EnemyAiDie stops coroutines and invokes, and EnemyAiReset clears the flags and
 * re-enables the component, which runs OnEnable again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyAi : MonoBehaviour
{
	public float speed;
	public float rotationSpeed;
	public float dontComeCloserRange;
	public float pickNextWaypointDistance;
	public float pickNextCoverPointDistance;
	public Transform target;
	public float damage;
	public float attackRange;
	float lastShot;
	public Transform EnemyPosition;
	/// <summary>
	/// Counts down only in Street mode, once per cover point left. With the default 4, the fourth
	/// cover stop brings it to 0 and Patrol then latches LastCoverZ.
	/// </summary>
	public int CoverTimes;
	/// <summary>
	/// Once true it stays true until EnemyAiReset, and it stops all further cover-point picking in
	/// Patrol.
	/// </summary>
	public bool LastCoverZ;
	public Transform LastCoverPoint;
	public Transform LastCoverPoint02;
	public bool LaughEnemy;
	public bool PlayerClose;
	public int MinSpeed;
	public int MaxSpeed;
	public bool EnemyDie;
	public GameObject EnemyBehind;
	public bool Attack;
	Transform myTransform;
	Animation myAnimation;
	AudioSource myAudio;
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so sounds play unless the stored value is
	/// -1.
	/// </summary>
	public int SFX;
	public AudioClip hitSound;
	public AudioClip LaughSound;
	public AudioClip SongSound;
	public AudioClip StepsSound;
	GameManager manager;
	public bool Street = false;

	public EnemyAi()
	{
		speed = 10f;
		rotationSpeed = 5f;
		dontComeCloserRange = 5f;
		pickNextWaypointDistance = 2f;
		pickNextCoverPointDistance = 5f;
		damage = 4f;
		attackRange = 10f;
		lastShot = -10f;
		CoverTimes = 4;
	}

	public virtual void EnemyAiReset()
	{
		EnemyDie = false;
		speed = MinSpeed;
		// Setting enabled to true fires OnEnable, which restarts the patrol.
		enabled = true;
		LastCoverZ = false;
		PlayerClose = false;
		LaughEnemy = false;
		// Cleared so that Patrol starts the step and song invokes again after EnemyAiDie cancelled
		// them; a hit or duck cut short by death leaves it set.
		Attack = false;
	}

	public virtual void EnemyAiDie()
	{
		EnemyDie = true;
		speed = 0;
		// StopAllCoroutines inside StopMove also ends Patrol and any fight or cover pause in
		// progress.
		StopMove();
		CancelInvoke();
		enabled = false;
	}

	public virtual void Awake()
	{
		if (target == null && GameObject.FindWithTag("Player"))
		{
			target = GameObject.FindWithTag("Player").transform;
		}
		myTransform = transform;
		myAnimation = animation;
		myAudio = audio;
		SFX = PlayerPrefs.GetInt("SFXOn");
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
	}

	public virtual void OnEnable()
	{
		myAnimation.Play("run1");
		StartCoroutine(BeforePatrol());
	}

	public virtual IEnumerator BeforePatrol()
	{
		yield return new WaitForSeconds(0.2f);
		StartCoroutine(Patrol());
	}

	public virtual void SongSoundPlay()
	{
		// Random.value below 0.3 passes, so each 12 s tick has about a 30% chance to play the
		// song.
		if (SFX != -1 && !Attack && !(UnityEngine.Random.value >= 0.3f))
		{
			AudioSource.PlayClipAtPoint(SongSound, myTransform.position, 0.4f);
		}
	}

	public virtual void StepsSoundsPlay()
	{
		if (SFX != -1 && !Attack)
		{
			AudioSource.PlayClipAtPoint(StepsSound, myTransform.position, 0.3f);
		}
	}

	public virtual IEnumerator Patrol()
	{
		myAnimation.CrossFade("run1", 0.3f);
		if (!Attack)
		{
			// Starts repeating footsteps every 0.5 s and songs every 12 s. These keep firing until
			// CancelInvoke in EnemyAiDie.
			InvokeRepeating("StepsSoundsPlay", 0, 0.5f);
		}
		if (!Attack)
		{
			InvokeRepeating("SongSoundPlay", 0, 12f);
		}
		AutoCoverPoint curCoverPoint = AutoCoverPoint.FindClosestCover(transform.position);
		if (EnemyDie)
		{
			yield break;
		}
		while (true)
		{
			Vector3 CoverPointPosition = curCoverPoint.transform.position;
			// Arriving within 5 units (the default) of the cover point pauses there before moving
			// to the next one.
			if (Vector3.Distance(CoverPointPosition, myTransform.position) < pickNextCoverPointDistance && !LastCoverZ)
			{
				yield return StartCoroutine("StopCover");
				curCoverPoint = PickNextCoverPoint(curCoverPoint);
			}
			if (Vector3.Distance(LastCoverPoint.transform.position, myTransform.position) < 3 || Vector3.Distance(LastCoverPoint02.transform.position, myTransform.position) < 3)
			{
				LastCoverZ = true;
			}
			// Outside Street mode, the switch to chasing is based on position: any z below 45 ends
			// cover hopping.
			if (!Street && myTransform.position.z < 45)
			{
				LastCoverZ = true;
			}
			if (Street && CoverTimes <= 0)
			{
				LastCoverZ = true;
			}
			// PlayerClose is never cleared here, so once the player comes within attackRange the
			// enemy keeps chasing.
			if (Vector3.Distance(myTransform.position, target.position) < attackRange)
			{
				PlayerClose = true;
			}
			// LaughEnemy blocks both branches, so the enemy stands still while it is set.
			if ((PlayerClose && !LaughEnemy) || (!PlayerClose && LastCoverZ && !LaughEnemy))
			{
				yield return StartCoroutine("MoveTowardsPlayer");
			}
			else if (!LastCoverZ && !PlayerClose && !LaughEnemy)
			{
				MoveTowards(CoverPointPosition);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Keeps the current point when no connected point lies at a lower z than the enemy. In that
	/// case the enemy stays on the same cover point.
	/// </summary>
	public virtual AutoCoverPoint PickNextCoverPoint(AutoCoverPoint currentCoverPoint)
	{
		AutoCoverPoint result = currentCoverPoint;
		float closestDistance = 100000f;
		foreach (AutoCoverPoint item in currentCoverPoint.connected)
		{
			float distance = Vector3.Distance(item.transform.position, myTransform.position);
			// Only points at a lower z than the enemy qualify, and the nearest of them wins.
			if (distance < closestDistance && item.transform.position.z < myTransform.position.z)
			{
				closestDistance = distance;
				result = item;
			}
		}
		if (Street)
		{
			CoverTimes--;
		}
		return result;
	}

	public virtual void MoveTowards(Vector3 position)
	{
		Vector3 direction = position + new Vector3(UnityEngine.Random.Range(0, 1), 0, 0) - myTransform.position;
		direction.y = 0;
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
	}

	/// <summary>
	/// Advances one frame's step per call; Patrol calls it again each loop pass while chasing.
	/// </summary>
	public virtual IEnumerator MoveTowardsPlayer()
	{
		Attack = false;
		speed = MaxSpeed;
		myAnimation.CrossFade("run1", 0.3f);
		// Int Random.Range excludes the upper bound, so the sideways offset is between -8 and 7
		// units. It is rolled again on every call.
		Vector3 targetPoint = target.position + new Vector3(UnityEngine.Random.Range(-8, 8), 0, 0);
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 10);
		myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
		float distance = Vector3.Distance(myTransform.position, target.position);
		// With the default range of 5, any distance under 5 starts an attack. Patrol waits through
		// the whole fight, about 1.5 s.
		if (distance < dontComeCloserRange)
		{
			yield return StartCoroutine("fight");
		}
	}

	public virtual IEnumerator fight()
	{
		float distance = Vector3.Distance(myTransform.position, target.position);
		Attack = true;
		Vector3 Enemyforward = myTransform.TransformDirection(Vector3.forward);
		Vector3 Playerforward = target.transform.TransformDirection(new Vector3(0, 0, -1));
		float angel = Vector3.Angle(Enemyforward, Playerforward);
		// Angle between the enemy's forward and the player's backward direction: 0 when they face
		// each other, 180 when the enemy faces the same way as the player. The warning shows only
		// for angles strictly between 90 and 180 and distances under dontComeCloserRange + 1.
		if (!(angel >= 180) && !(angel <= 90) && !(distance >= dontComeCloserRange + 1))
		{
			StartCoroutine(EnemyBehindWarning());
		}
		myAnimation.CrossFade("attack1", 0.3f);
		yield return new WaitForSeconds(0.5f);
		// Measured again after the 0.5 s wind-up, so a player who steps away during the swing is
		// not hit.
		distance = Vector3.Distance(myTransform.position, target.position);
		if (distance < dontComeCloserRange)
		{
			target.SendMessageUpwards("ApplyDamageToPlayer", damage, SendMessageOptions.DontRequireReceiver);
			if (SFX != -1)
			{
				AudioSource.PlayClipAtPoint(hitSound, myTransform.position, 0.5f);
			}
		}
		// Pushes the enemy back along its own -z by 50 units per second for one frame after the
		// swing.
		myTransform.Translate(new Vector3(0, 0, -1) * 50 * Time.deltaTime);
		yield return new WaitForSeconds(1);
	}

	public virtual IEnumerator EnemyBehindWarning()
	{
		EnemyBehind.renderer.enabled = true;
		yield return new WaitForSeconds(1);
		EnemyBehind.renderer.enabled = false;
	}

	/// <summary>
	/// Stops every coroutine on this component, Patrol included, so movement resumes only through
	/// OnEnable.
	/// </summary>
	public virtual void StopMove()
	{
		myTransform.Translate(Vector3.zero);
		StopAllCoroutines();
	}

	/// <summary>
	/// Attack stays true after this returns until MoveTowardsPlayer or EnemyAiReset clears it, so
	/// steps and songs stay quiet until then.
	/// </summary>
	public virtual IEnumerator StopCover()
	{
		Attack = true;
		myAnimation.CrossFade("duck", 0.3f);
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
		// Slerp clamps t to 1, so at 60 fps (t about 1.67) the enemy snaps to face the player in a
		// single frame.
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
		myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		speed = 0;
		yield return new WaitForSeconds(1);
		myAnimation.CrossFade("run1", 0.3f);
		speed = MinSpeed;
	}

	/// <summary>
	/// The flags and speed change only when the enemy is alive, but Attack is set either way.
	/// </summary>
	public virtual IEnumerator GetSmallHit()
	{
		Attack = true;
		if (!EnemyDie)
		{
			myAnimation.CrossFade("hit1", 0.3f);
			Vector3 targetPoint = target.position;
			Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
			myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
			speed = 0;
			yield return new WaitForSeconds(1);
			myAnimation.CrossFade("run1", 0.3f);
			speed = MinSpeed;
		}
	}

	public virtual IEnumerator Laugh()
	{
		Attack = true;
		yield return new WaitForSeconds(UnityEngine.Random.value);
		myAnimation.CrossFade("death_laughgas", 0.7f);
		myAudio.Stop();
		if (SFX != -1)
		{
			AudioSource.PlayClipAtPoint(LaughSound, myTransform.position, 0.8f);
		}
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
		myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		speed = 0;
		// Patrol skips every move branch for the 8 s this is set, then the enemy resumes at
		// MaxSpeed.
		LaughEnemy = true;
		yield return new WaitForSeconds(8);
		LaughEnemy = false;
		myAnimation.CrossFade("run1", 0.3f);
		speed = MaxSpeed;
	}

	/// <summary>
	/// Sets LaughEnemy and never clears it, so Patrol stops moving the enemy. The 500 s wait keeps
	/// the coroutine alive until StopMove or death ends it.
	/// </summary>
	public virtual IEnumerator WinJoy()
	{
		LaughEnemy = true;
		yield return new WaitForSeconds(UnityEngine.Random.value);
		myAnimation.CrossFade("winningJoy", 0.3f);
		if (SFX != -1)
		{
			AudioSource.PlayClipAtPoint(LaughSound, myTransform.position, 0.5f);
		}
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
		myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
		speed = 0;
		yield return new WaitForSeconds(500);
	}
}
