using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyShootGrenade : MonoBehaviour {

        public float initialSpeed = 20.0f; //Speed at which the grenade is fired
        public float Hight = 10;
        public float reloadTime = 0.5f; //Time it takes to reload in seconds
        public int ammoCount = 20; //How many grenades totally the enemy has
        /// <summary>
        /// Starting at -10 lets the first check pass as soon as the game starts, since reloadTime
        /// is well under 10 seconds.
        /// </summary>
        private float lastShot = -10.0f;
        public Transform EnemyPosition;
        public CentralController ccThrown;
        public bool TrashShoter = false;
        public bool EnemySoldier = false;
        public bool BossLite = false;
        public Coroutine instance;

    public virtual IEnumerator EnemyFire() //This function is used to shoot a grenade from the enemy
    {
           //Check that we can shoot
        if (Time.time > reloadTime + lastShot && ammoCount > 0)
        {    
               // instance is overwritten by each spawn and keeps only the latest one.
               instance = ccThrown.StartCoroutine(ccThrown.SpawnPrefab(EnemyPosition.position, transform.rotation)); 
            // The kind flags are checked independently, so several set together add their bursts
            // one after another.
            if (TrashShoter)
              {
              // Four grenades in all, the last one 1.3 seconds after the first.
              yield return new WaitForSeconds(0.3f);
              instance = ccThrown.StartCoroutine(ccThrown.SpawnPrefab(EnemyPosition.position, transform.rotation));
              yield return new WaitForSeconds(0.5f);
              instance = ccThrown.StartCoroutine(ccThrown.SpawnPrefab(EnemyPosition.position, transform.rotation));
              yield return new WaitForSeconds(0.5f);
              instance = ccThrown.StartCoroutine(ccThrown.SpawnPrefab(EnemyPosition.position, transform.rotation));
              }
            if (EnemySoldier)
              {
              yield return new WaitForSeconds(0.4f);
              instance = ccThrown.StartCoroutine(ccThrown.SpawnPrefab(EnemyPosition.position, transform.rotation));
              }
            if (BossLite)
              {
              // Four grenades in all, the last one 1.6 seconds after the first.
              yield return new WaitForSeconds(0.2f);
              instance = ccThrown.StartCoroutine(ccThrown.SpawnPrefab(EnemyPosition.position, transform.rotation));

              yield return new WaitForSeconds(1.2f);
              instance = ccThrown.StartCoroutine(ccThrown.SpawnPrefab(EnemyPosition.position, transform.rotation));
            
              yield return new WaitForSeconds(0.2f);
              instance = ccThrown.StartCoroutine(ccThrown.SpawnPrefab(EnemyPosition.position, transform.rotation));
              }
            //Update our last shot variable
            lastShot = Time.time;
            //Decrement the number of grenades the enemy has
            ammoCount -= 1;
        }    
    }
}
