using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The zombie's walk at the player, its bites, and its fake deaths: ZombieEnemy starts ZombieFake
/// when a deadly hit is not yet its last, and the zombie falls, gets up and walks on.
/// </summary>
[Serializable]
public class EnemyAI07Zombie : MonoBehaviour
{
    public float speed = 3f;
    public float damage = 4f;
    public float dontComeCloserRange = 3f;
    public Transform target;
    public bool EnemyDie;
    public bool FakeDeath;
    public bool LaughEnemy;

    public virtual void Awake()
    {
        if (target == null && GameObject.FindWithTag("Player")) target = GameObject.FindWithTag("Player").transform;
    }

    public virtual void OnEnable()
    {
        animation.Play("Zombie_walk");
        StartCoroutine(Walk());
    }

    public virtual void EnemyAiReset()
    {
        EnemyDie = false;
        FakeDeath = false;
        LaughEnemy = false;
        enabled = true;
    }

    public virtual void EnemyAiDie()
    {
        EnemyDie = true;
        StopAllCoroutines();
        enabled = false;
    }

    public virtual IEnumerator Walk()
    {
        while (true)
        {
            Vector3 direction = target.position - transform.position;
            direction.y = 0;
            if (!FakeDeath && !LaughEnemy)
            {
                if (direction.magnitude < dontComeCloserRange) yield return StartCoroutine(Bite());
                else
                {
                    transform.rotation = Quaternion.LookRotation(direction);
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                }
            }
            yield return null;
        }
    }

    public virtual IEnumerator Bite()
    {
        animation.CrossFade("Zombie_attack", 0.3f);
        yield return new WaitForSeconds(0.5f);
        // A zombie that fell meanwhile, or a player who stepped away, is not bitten.
        if (!FakeDeath && Vector3.Distance(transform.position, target.position) < dontComeCloserRange)
            target.SendMessageUpwards("ApplyDamageToPlayer", damage, SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(1);
        animation.CrossFade("Zombie_walk", 0.3f);
    }

    public virtual IEnumerator ZombieFake()
    {
        FakeDeath = true;
        animation.CrossFade("Zombie_fallGetup", 0.2f);
        yield return new WaitForSeconds(animation["Zombie_fallGetup"].length);
        FakeDeath = false;
        animation.CrossFade("Zombie_walk", 0.3f);
    }

    public virtual void WinJoy()
    {
        LaughEnemy = true;
        animation.CrossFade("winningJoy", 0.3f);
    }
}
