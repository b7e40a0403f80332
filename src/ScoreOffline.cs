/*
 * Reads three level scores and six map kill records from PlayerPrefs when the scene starts and
 * writes each as text into its matching TextMesh. The MapSelection keys are the ones the survival
 * win screen fills with kill counts, so this shows the last recorded value for each map.
 */
using UnityEngine;
using System;
[System.Serializable]
public class ScoreOffline : MonoBehaviour
{
	
	public TextMesh OverallScoreText01;
	public TextMesh OverallScoreText02;
	public TextMesh OverallScoreText03;
	
	public int OverallScore01;
	public int OverallScore02;
	public int OverallScore03;
	
	public int MapSelection01;
	public TextMesh MapSelectionText01;
	
	public int MapSelection02;
	public TextMesh MapSelectionText02;
	
	public int MapSelection03;
	public TextMesh MapSelectionText03;
	
	public int MapSelection04;
	public TextMesh MapSelectionText04;
	
	/// <summary>
	/// This key is shared by both zombie-mode maps in the win screen's writes.
	/// </summary>
	public int MapSelectionZ;
	public TextMesh MapSelectionTextZ;
	
	public int MapSelection11;
	public TextMesh MapSelectionText11;
	
	public virtual void  Start (){
		Score();
	}

	/// <summary>
	/// Keys never saved read as 0, so an unplayed map shows "0". Every TextMesh field must be
	/// assigned, or the first unassigned one throws.
	/// </summary>
	public virtual void  Score (){
		OverallScore01 = PlayerPrefs.GetInt("L01");
		OverallScoreText01.text = OverallScore01.ToString();
		
		OverallScore02 = PlayerPrefs.GetInt("L02");
		OverallScoreText02.text = OverallScore02.ToString();
		
		OverallScore03 = PlayerPrefs.GetInt("L03");
		OverallScoreText03.text = OverallScore03.ToString();
		
		MapSelection01 = PlayerPrefs.GetInt("MapSelection01");
		MapSelectionText01.text = MapSelection01.ToString();
		
		MapSelection02 = PlayerPrefs.GetInt("MapSelection02");
		MapSelectionText02.text = MapSelection02.ToString();
		
		MapSelection03 = PlayerPrefs.GetInt("MapSelection03");
		MapSelectionText03.text = MapSelection03.ToString();
		
		MapSelection04 = PlayerPrefs.GetInt("MapSelection04");
		MapSelectionText04.text = MapSelection04.ToString();
		
		MapSelectionZ = PlayerPrefs.GetInt("MapSelectionZ");
		MapSelectionTextZ.text = MapSelectionZ.ToString();
		
		MapSelection11 = PlayerPrefs.GetInt("MapSelection11");
		MapSelectionText11.text = MapSelection11.ToString();
				
	}
	
}
