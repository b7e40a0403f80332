/*
 * Drives a melee enemy that chases and strikes the player. Enabling the component plays a run
 * animation and, after 0.2 seconds, starts Patrol, which polls every frame and runs
 * MoveTowardsPlayer once the player has come within attackRange. MoveTowardsPlayer takes one step
 * toward the player and, inside dontComeCloserRange, waits on fight, which winds up, checks range
 * again, damages the player and backs off. StopCover, GetSmallHit and Laugh pause the enemy by
 * zeroing speed and set it back to MaxSpeed after a wait, and Laugh also raises LaughEnemy, which
 * holds off the chase. EnemyAiDie stops every coroutine and disables the component, and
 * EnemyAiReset clears the flags and enables it again, which runs OnEnable.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class EnemyAI05StrongOld : MonoBehaviour {
	public float speed = 10.0f;
	public float rotationSpeed = 5.0f;
	public float dontComeCloserRange = 5.0f;
	public float pickNextWaypointDistance = 2.0f;
	public float pickNextCoverPointDistance = 5.0f;
	public Transform target;
	public float damage = 4.0f;
	public AudioClip hitSound;
	public float attackRange = 10.0f;
	private float lastShot = -10.0f;
	public Transform EnemyPosition;
	public int CoverTimes = 4;
	public bool LastCoverZ;
	public Transform LastCoverPoint;
	public Transform LastCoverPoint02;
	public bool LaughEnemy;
	public bool PlayerClose;
	public int MinSpeed;
	public int MaxSpeed;
	public bool EnemyDie;
	public GameObject EnemyBehind;
	private Transform myTransform;
	/// <summary>
	/// Speed starts at MinSpeed and is raised to MaxSpeed when a chase step runs. Enabling a
	/// disabled component fires OnEnable, which restarts the patrol loop.
	/// </summary>
	public virtual void EnemyAiReset(){
		EnemyDie = false;
		speed = MinSpeed;
		base.enabled = true;
		LastCoverZ = false;
		PlayerClose = false;
		LaughEnemy = false;
	}
	
	/// <summary>
	/// StopMove runs StopAllCoroutines before the component is disabled, so a pending fight,
	/// stagger or laugh cannot later set speed back to MaxSpeed.
	/// </summary>
	public virtual void EnemyAiDie(){
		EnemyDie = true;
		speed = 0;
		StopMove();
		base.enabled = false;
	}
	
	public virtual void Awake(){
		// The tag lookup happens only when no target was assigned in the Inspector.
		if (target == null && GameObject.FindWithTag("Player")){
			target = GameObject.FindWithTag("Player").transform;
		}
		myTransform = transform;
	}
	
	public virtual void OnEnable(){
		//running animation
		animation.Play("run1");
		StartCoroutine_Auto(BeforePatrol());
	}
	
	public virtual IEnumerator BeforePatrol(){
		yield return new WaitForSeconds(0.2f);
		StartCoroutine_Auto(Patrol());
	}
	
	public virtual IEnumerator Patrol(){
		//WALKING..allows to walk all the time
		animation.CrossFade("strong_walk", 0.3f);
		if (target == null && GameObject.FindWithTag("Player")) target = GameObject.FindWithTag("Player").transform;
		var	curWayPoint = AutoWayPoint.FindClosest(transform.position);
		var curCoverPoint = AutoCoverPoint.FindClosestCover(transform.position);
		// Each pass waits at least a frame, and also waits on MoveTowardsPlayer along with any
		// fight it starts, so a strike finishes before the next chase step.
		while (true){
			//這邊..在你找到玩家可以追逐的距離..
			if(Vector3.Distance(transform.position,target.position)<attackRange) PlayerClose=true;		
			// && binds tighter than ||, so the chase runs when the player is close or LastCoverZ
			// is set, and in both cases only while LaughEnemy is false.
			if (PlayerClose && !LaughEnemy || !PlayerClose && LastCoverZ && !LaughEnemy){
				yield return StartCoroutine("MoveTowardsPlayer");
			}
			yield return null;
		}
	}
	
	//這邊是決定往哪個方向跑
	public virtual AutoWayPoint PickNextWaypoint(AutoWayPoint currentWaypoint){
		Vector3 myForward = transform.TransformDirection(Vector3.forward);
		AutoWayPoint result = currentWaypoint;
		float minDotProduct = -10.0f;
		foreach (AutoWayPoint wp in currentWaypoint.connected) {
			Vector3 direction = Vector3.Normalize(wp.transform.position - transform.position);
			float dir = Vector3.Dot(direction, myForward);
			
			if (dir > minDotProduct && wp != currentWaypoint) {
				minDotProduct = dir;
				result = wp;
			}
		}		
		return result;
	}
	
	/// <summary>
	/// Returns the nearest connected cover point whose z is below the enemy's own z, or the current
	/// point when none qualifies.
	/// </summary>
	public virtual AutoCoverPoint PickNextCoverPoint(AutoCoverPoint currentCoverPoint){
		var result = currentCoverPoint;
		var minCoverPointDistance = 100000.0f;		
		foreach (AutoCoverPoint cp in currentCoverPoint.connected) {
			var cpDistance = Vector3.Distance(cp.transform.position, transform.position);
			if(cpDistance < minCoverPointDistance){
				if(cp.transform.position.z < transform.position.z){
					minCoverPointDistance = cpDistance;
					result = cp;
				}
			}
		}		
		return result;
	}
	
	//這邊會使用到Raycast物理供能function.
	//看敵人能不能看到目標物
	public virtual bool CanSeeTarget(){
		RaycastHit hit;
		// The first collider on the line must belong to the target itself. Anything in between, or
		// a collider on another transform, gives false.
		if (Physics.Linecast(EnemyPosition.position, target.position, out hit)){
			//還要判斷他碰到的東西是不是對的
			return hit.transform == target;
		} else {
			return false;
		}
	}
	
	public virtual IEnumerator SearchPlayer(Vector3 position){
		// Steers toward the position for up to 3 seconds of frame time and stops early once the
		// target is in sight.
		float timeout = 3;		
		while (timeout >  0){
			MoveTowards(position);		
			if (CanSeeTarget()){
				yield break;
			}			
			timeout -= Time.deltaTime;					
			yield return null;
		}
	}
	
	public virtual void RotateTowards(Vector3 position){
		
		var direction = position - transform.position;
		direction.y = 0;		
		// Skips very short flat directions, where LookRotation has no usable heading.
		if (direction.magnitude < 0.1f) return;		
		
		myTransform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		// Keeps only yaw, so the enemy never tilts.
		myTransform.eulerAngles = new Vector3(0, transform.eulerAngles.y,0);
		
	}
	
	public virtual void MoveTowards(Vector3 position){
		
		// Integer Random.Range excludes its maximum, so the aim point shifts 0, 1 or 2 units along
		// world x on each frame.
		var direction = position + new Vector3(UnityEngine.Random.Range(0,3),0,0) - transform.position;
		direction.y = 0;
		
		myTransform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		myTransform.eulerAngles = new Vector3(0, transform.eulerAngles.y,0);
		myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
	
	//這邊是敵人會根據你的位置去追逐你..跟下一序列的戰鬥..段落
	public virtual IEnumerator MoveTowardsPlayer(){
		speed = MaxSpeed;
		//WALKING..allows to walk all the time
		animation.CrossFade("strong_walk", 0.3f);
		Vector3 targetPoint = target.position;
		//quarternion.lookrotation
		//旋轉看向某個方向
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
		// Slerp's factor at 60 fps is about 10/60 ≈ 0.17 of the remaining turn for each call.
		myTransform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 10.0f);
		myTransform.eulerAngles = new Vector3(0, transform.eulerAngles.y,0);
		//Vector3.forward就等於是new Vector3(0,0,1);
		myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
		
		// Only one step is taken for each call, and Patrol calls again on its next pass.
		float distance = Vector3.Distance(transform.position, target.position);
		if(distance < dontComeCloserRange){
			yield return StartCoroutine("fight");
		}
	}
	
	public virtual IEnumerator fight(){
		float distance = Vector3.Distance(transform.position, target.position);
		Vector3 Enemyforward = transform.TransformDirection(Vector3.forward);
		// Compares the enemy's forward with the player's backward. When they face each other the
		// angle is 0. An enemy behind the player and facing the same way gives near 180, and
		// angles strictly between 90 and 180 raise the warning.
		Vector3 Playerforward = target.transform.TransformDirection(new Vector3(0,0,-1));
		float angle = Vector3.Angle(Enemyforward, Playerforward);
		if (angle < 180 && angle > 90){
			StartCoroutine_Auto(EnemyBehindWarning());
		}
		animation.CrossFade("strong_attack", 0.3f);
		yield return new WaitForSeconds(0.5f);
		// Measured again after the 0.5 s wind-up, so a player who stepped away is not hit.
		distance = Vector3.Distance(transform.position, target.position);
		
		if(distance < dontComeCloserRange){
			// DontRequireReceiver keeps this from failing when no handler exists.
			target.SendMessageUpwards("ApplyDamageToPlayer", damage, SendMessageOptions.DontRequireReceiver);
			//將聲音加入系統中..放在當前角色的座標上..
			AudioSource.PlayClipAtPoint (hitSound, transform.position);
		}

		// Pushes the enemy back at 50 units per second for a single frame, about 0.83 units at 60
		// fps, then holds for 1 second.
		myTransform.Translate(new Vector3(0, 0, -1) * 50 * Time.deltaTime);
		yield return new WaitForSeconds(1);
	}
	
	//這邊是敵人在背後時顯示警告的function
	public virtual IEnumerator EnemyBehindWarning(){
		EnemyBehind.renderer.enabled = true;
		yield return new WaitForSeconds(1);
		EnemyBehind.renderer.enabled = false;
	}
	
	public virtual void StopMove(){		
		// The translate by zero does not move anything. StopAllCoroutines also ends Patrol, so
		// movement resumes only after re-enabling.
		myTransform.Translate(Vector3.zero);
		StopAllCoroutines();
	}
	
	public virtual IEnumerator StopCover(){
		animation.CrossFade("duck", 0.3f);
		Vector3 targetPoint = target.position;
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
		// At 60 fps the factor is about 1.67, and Slerp clamps it to 1, so the enemy turns to face
		// the target at once.
		myTransform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime *100.0f);
		myTransform.eulerAngles = new Vector3(0, transform.eulerAngles.y,0);
		
		// Speed is zeroed for 1 second and afterwards set to MaxSpeed, not to its earlier value.
		speed =0;
		yield return new WaitForSeconds(1);	
		
		
		//walk animation
		animation.CrossFade("strong_walk", 0.3f);
		speed =MaxSpeed;
	}
	
	public virtual	IEnumerator GetSmallHit(){
		// A dead enemy ends at once, with no animation or speed change.
		if(!EnemyDie){
			
		animation.CrossFade("hit1", 0.3f);
			
			Vector3 targetPoint = target.position;
			Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
			myTransform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime *100.0f);
			myTransform.eulerAngles = new Vector3(0, transform.eulerAngles.y,0);
			
			speed = 0;
			yield return new WaitForSeconds(1);	
			
			animation.CrossFade("strong_walk", 0.3f);
			speed = MaxSpeed;
		}else{
			yield break;
		}
	}
	public virtual IEnumerator Laugh(){
		// Delays the start by a random 0 to 1 second.
		yield return new WaitForSeconds(UnityEngine.Random.value);
		animation.CrossFade("death_laughgas", 0.3f);
		
		Vector3 targetPoint = target.position;
		
		Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
		
		myTransform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime *100.0f);
		myTransform.eulerAngles = new Vector3(0, transform.eulerAngles.y,0);
		
		speed = 0;
		// For the 5 seconds this flag is true, Patrol skips the chase.
		LaughEnemy = true;
		yield return new WaitForSeconds(5);
		LaughEnemy = false;
		animation.CrossFade("strong_walk", 0.3f);
		speed =MaxSpeed;
		
	}
}
