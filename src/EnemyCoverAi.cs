/*
 * Drives an enemy that advances from cover point to cover point in falling z, then runs at the
 * player and attacks. Awake caches components and the player target, and OnEnable starts Patrol
 * after a 0.2 second delay. Patrol sets up repeating invokes: step and song sounds, and
 * SeekDistance once a second. SeekDistance sets the LastCoverZ, PlayerClose and FightDistance
 * flags, which the Patrol loop reads every 5 seconds to choose cover, chase or fight. The shared
 * Attack and LaughEnemy flags mute sounds and stop movement while the ducking, hit, laugh and win
 * coroutines run. EnemyAiDie stops all of it, and EnemyAiReset clears the flags so that
 * re-enabling starts a new patrol.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyCoverAi : MonoBehaviour
{
    public virtual void EnemyAiReset()
    {
        EnemyDie = false;
        speed = MinSpeed;
        enabled = true;
        LastCoverZ = false;
        PlayerClose = false;
        LaughEnemy = false;
        // Cleared so that Patrol starts the step and song invokes again after EnemyAiDie cancelled
        // them.
        Attack = false;
    }

    /// <summary>
    /// Stops all coroutines and all repeating invokes, including those Patrol set up. Setting
    /// enabled back to true in EnemyAiReset raises OnEnable, which starts Patrol again.
    /// </summary>
    public virtual void EnemyAiDie()
    {
        EnemyDie = true;
        speed = 0;
        StopMove();
        CancelInvoke();
        enabled = false;
    }

    public virtual void Awake()
    {
        // A target set in the inspector is kept; otherwise the object tagged Player is used.
        if (target == null && GameObject.FindWithTag("Player"))
            target = GameObject.FindWithTag("Player").transform;
        myTransform = transform;
        myAnimation = animation;
        myAudio = audio;
        // A value of -1 mutes every sound below. PlayerPrefs.GetInt returns 0 for a missing key,
        // so sounds play by default.
        SFX = PlayerPrefs.GetInt("SFXOn");
        manager = (GameManager)FindObjectOfType(typeof(GameManager));
    }

    public virtual void OnEnable()
    {
        myAnimation.Play("run1");
        StartCoroutine(BeforePatrol());
    }

    public virtual System.Collections.IEnumerator BeforePatrol()
    {
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(Patrol());
    }

    public virtual void SongSoundPlay()
    {
        // Invoked every 12 seconds with a 0.3 chance each time, so a song plays about once every
        // 40 seconds on average.
        if (SFX != -1 && !(Attack))
        {
            if (UnityEngine.Random.value < 0.3f)
                AudioSource.PlayClipAtPoint(SongSound, myTransform.position, 0.4f);
        }
    }

    public virtual void StepsSoundsPlay()
    {
        if (SFX != -1 && !(Attack))
            AudioSource.PlayClipAtPoint(StepsSound, myTransform.position, 0.3f);
    }

    /// <summary>
    /// LastCoverZ and PlayerClose are only ever set true here, and only EnemyAiReset clears them.
    /// Once the enemy nears a last cover point, drops below z 45, or comes within attackRange (10
    /// by default), it stays in chase mode. FightDistance is recomputed on every call.
    /// </summary>
    public virtual void SeekDistance()
    {
        float distance = Vector3.Distance(myTransform.position, target.position);
        if (Vector3.Distance(LastCoverPoint.transform.position, myTransform.position) < 3 || Vector3.Distance(LastCoverPoint02.transform.position, myTransform.position) < 3)
            LastCoverZ = true;
        if (myTransform.position.z < 45)
            LastCoverZ = true;
        if (distance < attackRange)
            PlayerClose = true;
        if (distance < dontComeCloserRange)
            FightDistance = true;
        else
            FightDistance = false;
    }

    public virtual System.Collections.IEnumerator Patrol()
    {
        myAnimation.CrossFade("run1", 0.3f);
        if (!(Attack))
            InvokeRepeating("StepsSoundsPlay", 0, 0.5f);
        if (!(Attack))
            InvokeRepeating("SongSoundPlay", 0, 12);
        if (!(EnemyDie))
            InvokeRepeating("SeekDistance", 0, 1);
        var curCoverPoint = AutoCoverPoint.FindClosestCover(transform.position);
        var CoverPointPosition = curCoverPoint.transform.position;
        if (!EnemyDie)
        {
            while (true)
            {
                // Within pickNextCoverPointDistance (5 by default) of the current cover and not
                // yet at the last cover, the enemy ducks and waits for StopCover to finish before
                // it takes the next point.
                if (Vector3.Distance(CoverPointPosition, myTransform.position) < pickNextCoverPointDistance && !LastCoverZ)
                {
                    yield return StartCoroutine("StopCover");
                    curCoverPoint = PickNextCoverPoint(curCoverPoint);
                    CoverPointPosition = curCoverPoint.transform.position;
                }
                // The enemy chases when the player is close or the last cover has been reached.
                // LaughEnemy blocks both chasing and cover movement.
                if ((PlayerClose && !LaughEnemy) || (!PlayerClose && LastCoverZ && !LaughEnemy))
                    yield return StartCoroutine("MoveTowardsPlayer");
                else
                {
                    if (!LastCoverZ && !PlayerClose && !LaughEnemy)
                        MoveTowards(CoverPointPosition);
                }
                yield return new WaitForSeconds(5);
            }
        }
    }

    /// <summary>
    /// Chooses the nearest connected point whose z is lower than the enemy's, so cover always
    /// advances in negative z. If no point qualifies, the current point is returned and the enemy
    /// holds position.
    /// </summary>
    public virtual AutoCoverPoint PickNextCoverPoint(AutoCoverPoint currentCoverPoint)
    {
        var closestCoverPoint = currentCoverPoint;
        var minDist = 100000f;
        foreach (AutoCoverPoint v in currentCoverPoint.connected) {
            var dist = Vector3.Distance(v.transform.position, myTransform.position);
            if (dist < minDist && v.transform.position.z < myTransform.position.z)
            {
                minDist = dist;
                closestCoverPoint = v;
            }
        }
        return closestCoverPoint;
    }

    public virtual void MoveTowards(Vector3 position)
    {
        var direction = position + new Vector3(UnityEngine.Random.Range(0, 1), 0, 0) - myTransform.position;
        // Zeroing y keeps the turn to the vertical axis only.
        direction.y = 0;
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
        myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    public virtual void RotateToPlayer()
    {
        // The integer Range overload returns -8 to 7, which offsets the aim sideways on x.
        var randomDirection = target.position + new Vector3(UnityEngine.Random.Range(-8, 8), 0, 0);
        var targetRotation = Quaternion.LookRotation(randomDirection - myTransform.position, Vector3.up);
        // This makes only a partial turn per call. At a deltaTime of 0.02 the factor is 0.2, a
        // fifth of the way.
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 10);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
    }

    /// <summary>
    /// Clearing Attack lets the step and song sounds resume. The enemy attacks only if the latest
    /// SeekDistance set FightDistance.
    /// </summary>
    public virtual System.Collections.IEnumerator MoveTowardsPlayer()
    {
        Attack = false;
        myAnimation.CrossFade("run1", 0.3f);
        Invoke("RotateToPlayer", 2);
        myTransform.Translate(Vector3.forward * speed * Time.deltaTime);
        if (FightDistance)
            yield return StartCoroutine("fight");
    }

    public virtual System.Collections.IEnumerator fight()
    {
        var distance = Vector3.Distance(myTransform.position, target.position);
        Attack = true;
        var Enemyforward = myTransform.TransformDirection(Vector3.forward);
        var Playerforward = target.transform.TransformDirection(new Vector3(0, 0, -1));
        // The enemy's forward is compared with the player's backward direction. About 0 means it
        // faces the player head-on, and above 90 means it stands behind the player, facing the
        // same way.
        var angel = Vector3.Angle(Enemyforward, Playerforward);
        if (angel < 180 && angel > 90 && distance < dontComeCloserRange + 1)
            StartCoroutine(EnemyBehindWarning());
        myAnimation.CrossFade("attack1", 0.3f);
        yield return new WaitForSeconds(0.5f);
        // This is rechecked after the 0.5 second wind-up, so damage lands only if SeekDistance
        // still reports the player within dontComeCloserRange.
        if (FightDistance)
        {
            target.SendMessageUpwards("ApplyDamageToPlayer", damage, SendMessageOptions.DontRequireReceiver);
            if (SFX != -1)
                AudioSource.PlayClipAtPoint(hitSound, myTransform.position, 0.5f);
        }
        // Steps the enemy back by 50 * deltaTime after the strike.
        myTransform.Translate(new Vector3(0, 0, -1) * 50 * Time.deltaTime);
        yield return new WaitForSeconds(1);
    }

    public virtual System.Collections.IEnumerator EnemyBehindWarning()
    {
        EnemyBehind.renderer.enabled = true;
        yield return new WaitForSeconds(1);
        EnemyBehind.renderer.enabled = false;
    }

    /// <summary>
    /// StopAllCoroutines ends Patrol and any running action, but invokes keep running. EnemyAiDie
    /// cancels them separately.
    /// </summary>
    public virtual void StopMove()
    {
        myTransform.Translate(Vector3.zero);
        StopAllCoroutines();
    }

    /// <summary>
    /// Attack stays true after ducking, so sounds stay muted until MoveTowardsPlayer or
    /// EnemyAiReset clears it.
    /// </summary>
    public virtual System.Collections.IEnumerator StopCover()
    {
        Attack = true;
        myAnimation.CrossFade("duck", 0.3f);
        Invoke("RotateToPlayer", 0.1f);
        speed = 0;
        yield return new WaitForSeconds(1);
        myAnimation.CrossFade("run1", 0.3f);
        speed = MinSpeed;
    }

    public virtual System.Collections.IEnumerator GetSmallHit()
    {
        Attack = true;
        if (!EnemyDie)
        {
            myAnimation.CrossFade("hit1", 0.3f);
            Vector3 targetPoint = target.position;
            Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
            // At 50 frames per second the factor is 2, and Slerp clamps it to 1, so the turn to
            // the player completes at once.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
            myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
            speed = 0;
            yield return new WaitForSeconds(1);
            myAnimation.CrossFade("run1", 0.3f);
            speed = MinSpeed;
        }
    }

    /// <summary>
    /// The random delay of up to 1 second staggers enemies that laugh together. LaughEnemy blocks
    /// Patrol movement for the 8 seconds.
    /// </summary>
    public virtual System.Collections.IEnumerator Laugh()
    {
        Attack = true;
        yield return new WaitForSeconds(UnityEngine.Random.value);
        myAnimation.CrossFade("death_laughgas", 0.7f);
        myAudio.Stop();
        if (SFX != -1)
            AudioSource.PlayClipAtPoint(LaughSound, myTransform.position, 0.8f);
        Vector3 targetPoint = target.position;
        Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
        speed = 0;
        LaughEnemy = true;
        yield return new WaitForSeconds(8);
        LaughEnemy = false;
        myAnimation.CrossFade("run1", 0.3f);
        // The enemy resumes at MaxSpeed here, while the other recovery paths use MinSpeed.
        speed = MaxSpeed;
    }

    public virtual System.Collections.IEnumerator WinJoy()
    {
        // LaughEnemy is never cleared in this coroutine, so the enemy stays still until
        // EnemyAiReset.
        LaughEnemy = true;
        yield return new WaitForSeconds(UnityEngine.Random.value);
        myAnimation.CrossFade("winningJoy", 0.3f);
        if (SFX != -1)
            AudioSource.PlayClipAtPoint(LaughSound, myTransform.position, 0.5f);
        Vector3 targetPoint = target.position;
        Quaternion targetRotation = Quaternion.LookRotation(targetPoint - myTransform.position, Vector3.up);
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 100);
        myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
        speed = 0;
        yield return new WaitForSeconds(500);
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// This is the current movement speed. Zeroing it pauses Translate-based movement, and MinSpeed
    /// or MaxSpeed restores it.
    /// </summary>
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

    public int CoverTimes;

    /// <summary>
    /// When true, the enemy stops seeking cover and goes after the player.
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

    /// <summary>
    /// When true, step and song sounds are muted, and Patrol skips setting up those invokes.
    /// </summary>
    public bool Attack;

    Transform myTransform;

    Animation myAnimation;

    AudioSource myAudio;

    public int SFX;

    public AudioClip hitSound;

    public AudioClip LaughSound;

    public AudioClip SongSound;

    public AudioClip StepsSound;

    GameManager manager;

    public bool FightDistance;
    /// <summary>
    /// These are defaults until inspector values replace them. After the first duck, hit or reset,
    /// speed takes MinSpeed instead of 10.
    /// </summary>
    public EnemyCoverAi() : base()
    {
        speed = 10.0f;
        rotationSpeed = 5.0f;
        dontComeCloserRange = 5.0f;
        pickNextWaypointDistance = 2.0f;
        pickNextCoverPointDistance = 5.0f;
        damage = 4.0f;
        attackRange = 10.0f;
        lastShot = -10.0f;
        CoverTimes = 4;
    }
}
