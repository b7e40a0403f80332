/*
 * Turns on global fog only while this camera renders and restores the earlier fog flag afterward,
 * so other cameras keep their own setting. CamSetting separately sets fog density, far clip
 * distance and a matching grey fog and background colour from the night flags.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof(Camera))]
[AddComponentMenu ("Rendering/Fog Layer")]

public class  FogLayer : MonoBehaviour 
{
	private bool revertFogState;
	public Camera maincam;
	public bool StreetNight = false;
	public bool CorridorNight = false;
	public bool LobbyNight = false;
	
	public void OnPreRender()
    {
        // Saved before being overwritten so that OnPostRender can put it back.
        revertFogState = RenderSettings.fog;
        RenderSettings.fog = enabled;
    }
	
	public void CamSetting()
	{
		
		RenderSettings.fogDensity = 0.05f;
		maincam.farClipPlane = 60f;
		
		if (StreetNight == true)
		{
			RenderSettings.fogDensity = 0.04f;
			maincam.farClipPlane = 60f;
		}

		if (CorridorNight == true)
		{
			RenderSettings.fogDensity = 0.06f; 
			maincam.farClipPlane = 70f;
		}
		
		// The checks run in order, so later flags win: Street and Corridor both set give density
		// 0.06 and clip 70.
		if (LobbyNight == true)
		{
			RenderSettings.fogDensity = 0.05f; 
			maincam.farClipPlane = 70f;
		}
		
		RenderSettings.fogColor = new Color (0.2f,0.2f,0.2f);
		maincam.backgroundColor = new Color (0.2f,0.2f,0.2f);

	}
	
	public void OnPostRender()
	{
		RenderSettings.fog = revertFogState;
	}
}
