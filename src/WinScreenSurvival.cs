/*
 * After a short delay, reads the run's kills, headshots and accuracy from PlayerPrefs and saves
 * the kill count under a key picked by map and zombie mode. It then counts each number up on
 * screen, one after the other. A touch that begins at any point jumps all three to their final
 * values. Continue turns true once the counts are done or skipped.
 */
using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class WinScreenSurvival : MonoBehaviour
{
	
	/// <summary>
	/// Each stat has a target read from PlayerPrefs and a numbered counter that climbs toward it
	/// for display.
	/// </summary>
	public float PuppetsDown;
	public float PuppetsDown01;
	public PackedSprite PuppetsDownSprite01;
	public TextMesh PuppetsDownText01;
	
	public float HeadShots;
	public float HeadShots02;
	public PackedSprite HeadShotsSprite02;
	public TextMesh HeadShotsText02;
	
		public float Accuracy;
	public float Accuracy03;	
	public PackedSprite AccuracySprite03;
	public TextMesh AccuracyText03;
	
	/// <summary>
	/// False while counting, true once all three counters are shown at their targets.
	/// </summary>
	public bool Continue;
	public FadeController FadeSprite;
	
	AudioSource myAudio;
	public int Music;
	public MusicWin WinMusic;
			
	GameManager manager;
	public int kills;
	
	public virtual void  Awake(){
		myAudio = audio;
		Music = PlayerPrefs.GetInt("MusicOn");
	}

	public virtual void  Start (){
		manager = (GameManager)FindObjectOfType(typeof(GameManager));
		StartCoroutine(WeaponCutScene());
	}

	public virtual void  OnDisable (){
	}

	/// <summary>
	/// For the one identifier checked, records the achievement as earned and sets its report key to
	/// 0; other identifiers are ignored.
	/// </summary>
	public virtual void reportAchievementFinished(string identifier){
		if(identifier == "1160372"){
			PlayerPrefs.SetInt("YOUR THE BOSS",1);
			PlayerPrefs.SetInt("Report YOUR THE BOSS",0);
		}
	}

	public virtual void reportAchievementFailed(string error){
		Debug.Log("reportAchievementFailed: " + error);
	}

	public IEnumerator  WeaponCutScene (){
		
		yield return new WaitForSeconds(0.4f);
		Continue = false;

		kills = PlayerPrefs.GetInt("Kills");
		
		PuppetsDown = PlayerPrefs.GetInt("Kills");
		PuppetsDown01 = 0;
		
		HeadShots = PlayerPrefs.GetInt("HeadKills");
		HeadShots02 = 0;
		
		Accuracy = PlayerPrefs.GetInt("Accuracy");
		Accuracy03 = 0;
		
		// Maps 1, 3 and 11 store kills whatever the mode, while maps 2 and 4 store under
		// MapSelectionZ in zombie mode, each 0.2 seconds after the reads. Any other map saves
		// nothing.
		if(manager.MapSelection == 1){
			yield return new WaitForSeconds(0.2f);
			PlayerPrefs.SetInt("MapSelection01",kills);
		}
		
		if(manager.MapSelection == 2 && !manager.ZombieMode){
			yield return new WaitForSeconds(0.2f);
			PlayerPrefs.SetInt("MapSelection02",kills);
		}
				
		if(manager.MapSelection == 2 && manager.ZombieMode == true){
			yield return new WaitForSeconds(0.2f);
			PlayerPrefs.SetInt("MapSelectionZ",kills);
		}
			
		if(manager.MapSelection == 3){
			yield return new WaitForSeconds(0.2f);
			PlayerPrefs.SetInt("MapSelection03",kills);
		}
		
		if(manager.MapSelection == 4 && !manager.ZombieMode){
			yield return new WaitForSeconds(0.2f);
			PlayerPrefs.SetInt("MapSelection04",kills);
		}
			
		if(manager.MapSelection == 11){
			yield return new WaitForSeconds(0.2f);
			PlayerPrefs.SetInt("MapSelection11",kills);
		}
		
		if(manager.MapSelection == 4 && manager.ZombieMode == true){
			yield return new WaitForSeconds(0.2f);
			PlayerPrefs.SetInt("MapSelectionZ",kills);
		}

		yield return new WaitForSeconds(0.2f);
		StartCoroutine(LevelComplete());
	}

	public IEnumerator  LevelComplete (){
		
	// Step size follows frame time: at 60 fps deltaTime is about 0.0167, so 100 times that rounds
	// to 2 per step. With a target of 50, 49 + 2 = 51 is clamped to 50. The text updates after the
	// wait.
	while(PuppetsDown01 < PuppetsDown){
      PuppetsDown01 += Mathf.Round(100 * Time.deltaTime * 1);
      if (!(PuppetsDown01 <= PuppetsDown)){
      	PuppetsDown01 = PuppetsDown;
      }
      yield return new WaitForSeconds(0.001f);
      PuppetsDownText01.text = PuppetsDown01.ToString();
    }
		
	while(HeadShots02 < HeadShots){
      HeadShots02 += Mathf.Round(100 * Time.deltaTime * 1);
      if (!(HeadShots02 <= HeadShots)){
      	HeadShots02 = HeadShots;
      }      
      yield return new WaitForSeconds(0.001f);
      HeadShotsText02.text = HeadShots02.ToString();
    }
	
	// Accuracy climbs by exactly 1 per step and is shown with a percent sign.
	while(Accuracy03 < Accuracy){
      Accuracy03 += 1;	      
      if (!(Accuracy03 <= Accuracy)){
      	Accuracy03 = Accuracy;
      	if (!(Accuracy03 <= 100)){
      		Accuracy03 = 100;
      	}
      }      
      yield return new WaitForSeconds(0.001f);
      AccuracyText03.text = Accuracy03.ToString()+" %";
    }
    Continue = true;
	}

	/// <summary>
	/// Setting each counter to its target makes the matching loop in LevelComplete end at its next
	/// check.
	/// </summary>
	public IEnumerator  SkipCount (){
		
		PuppetsDown01 = PuppetsDown;
      	PuppetsDownText01.text = PuppetsDown01.ToString();
		
		yield return new WaitForSeconds(0.01f);
		
		HeadShots02 = HeadShots;    
      	HeadShotsText02.text = HeadShots02.ToString();
		
		yield return new WaitForSeconds(0.01f);
		
		Accuracy03 = Accuracy;    
      	AccuracyText03.text = Accuracy03.ToString()+" %";
	  
	  	Continue = true;
	  	
	}

	public virtual void  Update (){
		
		// Each touch that begins this frame starts its own SkipCount.
		foreach(var touch in Input.touches)
			{   
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				if(touch.phase == TouchPhase.Began)
				{
					StartCoroutine(SkipCount());
				}
		}
		
	}

}
