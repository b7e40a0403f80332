/*
 * Drives a weapon stats panel made of four bars for power, speed, range and fire rate, a matching
 * set of next-upgrade bars, three circle sprites and a price label group. BeforeBuyStats resets
 * the panel to the base stats with no preview. The WeaponUpgradeStats coroutine reads
 * WeaponUpgradeStage (0 to 3) to choose which stat set is current, which is previewed, which price
 * is shown and how many circles play animation 1. Both methods write the same bars and circles, so
 * whichever ran last decides what is on screen. When UpgradeBuy is true, the coroutine also blinks
 * the price group off for one second and then clears the flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StatsBroadcast : MonoBehaviour
{
  /// <summary>
  /// Each stat has a pair of bars. The plain bar shows the current value and the NextUpgrade bar
  /// shows the next level's value. Only their x scale and the NextUpgrade renderers are changed
  /// here.
  /// </summary>
  public GameObject PowerBar;
  public GameObject PowerBarNextUpgrade;
  public GameObject SpeedBar;
  public GameObject SpeedBarNextUpgrade;
  public GameObject RangeBar;
  public GameObject RangeBarNextUpgrade;
  public GameObject FireRateBar;
  public GameObject FireRateBarNextUpgrade;
  /// <summary>
  /// Stage n plays animation 1 on the first n circles and animation 0 on the rest. For example,
  /// stage 2 puts circles 1 and 2 on animation 1 and circle 3 on animation 0.
  /// </summary>
  public PackedSprite StatsCircle01;
  public PackedSprite StatsCircle02;
  public PackedSprite StatsCircle03;
  /// <summary>
  /// These prices are shown at stages 0, 1 and 2 in that order; stage 3 shows no price.
  /// </summary>
  public int UpgradePrice01;
  public int UpgradePrice02;
  public int UpgradePrice03;
  /// <summary>
  /// The unnumbered value is the stage 0 stat, and Upgrade01 to Upgrade03 are the values for stages
  /// 1 to 3. Each stat is drawn as value / 10 on the bar's x scale, so a value of 10 gives scale 1.
  /// </summary>
  public float WeaponPower;
  public float WeaponPowerUpgrade01;
  public float WeaponPowerUpgrade02;
  public float WeaponPowerUpgrade03;
  public float WeaponSpeed;
  public float WeaponSpeedUpgrade01;
  public float WeaponSpeedUpgrade02;
  public float WeaponSpeedUpgrade03;
  public float WeaponRange;
  public float WeaponRangeUpgrade01;
  public float WeaponRangeUpgrade02;
  public float WeaponRangeUpgrade03;
  public float WeaponFireRate;
  public float WeaponFireRateUpgrade01;
  public float WeaponFireRateUpgrade02;
  public float WeaponFireRateUpgrade03;
  /// <summary>
  /// Only the values 0, 1, 2 and 3 select a stat set in WeaponUpgradeStats. Any other value leaves
  /// the bars, circles and price untouched and only turns the next-upgrade bars on.
  /// </summary>
  public int WeaponUpgradeStage;
  public TextMesh UpgradePriceText;
  public TextMesh UpgradePriceTextShadow;
  public GameObject UpgradeTextGroup;
  /// <summary>
  /// WeaponUpgradeStats reads this once, after its stage block, and sets it back to false after the
  /// blink.
  /// </summary>
  public bool UpgradeBuy;
  
  /// <summary>
  /// Shows the base stats with no upgrade preview, whatever WeaponUpgradeStage holds: the price
  /// group and next-upgrade bars are hidden and every circle plays animation 0.
  /// </summary>
  public void BeforeBuyStats ()
  {
    UpgradeTextGroup.transform.gameObject.SetActiveRecursively(false);
    // For example, a WeaponPower of 6 gives an x scale of 0.6.
    var PowerBarScaleX = WeaponPower / 10f;
    // localScale returns a Vector3 copy, so the copy is edited and assigned back; y and z keep
    // their current values.
    var PowerBarScale = PowerBar.transform.localScale;
    PowerBarScale.x = PowerBarScaleX;
    PowerBar.transform.localScale = PowerBarScale;
    var SpeedBarScaleX = WeaponSpeed / 10f;
    var SpeedBarScale = SpeedBar.transform.localScale;
    SpeedBarScale.x = SpeedBarScaleX;
    SpeedBar.transform.localScale = SpeedBarScale;
    var RangeBarScaleX = WeaponRange / 10f;
    var RangeBarScale = RangeBar.transform.localScale;
    RangeBarScale.x = RangeBarScaleX;
    RangeBar.transform.localScale = RangeBarScale;
    var FireRateBarScaleX = WeaponFireRate / 10f;
    var FireRateBarScale = FireRateBar.transform.localScale;
    FireRateBarScale.x = FireRateBarScaleX;
    FireRateBar.transform.localScale = FireRateBarScale;   
    // These stay hidden until WeaponUpgradeStats turns them on again at its start.
    PowerBarNextUpgrade.renderer.enabled = false;  
    SpeedBarNextUpgrade.renderer.enabled = false;  
    RangeBarNextUpgrade.renderer.enabled = false;  
    FireRateBarNextUpgrade.renderer.enabled = false;
    StatsCircle01.PlayAnim(0);
    StatsCircle02.PlayAnim(0);
    StatsCircle03.PlayAnim(0);
  }
  
  /// <summary>
  /// As an iterator, none of this runs until it is started with StartCoroutine. The stage blocks
  /// then run in that same frame, and only the UpgradeBuy blink waits.
  /// </summary>
  public IEnumerator WeaponUpgradeStats ()
  {
    // They are enabled before the stage check so that stages 0 to 2 show the preview; stage 3
    // hides them again.
    PowerBarNextUpgrade.renderer.enabled = true;  
    SpeedBarNextUpgrade.renderer.enabled = true;  
    RangeBarNextUpgrade.renderer.enabled = true;  
    FireRateBarNextUpgrade.renderer.enabled = true;
    
    // Stage 0 shows the base stats as current, previews the Upgrade01 values and shows
    // UpgradePrice01.
    if(WeaponUpgradeStage == 0)
    {
      UpgradeTextGroup.transform.gameObject.SetActiveRecursively(true);
      UpgradePriceText.text = UpgradePrice01.ToString() + " ?";
      // The shadow gets the same string so the two labels always match.
      UpgradePriceTextShadow.text = UpgradePrice01.ToString() + " ?";
      var PowerBarScaleX = WeaponPower / 10f;
      var PowerBarScale = PowerBar.transform.localScale;
      PowerBarScale.x = PowerBarScaleX;
      PowerBar.transform.localScale = PowerBarScale;
      var SpeedBarScaleX = WeaponSpeed / 10f;
      var SpeedBarScale = SpeedBar.transform.localScale;
      SpeedBarScale.x = SpeedBarScaleX;
      SpeedBar.transform.localScale = SpeedBarScale;
      var RangeBarScaleX = WeaponRange / 10f;
      var RangeBarScale = RangeBar.transform.localScale;
      RangeBarScale.x = RangeBarScaleX;
      RangeBar.transform.localScale = RangeBarScale;
      var FireRateBarScaleX = WeaponFireRate / 10f;
      var FireRateBarScale = FireRateBar.transform.localScale;
      FireRateBarScale.x = FireRateBarScaleX;
      FireRateBar.transform.localScale = FireRateBarScale;   
      // Preview bars use the next level's values. For example, a WeaponPowerUpgrade01 of 8 gives
      // 0.8, shown beside a current bar of 0.6 for a WeaponPower of 6.
      var PowerBarNextUpgradeScaleX = WeaponPowerUpgrade01 / 10f;
      var PowerBarNextUpgradeScale = PowerBarNextUpgrade.transform.localScale;
      PowerBarNextUpgradeScale.x = PowerBarNextUpgradeScaleX;
      PowerBarNextUpgrade.transform.localScale = PowerBarNextUpgradeScale;
      var SpeedBarNextUpgradeScaleX = WeaponSpeedUpgrade01 / 10f;
      var SpeedBarNextUpgradeScale = SpeedBarNextUpgrade.transform.localScale;
      SpeedBarNextUpgradeScale.x = SpeedBarNextUpgradeScaleX;
      SpeedBarNextUpgrade.transform.localScale = SpeedBarNextUpgradeScale;
      var RangeBarNextUpgradeScaleX = WeaponRangeUpgrade01 / 10f;
      var RangeBarNextUpgradeScale = RangeBarNextUpgrade.transform.localScale;
      RangeBarNextUpgradeScale.x = RangeBarNextUpgradeScaleX;
      RangeBarNextUpgrade.transform.localScale = RangeBarNextUpgradeScale;
      var FireRateBarNextUpgradeScaleX = WeaponFireRateUpgrade01 / 10f;
      var FireRateBarNextUpgradeScale = FireRateBarNextUpgrade.transform.localScale;
      FireRateBarNextUpgradeScale.x = FireRateBarNextUpgradeScaleX;
      FireRateBarNextUpgrade.transform.localScale = FireRateBarNextUpgradeScale;  
      StatsCircle01.PlayAnim(0);
      StatsCircle02.PlayAnim(0);
      StatsCircle03.PlayAnim(0);
    }
    
    // Stage 1 shows the Upgrade01 values as current, previews Upgrade02, shows UpgradePrice02 and
    // switches the first circle to animation 1.
    if(WeaponUpgradeStage == 1)
    {
      UpgradeTextGroup.transform.gameObject.SetActiveRecursively(true);
      UpgradePriceText.text = UpgradePrice02.ToString() + " ?";
      UpgradePriceTextShadow.text = UpgradePrice02.ToString() + " ?";
      var PowerBarScaleX = WeaponPowerUpgrade01 / 10f;
      var PowerBarScale = PowerBar.transform.localScale;
      PowerBarScale.x = PowerBarScaleX;
      PowerBar.transform.localScale = PowerBarScale;
      var SpeedBarScaleX = WeaponSpeedUpgrade01 / 10f;
      var SpeedBarScale = SpeedBar.transform.localScale;
      SpeedBarScale.x = SpeedBarScaleX;
      SpeedBar.transform.localScale = SpeedBarScale;
      var RangeBarScaleX = WeaponRangeUpgrade01 / 10f;
      var RangeBarScale = RangeBar.transform.localScale;
      RangeBarScale.x = RangeBarScaleX;
      RangeBar.transform.localScale = RangeBarScale;
      var FireRateBarScaleX = WeaponFireRateUpgrade01 / 10f;
      var FireRateBarScale = FireRateBar.transform.localScale;
      FireRateBarScale.x = FireRateBarScaleX;
      FireRateBar.transform.localScale = FireRateBarScale;   
      var PowerBarNextUpgradeScaleX = WeaponPowerUpgrade02 / 10f;
      var PowerBarNextUpgradeScale = PowerBarNextUpgrade.transform.localScale;
      PowerBarNextUpgradeScale.x = PowerBarNextUpgradeScaleX;
      PowerBarNextUpgrade.transform.localScale = PowerBarNextUpgradeScale;
      var SpeedBarNextUpgradeScaleX = WeaponSpeedUpgrade02 / 10f;
      var SpeedBarNextUpgradeScale = SpeedBarNextUpgrade.transform.localScale;
      SpeedBarNextUpgradeScale.x = SpeedBarNextUpgradeScaleX;
      SpeedBarNextUpgrade.transform.localScale = SpeedBarNextUpgradeScale;
      var RangeBarNextUpgradeScaleX = WeaponRangeUpgrade02 / 10f;
      var RangeBarNextUpgradeScale = RangeBarNextUpgrade.transform.localScale;
      RangeBarNextUpgradeScale.x = RangeBarNextUpgradeScaleX;
      RangeBarNextUpgrade.transform.localScale = RangeBarNextUpgradeScale;
      var FireRateBarNextUpgradeScaleX = WeaponFireRateUpgrade02 / 10f;
      var FireRateBarNextUpgradeScale = FireRateBarNextUpgrade.transform.localScale;
      FireRateBarNextUpgradeScale.x = FireRateBarNextUpgradeScaleX;
      FireRateBarNextUpgrade.transform.localScale = FireRateBarNextUpgradeScale; 
      StatsCircle01.PlayAnim(1);
      StatsCircle02.PlayAnim(0);
      StatsCircle03.PlayAnim(0);
    }
    
    // Stage 2 shows the Upgrade02 values as current, previews Upgrade03, shows UpgradePrice03 and
    // puts the first two circles on animation 1.
    if(WeaponUpgradeStage == 2)
    {
      UpgradeTextGroup.transform.gameObject.SetActiveRecursively(true);
      UpgradePriceText.text = UpgradePrice03.ToString() + " ?";
      UpgradePriceTextShadow.text = UpgradePrice03.ToString() + " ?";
      var PowerBarScaleX = WeaponPowerUpgrade02 / 10f;
      var PowerBarScale = PowerBar.transform.localScale;
      PowerBarScale.x = PowerBarScaleX;
      PowerBar.transform.localScale = PowerBarScale;
      var SpeedBarScaleX = WeaponSpeedUpgrade02 / 10f;
      var SpeedBarScale = SpeedBar.transform.localScale;
      SpeedBarScale.x = SpeedBarScaleX;
      SpeedBar.transform.localScale = SpeedBarScale;
      var RangeBarScaleX = WeaponRangeUpgrade02 / 10f;
      var RangeBarScale = RangeBar.transform.localScale;
      RangeBarScale.x = RangeBarScaleX;
      RangeBar.transform.localScale = RangeBarScale;
      var FireRateBarScaleX = WeaponFireRateUpgrade02 / 10f;
      var FireRateBarScale = FireRateBar.transform.localScale;
      FireRateBarScale.x = FireRateBarScaleX;
      FireRateBar.transform.localScale = FireRateBarScale;   
      var PowerBarNextUpgradeScaleX = WeaponPowerUpgrade03 / 10f;
      var PowerBarNextUpgradeScale = PowerBarNextUpgrade.transform.localScale;
      PowerBarNextUpgradeScale.x = PowerBarNextUpgradeScaleX;
      PowerBarNextUpgrade.transform.localScale = PowerBarNextUpgradeScale;
      var SpeedBarNextUpgradeScaleX = WeaponSpeedUpgrade03 / 10f;
      var SpeedBarNextUpgradeScale = SpeedBarNextUpgrade.transform.localScale;
      SpeedBarNextUpgradeScale.x = SpeedBarNextUpgradeScaleX;
      SpeedBarNextUpgrade.transform.localScale = SpeedBarNextUpgradeScale;
      var RangeBarNextUpgradeScaleX = WeaponRangeUpgrade03 / 10f;
      var RangeBarNextUpgradeScale = RangeBarNextUpgrade.transform.localScale;
      RangeBarNextUpgradeScale.x = RangeBarNextUpgradeScaleX;
      RangeBarNextUpgrade.transform.localScale = RangeBarNextUpgradeScale;
      var FireRateBarNextUpgradeScaleX = WeaponFireRateUpgrade03 / 10f;
      var FireRateBarNextUpgradeScale = FireRateBarNextUpgrade.transform.localScale;
      FireRateBarNextUpgradeScale.x = FireRateBarNextUpgradeScaleX;
      FireRateBarNextUpgrade.transform.localScale = FireRateBarNextUpgradeScale; 
      StatsCircle01.PlayAnim(1);
      StatsCircle02.PlayAnim(1);
      StatsCircle03.PlayAnim(0);
    }
    
    // Stage 3 is the last stage handled. The Upgrade03 values are current and there is no next
    // level, so the price group and preview bars are hidden and all three circles play animation
    // 1.
    if(WeaponUpgradeStage == 3)
    {
      UpgradeTextGroup.transform.gameObject.SetActiveRecursively(false);
      var PowerBarScaleX = WeaponPowerUpgrade03 / 10f;
      var PowerBarScale = PowerBar.transform.localScale;
      PowerBarScale.x = PowerBarScaleX;
      PowerBar.transform.localScale = PowerBarScale;
      var SpeedBarScaleX = WeaponSpeedUpgrade03 / 10f;
      var SpeedBarScale = SpeedBar.transform.localScale;
      SpeedBarScale.x = SpeedBarScaleX;
      SpeedBar.transform.localScale = SpeedBarScale;
      var RangeBarScaleX = WeaponRangeUpgrade03 / 10f;
      var RangeBarScale = RangeBar.transform.localScale;
      RangeBarScale.x = RangeBarScaleX;
      RangeBar.transform.localScale = RangeBarScale;
      var FireRateBarScaleX = WeaponFireRateUpgrade03 / 10f;
      var FireRateBarScale = FireRateBar.transform.localScale;
      FireRateBarScale.x = FireRateBarScaleX;
      FireRateBar.transform.localScale = FireRateBarScale;   
      PowerBarNextUpgrade.renderer.enabled = false;  
      SpeedBarNextUpgrade.renderer.enabled = false;  
      RangeBarNextUpgrade.renderer.enabled = false;  
      FireRateBarNextUpgrade.renderer.enabled = false;
      StatsCircle01.PlayAnim(1);
      StatsCircle02.PlayAnim(1);
      StatsCircle03.PlayAnim(1);
    }
    
    // After a buy, the price group blinks: it is hidden for one second and then shown again for
    // stages below 3.
    if(UpgradeBuy)
    {
      // At stage 3 the price group stays hidden after the blink, as the stage block left it.
      UpgradeTextGroup.transform.gameObject.SetActiveRecursively(false);
      // The coroutine is suspended here, so a change to WeaponUpgradeStage during this second
      // decides whether the group comes back.
      yield return new WaitForSeconds(1f);
      UpgradeTextGroup.transform.gameObject.SetActiveRecursively(WeaponUpgradeStage != 3);
      // The flag is cleared only after the wait. If the coroutine is stopped during that second,
      // the flag stays true.
      UpgradeBuy = false;
    }    
  }
}
