/*
 * Configures an enemy's legacy Animation in Awake, before other scripts can start a clip. The
 * shared enemy states, plus the zombie attack, walk and get-up states, get their wrap modes. The
 * hit clip is then copied into a torso-only state on a higher layer.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyAnimationZombie : MonoBehaviour
{
    public virtual void Awake()
    {
        // The default mode is set first and the per-name overrides follow. Each name has to exist
        // on the component, or the lookup returns null and Awake throws.
        animation.wrapMode = WrapMode.Loop;
        animation["attack1"].wrapMode = WrapMode.Loop;
        animation["death1"].wrapMode = WrapMode.ClampForever;
        animation["death1Head"].wrapMode = WrapMode.ClampForever;
        animation["death_fallbackLONG"].wrapMode = WrapMode.ClampForever;
        animation["death_fallbackLONGnoHead"].wrapMode = WrapMode.ClampForever;
        animation["death_fallbacksmall"].wrapMode = WrapMode.ClampForever;
        animation["death_flyup"].wrapMode = WrapMode.ClampForever;
        animation["death_KatanaHeadoff"].wrapMode = WrapMode.ClampForever;
        animation["death_laughgas"].wrapMode = WrapMode.Loop;
        animation["death_pincers"].wrapMode = WrapMode.ClampForever;
        animation["deathhead_fallforward"].wrapMode = WrapMode.ClampForever;
        animation["hit1"].wrapMode = WrapMode.ClampForever;
        animation["run1"].wrapMode = WrapMode.Loop;
        animation["strong_attack"].wrapMode = WrapMode.Loop;
        animation["strong_walk"].wrapMode = WrapMode.Loop;
        animation["throw"].wrapMode = WrapMode.ClampForever;
        animation["throw_short"].wrapMode = WrapMode.ClampForever;
        animation["winningJoy"].wrapMode = WrapMode.Loop;
        animation["duck"].wrapMode = WrapMode.ClampForever;
        animation["jumper"].wrapMode = WrapMode.Loop;
        animation["runSuicide"].wrapMode = WrapMode.Loop;
        animation["Zombie_attack"].wrapMode = WrapMode.Loop;
        // Both get-up states clamp, so the zombie stays in the final standing pose until another
        // clip is played.
        animation["Zombie_fallGetup"].wrapMode = WrapMode.ClampForever;
        animation["Zombie_walk"].wrapMode = WrapMode.Loop;
        animation["Zombie_SitGetup"].wrapMode = WrapMode.ClampForever;
        // The copy must exist before the next lines fetch hit1UpperBody. Its layer 10 and Spine2
        // mask let it play over a walk.
        animation.AddClip(animation["hit1"].clip, "hit1UpperBody");
        animation["hit1UpperBody"].AddMixingTransform(transform.Find("RIG_P_ PelvisBone01/RIG_P_ Spine1/RIG_P_ Spine2"));
        animation["hit1UpperBody"].wrapMode = WrapMode.ClampForever;
        animation["hit1UpperBody"].layer = 10;
    }

    public virtual void Main()
    {
    }

    public float minimumRunSpeed = 2f;

    private AnimationState hit1;
}
