/*
 * On start, finds the GameManager, waits 0.2 seconds, calls its DestroyMe, then loads the scene at
 * build index LevelIndex; a GameManager must exist in the scene.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LoadToMenu : MonoBehaviour
{
    public int LevelIndex;

    private GameManager manager;

    public virtual IEnumerator Start()
    {
        manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
        yield return new WaitForSeconds(0.2f);
        manager.DestroyMe();
        Application.LoadLevel(LevelIndex);
    }

    public virtual void Main()
    {
    }
}
