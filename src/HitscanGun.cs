/*
 * Fires a raycast gun on a fixed cadence and tracks its ammunition. OneFire paces shots and starts
 * one FireOneShot coroutine per allowed shot. Each coroutine reserves a bullet in shotsPending,
 * kicks the gun briefly, raycasts, messages what it hit and then spends the bullet. It also
 * records the frame and enables the component, so LateUpdate shows the muzzle flash for that
 * frame. An emptied clip starts Reload.
 */
using System;using UnityEngine;
[Serializable]
public class HitscanGun: MonoBehaviour {
public float range= 100f;
public float fireRate= 0.05f;
public float force= 10f;
public float damage= 5f;
public int bulletsPerClip= 30;
public int clips= 30;
public int MaxClipsAmmo= 30;
public float reloadTime= 2f;

private ParticleEmitter hitParticles;
public Renderer muzzleFlash;
public float recoil= 100f;
public GameObject bulletHole;
public int Bulletspeed= 1000;
public Transform Gunposition;
public int bulletsLeft;
private int clipsLeft;
private float nextFireTime;
// Shots FireOneShot has started but not yet counted in bulletsLeft.
private int shotsPending;
private int m_LastFrameShot= -1;
private ClipsLeft ScriptClipsLeft;
public FirstPersonControl Player;

public bool Reloading;
public SpriteDestruct DestructObject;
private GameManager manager;


public virtual void  Awake (){}
// A switch away deactivates the gun and stops FireOneShot before it counts its shot.
public virtual void  OnDisable (){
// LateUpdate disables this component on every frame without a shot, and that also calls OnDisable;
// the active check keeps those calls from clearing the count while shot coroutines are still
// running.
if(!gameObject.active) {
shotsPending= 0;
}
}
public virtual void  Start (){
manager= (GameManager)FindObjectOfType(typeof(GameManager));
hitParticles= (ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter));
// With continuous emission off, the emitter only produces particles through the Emit call in
// FireOneShot.
if(hitParticles) {
hitParticles.emit= false;
}
bulletsLeft= bulletsPerClip;
clipsLeft= clips;
}
public virtual void  LateUpdate (){
if(muzzleFlash) {
if((m_LastFrameShot == (Time.frameCount))) {
muzzleFlash.transform.localRotation= Quaternion.AngleAxis((UnityEngine.Random.value * (360)), Vector3.forward);
muzzleFlash.enabled= true;
if(audio) {
if(!audio.isPlaying) {
audio.Play();
}
audio.loop= true;
}
} else {
muzzleFlash.enabled= false;
// Disabling the component stops LateUpdate until FireOneShot sets enabled again, while coroutines
// keep running.
enabled= false;
if(audio) {
audio.loop= false;
}
}
}
}
public virtual void  OneFire (){
// A long idle gap pulls nextFireTime back to one frame ago, so shots don't burst out to catch up.
// With fireRate 0.05, Time.time 10 and nextFireTime 5, it becomes about 9.98, one shot fires, and
// the next shot is due near 10.03.
if(((Time.time - fireRate) > nextFireTime)) {
nextFireTime= ((Time.time) - (Time.deltaTime));
}
// To fire, the gun needs bullets beyond those already reserved by running shots, and at least one
// spare clip.
if((nextFireTime >= (Time.time)) || (bulletsLeft <= shotsPending) || (clips <= (0))) {
}
else {
StartCoroutine_Auto(FireOneShot());
nextFireTime += fireRate;
}
}
public virtual System.Collections.IEnumerator  FireOneShot (){
shotsPending++;
// The direction is taken before the kick, so the raycast follows the aim at the moment of firing.
Vector3 direction= transform.TransformDirection(Vector3.forward);
RaycastHit  hit= new RaycastHit ();
transform.Rotate((-0.5f), 0, 0);
yield return  new WaitForSeconds( 0.1f );
transform.Rotate((0.5f), 0, 0);
if(Physics.Raycast(transform.position, direction, out hit, range)) {
if(hitParticles) {
hitParticles.transform.position= hit.point;
hitParticles.transform.rotation= Quaternion.FromToRotation(Vector3.up, hit.normal);
hitParticles.Emit();
}
if(hit.collider.tag == "Enemy") {
// This compares world height: a hit at or below 0.6 counts as a body hit, and one above it counts
// as a head hit.
if(!((hit.point.y > (0.6f)))) {
yield return  new WaitForSeconds( 0.3f );
hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
hit.collider.SendMessageUpwards("StopCover", SendMessageOptions.DontRequireReceiver);
} else if(!((hit.point.y <= (0.6f)))) {
yield return  new WaitForSeconds( 0.3f );
hit.collider.SendMessageUpwards("ApplyHeadDamage", damage, SendMessageOptions.DontRequireReceiver);
}
}
if(hit.collider.tag == "DestructibleSprite") {
Transform hitTransform= hit.collider.transform;
Vector3 relativePoint= hitTransform.InverseTransformPoint(hit.point);
yield return  new WaitForSeconds( 0.3f );
// The hit's local x picks exactly one of the left, middle or right messages.
if(relativePoint.x <= -0.5f) {
hit.collider.SendMessageUpwards("DestroyLeft", SendMessageOptions.DontRequireReceiver);
}
if(!((relativePoint.x <= (-0.5f))) && !((relativePoint.x >= (0.5f)))) {
hit.collider.SendMessageUpwards("DestroyMid", SendMessageOptions.DontRequireReceiver);
}
if(relativePoint.x >= 0.5f) {
hit.collider.SendMessageUpwards("DestroyRight", SendMessageOptions.DontRequireReceiver);
}
}
}
bulletsLeft--;
shotsPending--;
if(((bulletsLeft == (0)) && !Reloading) && (clips > (0))) {
StartCoroutine_Auto(Reload());
}
m_LastFrameShot= Time.frameCount;
enabled= true;
}
public virtual System.Collections.IEnumerator  Reload (){
Player.StartCoroutine_Auto(Player.ReloadAuto(reloadTime));
Reloading= true;
yield return  new WaitForSeconds( reloadTime );
Reloading= false;
if((clips > (0))) {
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
