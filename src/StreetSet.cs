/*
 * Keeps the cover and spawn point transforms in one of three fixed layouts, chosen from Target's
 * local position and rechecked every five seconds, and spawns enemies at random points through
 * CentralControl. Awake finds the GameManager, sets Street and sets TrashShoterLive to false.
 * Start applies the default layout before the repeating check begins. SpawnTrash sets
 * TrashShoterLive to true and adds one to both enemy counters for each spawn it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class StreetSet : MonoBehaviour
{
	public Transform Target;
	public Transform Cover01last;
	public Transform Cover02last;
	public Transform Cover01;
	public Transform Cover02;
	public Transform Cover03;
	public Transform Cover04;
	public Transform Cover05;
	public Transform Cover06;
	public Transform SpawnPoint00;
	public Transform SpawnPoint01;
	public Transform SpawnPoint02;
	public Transform SpawnPoint03;
	public Transform SpawnPoint04;
	public Transform SpawnPoint05;
	public Transform SpawnPoint06;
	public Transform TrashSpawnPoint01;
	public Transform TrashSpawnPoint02;
	public Transform TrashSpawnPoint03;
	/// <summary>
	/// SpawnTrash picks from this array; Random.Range(0, 0) returns 0, so an empty array makes the
	/// index throw.
	/// </summary>
	public Transform[] SpawnPoints;
	public UnityScript.Lang.Array SpawnNumbers = new UnityScript.Lang.Array();
	public CentralController CentralControl;
	private GameManager manager;
	/// <summary>
	/// SpawnPick and SpawnLength keep the index and array length from the latest SpawnTrash call.
	/// </summary>
	public int SpawnPick;
	public int SpawnLength;
	public virtual void Awake()
	{
		// FindObjectOfType returns null when no GameManager exists, and the next line would then
		// throw.
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		manager.Street = true;
		manager.TrashShoterLive = false;
	}
	public virtual void Start()
	{
		DefultCoverPoints();
		// The method is looked up by name, first after 2 seconds and then every 5; renaming
		// MoveCoverPoints stops these calls without a compile error.
		InvokeRepeating("MoveCoverPoints", 2f, 5f);
		manager = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		manager.Street = true;
	}
	/// <summary>
	/// SpawnPoint03 is not placed here, so in this layout it keeps whatever position it had last.
	/// </summary>
	public virtual void DefultCoverPoints()
	{
		Cover01last.transform.localPosition = new Vector3(-2.4f, -0.4f, -34f);
		Cover02last.transform.localPosition = new Vector3(11f, -0.4f, -27f);
		Cover01.transform.localPosition = new Vector3(-9f, -0.4f, -22f);
		Cover02.transform.localPosition = new Vector3(13f, -0.4f, -9f);
		Cover03.transform.localPosition = new Vector3(-13f, -0.4f, -3f);
		Cover04.transform.localPosition = new Vector3(21f, -0.4f, -21f);
		Cover05.transform.localPosition = new Vector3(-8f, -0.4f, 8f);
		Cover06.transform.localPosition = new Vector3(4f, -0.4f, -9f);
		SpawnPoint00.transform.localPosition = new Vector3(-34f, 0f, 67f);
		SpawnPoint01.transform.localPosition = new Vector3(20f, 0f, 41f);
		SpawnPoint02.transform.localPosition = new Vector3(24f, 0f, 13f);
		SpawnPoint04.transform.localPosition = new Vector3(27f, 0f, 40f);
		SpawnPoint05.transform.localPosition = new Vector3(19f, 0f, 81f);
		SpawnPoint06.transform.localPosition = new Vector3(-34f, 0f, 87f);
		TrashSpawnPoint01.transform.localPosition = new Vector3(-15.7f, 1f, -19f);
		TrashSpawnPoint02.transform.localPosition = new Vector3(26f, 1f, -3.6f);
		TrashSpawnPoint03.transform.localPosition = new Vector3(-17.5f, 1f, 36.3f);
	}
	/// <summary>
	/// Picks a layout: z above 85 with x above -36 gives the first; otherwise x above -36 gives the
	/// default; otherwise the last. Example: Target at (0, 0, 90) takes the first, (0, 0, 50) the
	/// default, and (-40, 0, 90) passes the z test, fails the x test and ends in the last layout.
	/// </summary>
	public virtual void MoveCoverPoints()
	{
		if (!(Target.transform.localPosition.z <= 85))
		{
			if (!(Target.transform.localPosition.x <= -36))
			{
				Cover01last.transform.localPosition = new Vector3(-5f, -0.4f, 36f);
				Cover02last.transform.localPosition = new Vector3(7f, -0.4f, 24f);
				Cover01.transform.localPosition = new Vector3(-19f, -0.4f, 17f);
				Cover02.transform.localPosition = new Vector3(18f, -0.4f, 13f);
				Cover03.transform.localPosition = new Vector3(-7f, -0.4f, 1f);
				Cover04.transform.localPosition = new Vector3(7f, -0.4f, 65f);
				Cover05.transform.localPosition = new Vector3(-23f, -0.4f, 32f);
				Cover06.transform.localPosition = new Vector3(21f, -0.4f, 31f);
				SpawnPoint00.transform.localPosition = new Vector3(-40f, 0f, -15f);
				SpawnPoint01.transform.localPosition = new Vector3(-11f, 0f, -41f);
				SpawnPoint02.transform.localPosition = new Vector3(24f, 0f, 15f);
				SpawnPoint04.transform.localPosition = new Vector3(5f, 0f, -41f);
				SpawnPoint05.transform.localPosition = new Vector3(40f, 0f, -5f);
				SpawnPoint06.transform.localPosition = new Vector3(-34f, 0f, 15f);
				TrashSpawnPoint01.transform.localPosition = new Vector3(-17.3f, 1f, 36f);
				TrashSpawnPoint02.transform.localPosition = new Vector3(25.4f, 1f, 61.14f);
				TrashSpawnPoint03.transform.localPosition = new Vector3(12.4f, 1f, 98f);
				return;
			}
		}
		// Reached when z is at most 85 or x is at most -36; an x above -36 here means z was the
		// reason.
		if ((Target.transform.localPosition.x > -36))
		{
			DefultCoverPoints();
			return;
		}
		// Any x at or below -36 lands here, whatever z is.
		Cover01last.transform.localPosition = new Vector3(-43f, -0.4f, 56f);
		Cover02last.transform.localPosition = new Vector3(-37f, -0.4f, 44f);
		Cover01.transform.localPosition = new Vector3(-46f, -0.4f, 37f);
		Cover02.transform.localPosition = new Vector3(-31f, -0.4f, 63f);
		Cover03.transform.localPosition = new Vector3(-10f, -0.4f, 68f);
		Cover04.transform.localPosition = new Vector3(7f, -0.4f, 65f);
		Cover05.transform.localPosition = new Vector3(-23f, -0.4f, 32f);
		Cover06.transform.localPosition = new Vector3(-16f, -0.4f, 48f);
		SpawnPoint00.transform.localPosition = new Vector3(-40f, 0f, -15f);
		SpawnPoint01.transform.localPosition = new Vector3(-11f, 0f, -41f);
		SpawnPoint02.transform.localPosition = new Vector3(4f, 0f, 16f);
		// Only this layout moves SpawnPoint03.
		SpawnPoint03.transform.localPosition = new Vector3(66f, 0f, -6f);
		SpawnPoint04.transform.localPosition = new Vector3(5f, 0f, -41f);
		SpawnPoint05.transform.localPosition = new Vector3(40f, 0f, -5f);
		SpawnPoint06.transform.localPosition = new Vector3(66f, 0f, -47f);
		TrashSpawnPoint01.transform.localPosition = new Vector3(-47f, 1f, 70.2f);
		TrashSpawnPoint02.transform.localPosition = new Vector3(25.4f, 1f, 61.14f);
		TrashSpawnPoint03.transform.localPosition = new Vector3(12.4f, 1f, 98f);
	}
	public virtual void SpawnTrash()
	{
		SpawnLength = System.Linq.Enumerable.Count( SpawnPoints);
		// The int overload excludes the max, so with 3 points the pick is 0, 1 or 2.
		SpawnPick = UnityEngine.Random.Range(0, SpawnLength);
		// Takes the point's world position but this object's rotation.
		Vector3 spawnPoint = SpawnPoints[SpawnPick].transform.position;
		// The coroutine runs on CentralControl, so it belongs to that component and stops if that
		// object is disabled or destroyed.
		CentralControl.StartCoroutine(CentralControl.SpawnPrefab(spawnPoint, this.transform.rotation));
		manager.TrashShoterLive = true;
		// The counters rise at once, without waiting for the coroutine to spawn anything.
		manager.EnemysOnScreen = manager.EnemysOnScreen + 1;
		manager.EnemysSpawned = manager.EnemysSpawned + 1;
	}
}
