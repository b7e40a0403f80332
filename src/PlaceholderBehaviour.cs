using System;
/// <summary>
/// A MonoBehaviour with no fields or logic; its constructor and Main are empty.
/// </summary>
[Serializable]
public class PlaceholderBehaviour : UnityEngine.MonoBehaviour
{
	public PlaceholderBehaviour()
	{
	}

	public virtual void Main()
	{
	}
}
