/*
 * Holds a menu swap that other scripts trigger. Start hides MenuSelection, and SwitchMenus waits
 * 0.3 seconds, then shows it and hides CurrentMenu.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuSelectMenuBroadcast : MonoBehaviour
{
	public GameObject MenuSelection;

	public GameObject CurrentMenu;

	public MainMenuSelectMenuBroadcast()
	{
	}

	public virtual void Start()
	{
		MenuSelection.transform.gameObject.SetActiveRecursively(false);
	}

	public virtual System.Collections.IEnumerator SwitchMenus()
	{
		yield return new UnityEngine.WaitForSeconds(0.3f);
		MenuSelection.transform.gameObject.SetActiveRecursively(true);
		CurrentMenu.transform.gameObject.SetActiveRecursively(false);
	}
}
