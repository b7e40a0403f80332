/*
 * Loads the scene at build index LevelIndex as soon as the component starts, with no delay.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LoadScreenToStore : MonoBehaviour
{
    public int LevelIndex;

    public virtual void Start()
    {
        LoadToLevel();
    }

    public virtual void LoadToLevel()
    {
        Application.LoadLevel(LevelIndex);
    }

    public virtual void Main()
    {
    }
}
