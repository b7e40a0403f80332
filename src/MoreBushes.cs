/*
 * Hides this object and its children at Start. It shows them again only when the saved GameLevel
 * is above LevelOpens; equal values stay hidden.
 */
using System;
[Serializable]
public class MoreBushes : UnityEngine.MonoBehaviour
{
    public int LevelIndex;
    public int LevelOpens;
    public virtual void Awake()
    {
        LevelIndex = UnityEngine.PlayerPrefs.GetInt("GameLevel");
    }
    public virtual void Start()
    {
        this.gameObject.SetActiveRecursively(false);
        if (LevelIndex > LevelOpens) this.gameObject.SetActiveRecursively(true);
    }
}
