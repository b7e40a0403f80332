using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The player's hit points. Every enemy, grenade and fireball sends "ApplyDamageToPlayer" upwards
/// from the player's collider (layer 15); at 0 the manager's game over starts.
/// </summary>
[Serializable]
public class Player : MonoBehaviour
{
    public float PhitPoints = 100f;
    public float maximumHitPoints = 100f;
    public HealthBar HealthBar;
    // The energy drink lasts as long as the perk's bar (FirearmWeapon2 sets its DrainTime to 15).
    public float EnergyDrinkTime = 15f;
    private GameManager manager;

    public virtual void Start()
    {
        manager = (GameManager)FindObjectOfType(typeof(GameManager));
        PhitPoints = maximumHitPoints;
        ShowHealth();
    }

    /// <summary>
    /// A hit clears the "Health" mark the level start sets to 1 (WinAchivments' no-damage award
    /// asks for exactly 1). Hits on a dead player change nothing.
    /// </summary>
    public virtual void ApplyDamageToPlayer(float damage)
    {
        if (PhitPoints <= 0)
            return;
        PhitPoints = Mathf.Max(0, PhitPoints - damage);
        PlayerPrefs.SetInt("Health", -1);
        ShowHealth();
        if (PhitPoints <= 0)
        {
            Music music = (Music)FindObjectOfType(typeof(Music));
            if (music)
                music.MusicDie();
            manager.StartCoroutine(manager.Die());
        }
    }

    public virtual void HealthPickUp(int Health)
    {
        PhitPoints = Mathf.Min(PhitPoints + Health, maximumHitPoints);
        ShowHealth();
    }

    /// <summary>
    /// Heals the player to full over the drink's time.
    /// </summary>
    public virtual IEnumerator EnergyDrink()
    {
        for (float t = 0; t < EnergyDrinkTime && PhitPoints > 0; t += Time.deltaTime)
        {
            PhitPoints = Mathf.Min(PhitPoints + maximumHitPoints / EnergyDrinkTime * Time.deltaTime, maximumHitPoints);
            ShowHealth();
            yield return null;
        }
    }

    /// <summary>
    /// The vending machine pulls the player towards it, stopping 3 units off.
    /// </summary>
    public virtual IEnumerator MovePlayerMagic(Vector3 Position)
    {
        Position.y = transform.position.y;
        while ((Position - transform.position).magnitude > 3)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position, 10 * Time.deltaTime);
            yield return null;
        }
    }

    private void ShowHealth()
    {
        if (!HealthBar)
            return;
        Vector3 scale = HealthBar.HealthSprite.transform.localScale;
        scale.y = PhitPoints / maximumHitPoints;
        HealthBar.HealthSprite.transform.localScale = scale;
    }
}
