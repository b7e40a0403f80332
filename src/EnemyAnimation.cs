/*
 * Assigns end-of-clip behaviour to each listed state of an enemy's legacy Animation in Awake, so
 * it is set before any playback starts. Run, walk and attack states repeat, while death, hit,
 * throw and duck states freeze on their last frame. An extra upper-body copy of the hit clip is
 * added on its own layer, so hits can overlay locomotion.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyAnimation : MonoBehaviour
{
    public virtual void Awake()
    {
        // This is the fallback for states not listed. A name below that is missing from the
        // component makes the indexer return null, and Awake throws here.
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
        animation["new_CapeWondering"].wrapMode = WrapMode.ClampForever;
        animation["new_death_BoxingMiddle"].wrapMode = WrapMode.ClampForever;
        animation["new_death_BoxingUperCut"].wrapMode = WrapMode.ClampForever;
        animation["new_death_Electric"].wrapMode = WrapMode.ClampForever;
        animation["new_death_Fire"].wrapMode = WrapMode.ClampForever;
        animation["new_death_LeafBlower"].wrapMode = WrapMode.ClampForever;
        // Creates hit1UpperBody from hit1's clip. The three lines after it depend on this state
        // already existing.
        animation.AddClip(animation["hit1"].clip, "hit1UpperBody");
        animation["hit1UpperBody"].AddMixingTransform(transform.Find("RIG_P_ PelvisBone01/RIG_P_ Spine1/RIG_P_ Spine2"));
        animation["hit1UpperBody"].wrapMode = WrapMode.ClampForever;
        // With the Spine2 mixing transform, only the torso chain is driven, and layer 10 takes
        // priority over layer 0, which leaves the legs to the base clip.
        animation["hit1UpperBody"].layer = 10;
    }

    public virtual void Main()
    {
    }

    public float minimumRunSpeed = 2f;

    private AnimationState hit1;
}
