/*
 * Shows the saved Player Money value with a $ suffix on both the main and shadow text meshes. It
 * rereads PlayerPrefs every frame, so saved changes show on the next frame.
 */
using System;
[Serializable]
public class MoneyLevel : UnityEngine.MonoBehaviour
{
    public UnityEngine.TextMesh StoreMoneytext;
    public UnityEngine.TextMesh StoreMoneytextShadow;
    public int Money;
    public virtual void Awake()
    {
        Money = UnityEngine.PlayerPrefs.GetInt("Player Money");
    }
    public virtual void Update()
    {
        Money = UnityEngine.PlayerPrefs.GetInt("Player Money");
        StoreMoneytext.text = (Money.ToString() +"$") ;
        StoreMoneytextShadow.text = (Money.ToString() + "$");
    }
}
