/*
 * On start, runs a coroutine that waits 0.2 seconds and then loads the scene at build index
 * LevelIndex.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LoadingToWinStats : MonoBehaviour
{
    public int LevelIndex;

    public virtual void Start()
    {
        StartCoroutine_Auto(LoadLevelWin());
    }

    public virtual IEnumerator LoadLevelWin()
    {
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(LevelIndex);
    }

    public virtual void Main()
    {
    }
}
