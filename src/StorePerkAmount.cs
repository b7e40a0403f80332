/*
 * Sets two perk labels, each drawn as a text plus its shadow. The amount label shows a number or
 * is blanked. The slot label is blanked at Start and by PerkAmountSlotText.
 */
using UnityEngine;

[System.Serializable]
public class StorePerkAmount : MonoBehaviour
{
  public TextMesh PerkAmounttext;
  public TextMesh PerkAmounttextShadow;
  public TextMesh PerkAmountSlottext;
  public TextMesh PerkAmountSlottextShadow;
  public int PerkAmount;
  
  public void Start ()
  {
    PerkAmountSlottext.text = " ";
    PerkAmountSlottextShadow.text = " ";
	}
  
  public void PerkAmountText (int PerkAmount)
  {
    PerkAmounttext.text = PerkAmount.ToString();
    PerkAmounttextShadow.text = PerkAmount.ToString();
	}
  
  public void PerkAmountTextLock ()
  {
    PerkAmounttext.text = " ";
    PerkAmounttextShadow.text = " ";
	}
  
  public void PerkAmountSlotText (int PerkAmount)
  {
    PerkAmountSlottext.text = " ";
    PerkAmountSlottextShadow.text = " ";
	}
}
