/*
 * Drives a grenade-throwing enemy through a patrol loop that Start launches as a coroutine and
 * that runs one pass per frame. On each pass it moves to waypoints or cover points, or charges the
 * player. Reaching a cover point makes it wait on Shoot and then StopCover before moving on. The
 * coroutines coordinate only through shared fields: speed, BehindCover, PlayerClose, LaughEnemy
 * and LastCoverZ. StopMove halts every coroutine on this behaviour, so once EnemyAiDie has run,
 * nothing in this class restarts patrolling.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyAIShoterChicken : MonoBehaviour
{
	// 1. AI
	public float speed = 10.0f;
	public float rotationSpeed = 5.0f;
	/// <summary>
	/// Inside this distance the enemy fights in melee instead of advancing; at exactly this
	/// distance neither happens.
	/// </summary>
	public float dontComeCloserRange = 5.0f;
	public float pickNextWaypointDistance = 2.0f;
	/// <summary>
	/// Coming within this distance of the current cover point makes Patrol run Shoot and then
	/// StopCover.
	/// </summary>
	public float pickNextCoverPointDistance = 5.0f;
	public Transform target;
	public float damage = 4;
	public AudioClip hitSound;
	public float attackRange = 10.0f;

	float lastShot = -10.0f;
	public Transform EnemyPosition;
	public float shootAngle = 4.0f;
	public float shootRange = 15.0f;
	/// <summary>
	/// Seconds into the throw clip before EnemyFire is broadcast; the rest of the clip is waited
	/// out afterwards.
	/// </summary>
	public float delayShootTime = 0.35f;
	public bool shoot = false;
	/// <summary>
	/// Shoot sets this to true and BehindCoverTimer clears it; while it is true, Patrol keeps the
	/// same cover point.
	/// </summary>
	public bool BehindCover = false;
	public EnemyShootGrenade Grenade;
	public int CoverTimes = 4;
	/// <summary>
	/// Not changed in this class; false sends Patrol to cover points, and true sends it to
	/// waypoints or to the player.
	/// </summary>
	public bool LastCoverZ = false;
	/// <summary>
	/// Patrol reads this position on every pass, so it must be assigned.
	/// </summary>
	public Transform LastCoverPoint;
	/// <summary>
	/// True during Laugh; while it is set, none of Patrol's move branches run and the enemy stands
	/// still.
	/// </summary>
	public bool LaughEnemy = false;
	/// <summary>
	/// Latched true by Patrol; only MoveTowardsPlayer clears it.
	/// </summary>
	public bool PlayerClose = false;
	/// <summary>
	/// Integer bounds for Random.Range, whose integer overload excludes the maximum, so 3 and 6
	/// give 3, 4 or 5.
	/// </summary>
	public int MinSpeed;
	public int MaxSpeed;
	public bool EnemyDie = false;
		
////EnemyDie
	public virtual IEnumerator EnemyAiDie ()
	{
		// The flag is set first so that GetSmallHit ignores later hits.
		EnemyDie = true;
		speed = 0;
		StopMove ();
		yield return new WaitForSeconds (0.1f);
		enabled = false;
	}
	
	
	
	// Use this for initialization
	public virtual void  Start ()
	{
		// Falls back to the Player-tagged object only when no target was assigned.
		if (target == null && GameObject.FindWithTag ("Player")) {
			target = GameObject.FindWithTag ("Player").transform;
		}
		animation.Play ("run1");
		StartCoroutine (Patrol ());
	}
	// ----------------- PATROL ------------------------------------------------------------------------------------------------------
	public virtual IEnumerator Patrol ()
	{
		animation.CrossFade ("run1", 0.3f);
		if (target == null && GameObject.FindWithTag ("Player")) {
			target = GameObject.FindWithTag ("Player").transform;
		}
		AutoWayPoint curWayPoint = AutoWayPoint.FindClosest (transform.position);
		AutoCoverPoint curCoverPoint = AutoCoverPoint.FindClosestCover (transform.position);
		while (true) {
			Vector3 waypointPosition = curWayPoint.transform.position;
			// With the default of 2, the waypoint advances once the enemy is under 2 units away.
			if (Vector3.Distance (waypointPosition, transform.position) < pickNextWaypointDistance) {
				curWayPoint = PickNextWaypoint (curWayPoint);
			}
			
			Vector3 CoverPointPosition = curCoverPoint.transform.position;
			if (Vector3.Distance (CoverPointPosition, transform.position) < pickNextCoverPointDistance) {
				// Each yield pauses Patrol until the started coroutine finishes, so the throw and
				// the one-second duck complete before movement resumes.
				yield return StartCoroutine ("Shoot");
				yield return StartCoroutine ("StopCover");
				// The timer is not awaited, so the check below still sees the true set by Shoot.
				// The cover point advances only on a later arrival, after an earlier timer has
				// cleared the flag while Shoot and StopCover ran.
				StartCoroutine (BehindCoverTimer ());
				if (BehindCover == false) {
					curCoverPoint = PickNextCoverPoint (curCoverPoint);
				}
			}
			// The player is latched as close when the enemy is within 3 units of LastCoverPoint
			// and the player is within attackRange.
			if ((Vector3.Distance (LastCoverPoint.transform.position, transform.position) < 3) && 
                (Vector3.Distance (transform.position, target.position) < attackRange)) {
				PlayerClose = true;
			}
			// The branches are tried in order: charge the player, then patrol waypoints, then head
			// for cover. A laughing enemy takes none of them.
			if ((PlayerClose == true && LaughEnemy == false) || 
                (CanSeeTarget () == true && LastCoverZ == true && LaughEnemy == false)) {
				// Each call moves one step and may fight or throw before Patrol's next pass.
				yield return StartCoroutine ("MoveTowardsPlayer");
			} else if ((CanSeeTarget () == false && LastCoverZ == true && LaughEnemy == false) || 
                (PlayerClose == false && LastCoverZ == true && LaughEnemy == false)) {
				MoveTowards (waypointPosition);
			} else if (LastCoverZ == false && PlayerClose == false && LaughEnemy == false) {
				MoveTowards (CoverPointPosition);
			}
			// Hands control back so the loop runs once per frame.
			yield return null;
		}
	}
//// KoLevez taimer - KoLevez timer ------------------------------------------------------------
	public virtual IEnumerator BehindCoverTimer ()
	{
		// The integer overload excludes 2, so this wait is always 1 second.
		yield return new WaitForSeconds (Random.Range (1, 2));
		BehindCover = false;
	}
// ------------------------------------------
	public virtual AutoWayPoint PickNextWaypoint (AutoWayPoint currentWaypoint)
	{
		// Picks the connected waypoint that lies most nearly straight ahead. Dot products range
		// from -1 to 1, so the starting value of -10 lets any other point win. For example, a
		// point ahead at 0.9 beats one behind at -0.8. With no other connected point, the current
		// one is returned.
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		AutoWayPoint ret = currentWaypoint;
		float maxDot = -10.0f;
		foreach (AutoWayPoint wp in currentWaypoint.connected) {
			Vector3 dir = Vector3.Normalize (wp.transform.position - transform.position);
			float dot = Vector3.Dot (dir, fwd);
			if (dot > maxDot && wp != currentWaypoint) {
				maxDot = dot;
				ret = wp;
			}
		}
		return ret;
	}

//// KoLevez punktid - Cover Points	
	public virtual AutoCoverPoint PickNextCoverPoint (AutoCoverPoint currentCoverPoint)
	{
		// Chooses the connected cover point most nearly ahead, with the same dot-product rule as
		// PickNextWaypoint.
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		AutoCoverPoint ret = currentCoverPoint;
		float maxDot = -10.0f;
		foreach (AutoCoverPoint wp in currentCoverPoint.connected) {
			Vector3 dir = Vector3.Normalize (wp.transform.position - transform.position);
			float dot = Vector3.Dot (dir, fwd);
			if (dot > maxDot && wp != currentCoverPoint) {
				maxDot = dot;
				ret = wp;
			}
		}
		return ret;
	}
//// KoLevez punktid - Cover Points /////////////////////////////////
	
//// 	2. Attack player	
	public virtual bool CanSeeTarget ()
	{
		RaycastHit hit;
		// Sight holds only when the first collider on the line from EnemyPosition is the target
		// itself; anything in between blocks it.
		return (Physics.Linecast (EnemyPosition.position, target.position, out hit) && hit.transform == target);
	}
	
//// Enemy Shoot
	public virtual IEnumerator Shoot ()
	{
		BehindCover = true;
		float distance = Vector3.Distance (transform.position, target.position);
		// At exactly 18 neither branch runs, and the grenade keeps its previous speed and height.
		// At 25, initialSpeed becomes 6 to 15 and Hight becomes 7 to 9. Where the amount taken off
		// passes the distance, the speed stays 0 and the grenade drops where it is thrown, not behind.
		if (distance > 18) {
			Grenade.initialSpeed = Mathf.Max (distance - Random.Range (10, 20), 0);
			Grenade.Hight = Random.Range (7, 10);
		}else if (distance < 18) {
			Grenade.initialSpeed = Mathf.Max (distance - Random.Range (5, 10), 0);
			Grenade.Hight = Random.Range (4, 8);
		}
		shoot = true;
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
		// Slerp clamps t to 1, and at 60 fps the t of about 1.67 makes the enemy face the player
		// at once.
		transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * 100);
		// Keeps only the yaw, so the body stays upright.
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0); 
		animation.CrossFade ("throw_short", 0.3f);
		yield return new WaitForSeconds (delayShootTime);
		// Sent to this object and its children; DontRequireReceiver means the call does not fail
		// when no component handles it.
		BroadcastMessage ("EnemyFire", SendMessageOptions.DontRequireReceiver);
		// Waits out the remainder, so the total wait matches the clip's length.
		yield return new WaitForSeconds (animation ["throw_short"].length - delayShootTime);
		speed = 0;
		yield return new WaitForSeconds (0.3f);
		animation.CrossFade ("run1", 0.3f);
		speed = MinSpeed;
		shoot = false;
	}
	
//// Ataka
	public virtual IEnumerator AttackPlayer ()
	{			
		// Not started within this class. It chases while the target is visible and within
		// shootRange, fights up close, and searches for up to 3 seconds after losing sight.
		Vector3 lastVisiblePlayerPosition = target.position;
		while (true) {
			if (CanSeeTarget ()) {
				if (target == null) {
					yield break;
				}
				// Calculate distance
				float distance = Vector3.Distance (transform.position, target.position);
				
				if (distance > shootRange) {
					yield break;
				}
				
				lastVisiblePlayerPosition = target.position;
				// ------------ Move towards Player
				if (distance > dontComeCloserRange) {
					MoveTowards (lastVisiblePlayerPosition);
				} else {
					RotateTowards (lastVisiblePlayerPosition);
				}
				
				if (distance < dontComeCloserRange) {
					// Fight	
					yield return StartCoroutine ("fight");
				}
			} else {
				// we have lost the player, now move / search towards his last known position.
				yield return StartCoroutine ("SearchPlayer",lastVisiblePlayerPosition);
				if (!CanSeeTarget ()) {
					yield break;
				}
			}	
			yield return null;
		}
	}

//// Otsida mängijat - Locate the player
	public virtual IEnumerator SearchPlayer (Vector3 position)
	{
		// Moves toward the last seen spot for 3 seconds of frame time, about 180 steps at 60 fps,
		// or stops early on sight.
		float timeout = 3.0f;
		while (timeout > 0) {
			MoveTowards (position);
			if (CanSeeTarget ()) {
				yield break;
			}
			timeout -= Time.deltaTime;
			yield return null;
		}
	}
	
	
//// Sihi Pööra - Sight Turn ------------------------------------------------------------
	public virtual void  RotateTowards (Vector3 position)
	{
		Vector3 direction = position - transform.position;
		direction.y = 0;
		// The threshold avoids a zero look direction once the enemy stands on the spot.
		if ((direction.magnitude >= 0.1f)) {
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0); 
		}
	}
//// Sihi Pööra - Sight Turn ///////////////////////////////////////////
	
	
//// Liikuda otsa - Move on ------------------------------------------------------------
	public virtual void  MoveTowards (Vector3 position)
	{
		Vector3 direction = position - transform.position;
		direction.y = 0;
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		// Translate works in local space, so the enemy moves along its new facing at speed units
		// per second.
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
//// Liikuda otsa - Move on /////////////////////////////////////////////

//// Liigu mängija poole
	public virtual IEnumerator MoveTowardsPlayer ()
	{
		// The integer overload makes the speed 5 to 9.
		speed = Random.Range (5, 10);				
		animation.CrossFade ("run1", 0.3f);	
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
		// At 60 fps t is about 0.17, so the enemy turns only part of the way each call.
		transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * 10);
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	
		// Measured after the step, so the move can bring the enemy into fight range.
		float distance = Vector3.Distance (transform.position, target.position);
		// Fight
		if (distance < dontComeCloserRange) {
			yield return StartCoroutine ("fight");
		}
		// Shoot
		if (distance < shootRange && distance > dontComeCloserRange && Random.value < 0.1f) {
			yield return StartCoroutine ("Shoot");
		} 
		// Stop 
		if (distance > attackRange && Random.value > 0.5f) {
			PlayerClose = false;
			yield break;
		}
	}

//// võitlus - fight
	public virtual IEnumerator fight ()
	{
		float distance = Vector3.Distance (transform.position, target.position);
		animation.CrossFade ("attack1", 0.3f);
		yield return new WaitForSeconds (0.5f);
		// Measured again after the half-second wait, so a player who stepped away is not hit.
		distance = Vector3.Distance (transform.position, target.position);
		if (distance < dontComeCloserRange) {
			target.SendMessageUpwards ("ApplyDamageToPlayer", damage, SendMessageOptions.DontRequireReceiver);
			AudioSource.PlayClipAtPoint (hitSound, transform.position);
		}
		// Pushes the enemy back along its local -z by 50 times the frame time, about 0.83 units at
		// 60 fps.
		transform.Translate (new Vector3 (0, 0, -1) * 50 * Time.deltaTime);
		// A one-second pause before the caller resumes.
		yield return new WaitForSeconds (1);
	}

//// Liikumise stopp - Movement stopped
	public virtual void  StopMove ()
	{
		transform.Translate (Vector3.zero);
		// Ends Patrol and any nested coroutines; nothing here restarts them.
		StopAllCoroutines ();
	}

	// Peita 
	public virtual IEnumerator StopCover ()
	{
		// The enemy ducks facing the player with speed 0 for one second, then resumes at a random
		// speed from MinSpeed to MaxSpeed minus 1.
		animation.CrossFade ("duck", 0.3f);
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
		transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * 100);
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0); 
		
		speed = 0;
		yield return new WaitForSeconds (1);
		
		animation.CrossFade ("run1", 0.3f);
		speed = Random.Range (MinSpeed, MaxSpeed);
		
	}
//
// Sai lööki - Got hit
	public virtual IEnumerator GetSmallHit ()
	{
		// Hits after EnemyDie is set are ignored.
		if (EnemyDie == false) {
			animation.CrossFade ("hit1", 0.3f);
			Vector3 targetPoint = target.position;
			Quaternion targetRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * 100);
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0); 
			
			speed = 0;
			yield return new WaitForSeconds (1);
			
			animation.CrossFade ("run1", 0.3f);
			speed = Random.Range (MinSpeed, MaxSpeed);
		} else {
			yield break;
		}
	}
//// Naerda
	public virtual IEnumerator Laugh ()
	{
		// Waits a random 0 to 1 seconds so that several enemies do not start laughing together.
		yield return new WaitForSeconds (Random.value);
		animation.CrossFade ("death_laughgas", 0.3f);
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
		transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * 100);
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0); 
		speed = 0;
		LaughEnemy = true;
		
		// For 5 seconds LaughEnemy freezes Patrol's movement; afterwards the enemy runs again at
		// MaxSpeed.
		yield return new WaitForSeconds (5);
		LaughEnemy = false;
		animation.CrossFade ("run1", 0.3f);
		speed = MaxSpeed;
	}
}
