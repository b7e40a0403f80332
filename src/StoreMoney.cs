/*
 * Shows the saved player money with a dollar sign on a text and its shadow. It re-reads
 * PlayerPrefs every frame, so changes appear at once.
 */
using UnityEngine;

[System.Serializable]
public class StoreMoney : MonoBehaviour
{
  public TextMesh StoreMoneytext;
  public TextMesh StoreMoneytextShadow;
  public int Money;

	public void Awake ()
  {
    Money = PlayerPrefs.GetInt("Player Money");
	}
  
  public void Update ()
  {
    Money = PlayerPrefs.GetInt("Player Money");
    StoreMoneytext.text = Money.ToString() + "$";
    StoreMoneytextShadow.text = Money.ToString() + "$";
  }
}
