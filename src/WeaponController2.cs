/*
 * Drives a short-range weapon that damages every collider the overlap finds inside a forward cone
 * and, for most weapon types, also breaks destructible sprites along a ray. SecondStart sets the
 * ammo, loads upgrade-stage stats for the spray weapon, caches the transform and audio source, and
 * sets the player's speeds through AmmoBarDrain. OneFire paces shots and starts FireOneShot.
 * FireOneShot reserves a bullet in shotsPending, applies damage after short waits, updates the
 * manager's hit and shot counts and starts Reload once the clip is empty.
 */
using System;using UnityEngine;
[Serializable]
public class WeaponController2: MonoBehaviour {
public float damage= 5f;
public float WeaponSpeed;
public float range= 100f;
public float fireRate= 0.05f;
public float Recoil= 0.1f;
public int bulletsPerClip= 30;

public int clips= 30;
public int MaxClipsAmmo= 30;
public float reloadTime= 2f;

public int Bulletspeed= 1000;

public Transform Gunposition;
public int bulletsLeft;
private int clipsLeft;

private float nextFireTime;
// Shots FireOneShot has started but not yet counted in bulletsLeft.
private int shotsPending;
private int m_LastFrameShot= -1;

public FirstPersonControl Player;
public spritesweaponselect SpriteWeapons;
public camRecoil CameraRecoil;

public bool Reloading;

public GameObject BulletsBar;

private GameManager manager;

public int DeathAnimation;
    public int HeadDeathAnimation;

public bool Mop;
public bool Bat;
public bool Katana;
public bool Axe;
public bool BoxingGloves;
public bool Taser;
public bool Spray;
public int BoxCount;

public CentralController PrimaryController;
public CentralController DecalSpawner;

AudioSource myAudio;
AudioClip ShotSound;
AudioClip HitNothingSound;
public AudioClip BreakSound;
public int SfxEnabled;

Transform myTransform;
public TextMesh BulletsText;
public int bulletsLeftText;
public TextMesh BulletsTextShadow;

public float DamageRadius= 25f;
public float FrontAngle= -1f;
public float SideAngle= -0.8f;
public bool HitEnemy;
public int WeaponUpgradeStage;

public virtual void AmmoBarDrain() {
bulletsLeftText= bulletsLeft;
if(bulletsLeftText <= (0)) {
bulletsLeftText= 0;
}
BulletsText.text= " ";
BulletsTextShadow.text= " ";

// Whatever the earlier scale, the bar's y scale ends at 1.
Vector3 scale= BulletsBar.transform.localScale;
scale.y= 1f;
BulletsBar.transform.localScale= scale;
scale= BulletsBar.transform.localScale;
scale.y= 1;
BulletsBar.transform.localScale= scale;
if((BulletsBar.transform.localScale.y > (1))) {
scale= BulletsBar.transform.localScale;
scale.y= 1;
BulletsBar.transform.localScale= scale;
}
if((BulletsBar.transform.localScale.y < (1))) {
scale= BulletsBar.transform.localScale;
scale.y= 1;
BulletsBar.transform.localScale= scale;
}
// Movement speed follows the weapon: with WeaponSpeed 16, forward speed is 16 and backward and
// sidestep speeds are 14.
Player.forwardSpeed= WeaponSpeed;
Player.backwardSpeed= WeaponSpeed - 2;
Player.sidestepSpeed= WeaponSpeed - 2;
    }
public virtual void  Awake (){}
// A switch away deactivates the weapon and stops FireOneShot before it counts its shot.
public virtual void  OnDisable (){
if(!gameObject.active)
shotsPending= 0;
}
public virtual void  Start(){
StartCoroutine_Auto(   SecondStart( )    );
}
public virtual System.Collections.IEnumerator  SecondStart (){
manager= (GameManager)FindObjectOfType(typeof(GameManager));
bulletsLeft= bulletsPerClip;
clipsLeft= clips;
// myTransform and myAudio are assigned only inside this branch, and FireOneShot uses both.
if(gameObject.active) {
if(Spray) {
ShotSound= (AudioClip)Resources.Load("sound/newsound/26_SprayFire", typeof(AudioClip));
HitNothingSound= (AudioClip)Resources.Load("sound/newsound/26_SprayFire", typeof(AudioClip));
SideAngle= -0.8f;
manager.LoadUpgradeStage(26);
// The stage is read 0.1 seconds after LoadUpgradeStage(26) is called; a stage outside 0 to 3 keeps
// the inspector values.
yield return  new WaitForSeconds( 0.1f );
WeaponUpgradeStage= manager.WeaponUpgradeStage;
if((WeaponUpgradeStage == (0))) {
damage= 10;
WeaponSpeed= 10;
range= 9;
fireRate= 0.8f;
}
if((WeaponUpgradeStage == (1))) {
damage= 25;
WeaponSpeed= 13;
range= 10;
fireRate= 0.5f;
}
if((WeaponUpgradeStage == (2))) {
damage= 35;
WeaponSpeed= 16;
range= 15;
fireRate= 0.3f;
}
if((WeaponUpgradeStage == (3))) {
damage= 50;
WeaponSpeed= 20;
range= 30;
fireRate= 0.2f;
}
}
// The enemy search radius matches the ray range, so a higher range widens both.
DamageRadius= range;
myTransform= transform;
myAudio= audio;
SfxEnabled= PlayerPrefs.GetInt("SFXOn");
AmmoBarDrain();
}
}
public virtual void  OneFire (){
Vector3 scale= BulletsBar.transform.localScale;
scale.y= 1;
BulletsBar.transform.localScale= scale;
// The player's fire-time coroutine starts on every call, even when the cadence or ammo check
// blocks the shot.
Player.StartCoroutine_Auto(Player.WeaponFireTime(fireRate));
// Pacing works as in the hitscan gun: an idle gap resets nextFireTime to one frame ago, and each
// shot pushes it on by fireRate.
if(((Time.time - fireRate) > nextFireTime)) {
nextFireTime= ((Time.time) - (Time.deltaTime));
}
if((nextFireTime >= (Time.time))) {
}
else {
if(bulletsLeft>shotsPending&&clips>0){

StartCoroutine_Auto(FireOneShot());
nextFireTime += fireRate;
}
}
}
public virtual System.Collections.IEnumerator  FireOneShot (){
shotsPending++;
Vector3 direction= myTransform.TransformDirection(Vector3.forward);
HitEnemy= false;
RaycastHit  hit= new RaycastHit ();
// Each mask has a single bit set, bit 11 and bit 13, so the overlap and the ray each test one
// layer.
int EnemylayerMask= 2048;
int DestructiblelayerMask= 8192;
SpriteWeapons.Fire();
SpriteWeapons.ElectricBall();
CameraRecoil.StartCoroutine_Auto(CameraRecoil.CamFireRecoil(Recoil));
yield return  new WaitForSeconds( 0.1f );
Vector3 explosionPosition= myTransform.position;
Collider[] colliders= Physics.OverlapSphere(explosionPosition, DamageRadius, EnemylayerMask);
int i= 0;
while((i < (colliders.Length))) {
// heading points from the enemy back to the weapon, so dot is near -1 when the enemy is straight
// ahead.
Vector3 heading= (myTransform.position - colliders[i].collider.transform.position).normalized;
Vector3 sightView= myTransform.TransformDirection(Vector3.forward);
float dot= Vector3.Dot(sightView, heading);
// An enemy is hit when dot lies strictly between FrontAngle and SideAngle. With -1 and -0.8, an
// enemy 30 degrees off forward gives about -0.87 and is hit, while one 45 degrees off gives about
// -0.71 and is missed.
if(!((dot >= (SideAngle))) && !((dot <= (FrontAngle)))) {
HitEnemy= true;
myAudio.clip= ShotSound;
myAudio.loop= false;
myAudio.Play();
if(Taser) {
yield return  new WaitForSeconds( 0.1f );
SpriteWeapons.ElectricBall();
}
yield return  new WaitForSeconds( 0.2f );
colliders[i].collider.SendMessageUpwards("HitFromMelee", SendMessageOptions.DontRequireReceiver);
colliders[i].collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
colliders[i].collider.SendMessageUpwards("Laugh", SendMessageOptions.DontRequireReceiver);
manager.ShotsHit= manager.ShotsHit + 1;
}
i++;
}
if(!HitEnemy) {
myAudio.clip= HitNothingSound;
myAudio.loop= false;
myAudio.Play();
}
if(!Mop && !Bat && !BoxingGloves) {
// This ray starts from Gunposition, not from the weapon transform, and only destructible-layer
// colliders can stop it.
if(Physics.Raycast(Gunposition.position, direction, out hit, range, DestructiblelayerMask)) {
myAudio.clip= ShotSound;
myAudio.loop= false;
myAudio.Play();
Transform hitTransform= hit.collider.transform;
Vector3 relativePoint= hitTransform.InverseTransformPoint(hit.point);
Quaternion rotation= Quaternion.FromToRotation(Vector3.forward, hit.normal);
yield return  new WaitForSeconds( 0.2f );
// The local x picks one zone message, but SpawnPrefab is started after each of the three tests, so
// every hit starts three decal spawns.
if(relativePoint.x <= -0.5f) {
hit.collider.SendMessageUpwards("DestroyLeft", damage, SendMessageOptions.DontRequireReceiver);
}
DecalSpawner.StartCoroutine_Auto(DecalSpawner.SpawnPrefab(hit.point, rotation));
if(!((relativePoint.x <= (-0.5f))) && !((relativePoint.x >= (0.5f)))) {
hit.collider.SendMessageUpwards("DestroyMid", damage, SendMessageOptions.DontRequireReceiver);
}
DecalSpawner.StartCoroutine_Auto(DecalSpawner.SpawnPrefab(hit.point, rotation));
if(relativePoint.x >= 0.5f) {
hit.collider.SendMessageUpwards("DestroyRight", damage, SendMessageOptions.DontRequireReceiver);
}
DecalSpawner.StartCoroutine_Auto(DecalSpawner.SpawnPrefab(hit.point, rotation));
} else {
myAudio.clip= HitNothingSound;
myAudio.loop= false;
myAudio.Play();
}
}
bulletsLeft--;
shotsPending--;
manager.ShotsFired= manager.ShotsFired + 1;
m_LastFrameShot= Time.frameCount;
enabled= true;
if((bulletsLeft == (0))) {
if(!Reloading&&clips>0){
StartCoroutine_Auto(Reload());
}
}
}
public virtual System.Collections.IEnumerator  Reload (){
if(clips>0){
Player.StartCoroutine_Auto(Player.ReloadAuto(reloadTime));
Reloading= true;
SpriteWeapons.Reload();
yield return  new WaitForSeconds( reloadTime );
Reloading= false;
}
// clips is read again after the wait, so an AmmoFill during the reload is counted, and this method
// never takes clips below zero.
if(clips>0){

clips--;
bulletsLeft= bulletsPerClip;
}
}
public virtual int  GetBulletsLeft (){
return bulletsLeft;
}
public virtual int  Getclips (){
return clips;
}
public virtual void  AmmoFill (){
clips= MaxClipsAmmo;
}
}
