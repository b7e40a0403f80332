/*
 * Tracks which of the player's weapon slots is current and shows that weapon by enabling the child
 * of this object whose position matches the slot's stored index, disabling the others. Awake reads
 * the slot indices from saved preferences, and Start shows slot one. The two coroutines first
 * reset the main camera and wait 0.4 seconds, then switch. SelectWeapon skips the switch clip only
 * for the call made in Start, and after every switch it broadcasts AmmoBarDrain so receivers under
 * this object can refresh.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerWeapons : MonoBehaviour
{
    /// <summary>
    /// Switching code sets one of these flags true and the rest false, except SwitchToPerk, which
    /// sets the third flag and leaves the first two as they were.
    /// </summary>
    public bool HoldingWeapon1;
    public bool HoldingWeapon2;
    public bool HoldingWeapon3;
    public bool HoldingWeapon4;
    /// <summary>
    /// Child indices for SelectWeapon; -1 marks an empty slot for the checks on slots two and
    /// three.
    /// </summary>
    public int WeaponChoice1;
    public int WeaponChoice2;
    public int WeaponChoice3;
    public int WeaponChoice4;
    ClipsLeft ScriptClips;
    GameManager manager;
    AudioSource myAudio;
    public int SFX;
    public AudioClip SwitchSound;
    /// <summary>
    /// Set true in Start just before its SelectWeapon call, so the first weapon appears without the
    /// switch sound.
    /// </summary>
    public bool FirstTime;
    /// <summary>
    /// When this is 1 as a weapon is selected, that weapon gets an AmmoFill broadcast and FillAmmo
    /// lowers the counter to 0, so the refill happens once.
    /// </summary>
    public int AmmoIndex;

    public void Awake()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved slot points at the first
        // child, not at -1.
        WeaponChoice1 = PlayerPrefs.GetInt("weapon1");
        WeaponChoice2 = PlayerPrefs.GetInt("weapon2");
        WeaponChoice3 = PlayerPrefs.GetInt("weapon3");
        // Slot four starts empty, and no switching path here selects it.
        WeaponChoice4 = -1;
        myAudio = audio;
    }
    public void Start()
    {
        manager = (GameManager)FindObjectOfType(typeof(GameManager));
        SFX = PlayerPrefs.GetInt("SFXOn");
        FirstTime = true;
        SelectWeapon(WeaponChoice1);
        HoldingWeapon1 = true;
        HoldingWeapon2 = false;
        HoldingWeapon3 = false;
        HoldingWeapon4 = false;
    }
    public IEnumerator SwitchWeapon()
    {
        Camera.main.fieldOfView = 50;
        Camera.main.animation.Stop();
        yield return new WaitForSeconds(0.4f);

        // Slot one moves to slot two if slot two is filled, otherwise it re-selects slot one; slot
        // two always returns to slot one. With neither flag set, the wait runs but nothing is
        // selected.
        if (HoldingWeapon1 == true)
        {
            if (WeaponChoice2 != -1)
            {
                SelectWeapon(WeaponChoice2);
                HoldingWeapon1 = false;
                HoldingWeapon2 = true;
                HoldingWeapon3 = false;
                HoldingWeapon4 = false;
            }
            else if (WeaponChoice2 == -1)
            {
                SelectWeapon(WeaponChoice1);
                HoldingWeapon1 = true;
                HoldingWeapon2 = false;
                HoldingWeapon3 = false;
                HoldingWeapon4 = false;
            }
        }
        else if (HoldingWeapon2 == true)
        {
            SelectWeapon(WeaponChoice1);
            HoldingWeapon1 = true;
            HoldingWeapon2 = false;
            HoldingWeapon3 = false;
            HoldingWeapon4 = false;
        }
    }

    public IEnumerator SwitchToPerk()
    {
        Camera.main.fieldOfView = 50;
        Camera.main.animation.Stop();
        yield return new WaitForSeconds(0.4f);
        // After 0.2 seconds OneFire is broadcast so the perk weapon fires once; flags one and two
        // are kept for EndSwitchToPerk.
        if (WeaponChoice3 != -1)
        {
            SelectWeapon(WeaponChoice3);
            HoldingWeapon3 = true;
            yield return new WaitForSeconds(0.2f);
            BroadcastMessage("OneFire", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void EndSwitchToPerk()
    {
        // Restores whichever of slots one or two was current before the perk; nothing happens
        // unless the perk flag is set.
        if (HoldingWeapon3 == true)
        {
         if (HoldingWeapon1 == true)
         {
             SelectWeapon(WeaponChoice1);
             HoldingWeapon1 = true;
             HoldingWeapon2 = false;
             HoldingWeapon3 = false;
             HoldingWeapon4 = false;
         }
         else if (HoldingWeapon2 == true)
         {
             SelectWeapon(WeaponChoice2);
             HoldingWeapon1 = false;
             HoldingWeapon2 = true;
             HoldingWeapon3 = false;
             HoldingWeapon4 = false;
         }
        }
    }

    public void SelectWeapon(int index)
    {

        if (FirstTime == false)
        AudioSource.PlayClipAtPoint(SwitchSound, Camera.main.transform.position);
        FirstTime = false;

        // Child order defines weapon indices: index 2 enables the third child and disables the
        // rest, and an index outside the child range, such as -1, disables every child.
        for (int i = 0; i < transform.childCount; i++)
        {
                if (i == index)
                {
                    transform.GetChild(i).gameObject.SetActiveRecursively(true);
                    if (AmmoIndex == 1)
                        FillAmmo();
                }
                else
                    transform.GetChild(i).gameObject.SetActiveRecursively(false);
        }
        BroadcastMessage("AmmoBarDrain", SendMessageOptions.DontRequireReceiver); 
    }

    public void FillAmmo()
    {
        BroadcastMessage("AmmoFill", SendMessageOptions.DontRequireReceiver);
        // Dropping below 1 stops later selections from refilling again.
        AmmoIndex--;
    }

    /// <summary>
    /// Sends the same AmmoBarDrain broadcast as SelectWeapon, without changing weapons.
    /// </summary>
    public void ResetSpeed()
    {
        BroadcastMessage("AmmoBarDrain", SendMessageOptions.DontRequireReceiver);
    }
}
