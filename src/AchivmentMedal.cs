/*
 * Dims a medal sprite, then reads one saved achievement flag from PlayerPrefs and brightens the
 * sprite if that flag is 1. Which achievement is read depends on which bool is ticked on the
 * component. Start runs the dim-then-check sequence once.
 */
using UnityEngine;
using System;
[System.Serializable]
public class AchivmentMedal : MonoBehaviour
{

	public PackedSprite MedalSprite;
	
	public bool PuppetLover;
	public bool Untouchable;
	public bool PuppetSlayer;
	public bool PuppetMaster;
	public bool LegendaryPuppeteer;
	public bool ChampionOfJanitors;
	public bool PuppetTerminator;
	public bool FullyStocked;
	public bool Survivor;
	public bool FloorCleaner;
	public bool JanitorOfTheYear;
	public bool FilthyRich;
	public bool SuperStar;
	public bool Perky;
	public bool Potofgold;
	
	/// <summary>
	/// Value read from PlayerPrefs for the selected achievement; it stays 0 when no bool is ticked
	/// or the key was never saved.
	/// </summary>
	public int MedalWon;

	public virtual void  Start (){
		MedalSprite.SetColor(new Color(255,255,255,0.2f));
		Medal();
	}

	public virtual void  TurnOnMedal (){
		MedalSprite.SetColor(new Color(255,255,255,1));
	}
	
	/// <summary>
	/// If several bools are ticked, each matching key is read in turn and the last one checked
	/// (lowest in this list) wins.
	/// </summary>
	public virtual void  Medal (){
		
		if(PuppetLover){
			MedalWon = PlayerPrefs.GetInt("Puppet Lover");
		}
		
		if(Untouchable){
			MedalWon = PlayerPrefs.GetInt("Untouchable");
		}
		
		if(PuppetSlayer){
			MedalWon = PlayerPrefs.GetInt("Puppet Slayer");
		}	
		
		if(PuppetMaster){
			MedalWon = PlayerPrefs.GetInt("Puppet Master");
		}
		
		if(LegendaryPuppeteer){
			MedalWon = PlayerPrefs.GetInt("Legendary Puppeteer");
		}
		
		if(ChampionOfJanitors){
			MedalWon = PlayerPrefs.GetInt("Champion Of Janitors");
		}
		
		if(PuppetTerminator){
			MedalWon = PlayerPrefs.GetInt("Puppet Terminator");
		}
		
		if(FullyStocked){
			MedalWon = PlayerPrefs.GetInt("Fully Stocked");
		}
		
		if(Survivor){
			MedalWon = PlayerPrefs.GetInt("Survivor");
		}
		
		if(FloorCleaner){
			MedalWon = PlayerPrefs.GetInt("Floor Cleaner");
		}
		
		if(JanitorOfTheYear){
			MedalWon = PlayerPrefs.GetInt("Janitor Of The Year");
		}
		
		if(FilthyRich){
			MedalWon = PlayerPrefs.GetInt("Filthy Rich");
		}
		
		if(SuperStar){
			MedalWon = PlayerPrefs.GetInt("Super Star");
		}
		
		if(Perky){
			MedalWon = PlayerPrefs.GetInt("Perky");
		}
		
		if(Potofgold){
			MedalWon = PlayerPrefs.GetInt("Pot of gold");
		}
		
		// Only exactly 1 lights the medal; any other value leaves the dimmed colour set in Start.
		if(MedalWon == 1){
			TurnOnMedal();
		}
	}
	
}
