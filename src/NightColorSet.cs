/*
 * Marks the scene as night for the weapon sprites, the music and the shared GameManager, where
 * StageNight takes precedence over StreetNight. Start sets the sprite and music flags again. It
 * enables the fog layer and calls CamSetting only when the manager is in both zombie and survival
 * mode.
 */
using System;
[Serializable]
public class NightColorSet : UnityEngine.MonoBehaviour
{
    public spritesweaponselect SpriteWeapons;
    public Music Music;
    public bool StageNight;
    public bool StreetNight;
    public FogLayer FogScript;
    GameManager manager;
    public virtual void Awake()
    {
        manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        SpriteWeapons.Night = true;
        this.Music.Night = true;
        if (StageNight) manager.StageNight = true;
        else
        if (StreetNight) manager.StreetNight = true;
    }
    public virtual void Start()
    {
        bool isNight = true;
        SpriteWeapons.Night = isNight;
        this.Music.Night = isNight;
        if (manager.ZombieMode == isNight && manager.SurvivalMode == isNight)
        {
            FogScript.enabled = isNight;
            FogScript.CamSetting();
        }
    }
}
