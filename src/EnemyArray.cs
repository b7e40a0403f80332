/*
 * Pools enemies. Start clones the prefab into every slot and hides each one. Spawn wakes the slot
 * at index if it is inactive, then advances index.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyArray : MonoBehaviour
{
    public virtual void Start()
    {
        for (int i = 0; i < Enemies.Length; i++)
        {
            Enemies[i] = (Transform)Instantiate(EnemyPrefab, new Vector3(i * 2f, 0, 0), Quaternion.identity);
            Enemies[i].gameObject.active = false;
        }
    }

    public virtual void Spawn()
    {
        for (int i = 0; i < Enemies.Length; i++)
        {
            // Enemies[index] is read on every pass, so index must stay below Enemies.Length. An
            // already active slot is skipped, but index still advances.
            GameObject enemy = Enemies[index].gameObject;
            if (i == index && !enemy.gameObject.active)
            {
                enemy.gameObject.active = true;
                EnemyParent = (EnemyBase)FindObjectOfType(typeof(EnemyBase));
                EnemyParent.ActivateEnemy();
            }
        }

        indexCount();
    }

    public virtual void indexCount()
    {
        index++;

        // With maxArraySize 2, index goes 0, 1 and then back to 0.
        if (index == maxArraySize)
            index = 0;
    }

    public virtual void Main()
    {
    }

    public Transform EnemyPrefab;
    public Transform[] Enemies;
    public int maxArraySize = 2;
    public int index;
    private EnemyBase EnemyParent;
}
