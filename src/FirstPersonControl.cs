using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The player in a level: starts the manager's setup for the mode, moves from the left stick at
/// the speeds the weapon in hand sets, and hands the fire, switch, perk and scope touches to the weapons.
/// </summary>
[Serializable]
public class FirstPersonControl : MonoBehaviour
{
    // Each weapon's AmmoBarDrain sets these: forward at its WeaponSpeed, the others 2 slower.
    public float forwardSpeed = 4f;
    public float backwardSpeed = 2f;
    public float sidestepSpeed = 2f;
    // Set by the flamethrower on release: a new fire touch waits this long (BeforeFireTime).
    public float beforeTime;
    public bool ZoomAim;
    // The HUD buttons, hit-tested from AimCamera as the other buttons are.
    public Camera AimCamera;
    public SpriteFireButton FireButton;
    public SpriteSwitchButton SwitchButton;
    public PackedSprite PerkButton;
    // The sniper's scope button: each press toggles the rifle's scope (SniperRifle.WeaponZoom).
    public SpriteSniperButton1 ScopeButton;
    // The perk's bar: it drains while a perk lasts and rises while it recharges.
    public PackedSprite PerkBar;
    public AudioClip FinalPuppetSound;
    // The scope turns the view this much slower.
    public float ScopeLookSpeed = 0.3f;
    private GameManager manager;
    private Joystick moveTouchPad;
    private JoystickR rotateTouchPad;
    private GuiTextureAlpha moveTouchPadTexture;
    private PauseMenuController PauseButton;
    private PlayerWeapons Weapons;
    private int fireFinger = -1;
    private int fireBlocks;
    private int perkBars;
    private bool finalPuppet;

    /// <summary>
    /// Every level scene holds the player, so its start runs the manager's setup for the mode the
    /// menus chose. Survival clears both chapter flags, so its chapter comes from the map: maps 6 to
    /// 9 and 13 to 16 are chapter two's (LoadScreen); the boss maps among them are BossMode.
    /// </summary>
    public virtual void Start()
    {
        manager = (GameManager)FindObjectOfType(typeof(GameManager));
        moveTouchPad = (Joystick)FindObjectOfType(typeof(Joystick));
        rotateTouchPad = (JoystickR)FindObjectOfType(typeof(JoystickR));
        moveTouchPadTexture = (GuiTextureAlpha)FindObjectOfType(typeof(GuiTextureAlpha));
        PauseButton = (PauseMenuController)FindObjectOfType(typeof(PauseMenuController));
        Weapons = (PlayerWeapons)GetComponentInChildren(typeof(PlayerWeapons));
        LeftHandChoice();
        if (manager.BossMode)
            manager.StartCoroutine(manager.BossSettings());
        else if (manager.SurvivalMode && (manager.MapSelection >= 6 && manager.MapSelection <= 9 || manager.MapSelection >= 13))
            manager.StartCoroutine(manager.SurvivalSettingsChapterTwo());
        else if (manager.SurvivalMode)
            manager.StartCoroutine(manager.SurvivalSettings());
        else if (manager.Chapter01)
            manager.StartCoroutine(manager.GameLevelSettings(manager.Level));
        else if (manager.Chapter02)
            manager.StartCoroutine(manager.GameLevelSettingsChapterTwo(manager.Level02));
    }

    /// <summary>
    /// A fire touch that begins on the fire button sends OneFire, then Fire every frame while the
    /// finger stays, and ChargeEnded when it lifts. A touch begun while the weapon is busy (firing,
    /// reloading, or in its wait before fire) is refused until it lifts. While the pause menu is up
    /// the player takes no input.
    /// </summary>
    public virtual void Update()
    {
        if (PauseButton && PauseButton.PauseMenu.active)
            return;
        Vector2 stick = moveTouchPad.position;
        float speed = Mathf.Abs(stick.y) > Mathf.Abs(stick.x) ? (stick.y > 0 ? forwardSpeed : backwardSpeed) : sidestepSpeed;
        Vector3 movement = transform.TransformDirection(new Vector3(stick.x, 0, stick.y));
        movement.y = 0;
        transform.position += movement * speed * Time.deltaTime;

        bool held = false;
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                if (Pressed(FireButton, touch) && fireBlocks == 0 && fireFinger == -1)
                {
                    fireFinger = touch.fingerId;
                    FireButton.Fire();
                    Weapons.BroadcastMessage("OneFire", SendMessageOptions.DontRequireReceiver);
                }
                if (Pressed(SwitchButton, touch))
                {
                    SwitchButton.StartCoroutine(SwitchButton.Fire());
                    Weapons.StartCoroutine(Weapons.SwitchWeapon());
                }
                if (Pressed(PerkButton, touch) && perkBars == 0)
                    Weapons.StartCoroutine(Weapons.SwitchToPerk());
                if (Pressed(ScopeButton, touch))
                    Weapons.BroadcastMessage("WeaponZoom", SendMessageOptions.DontRequireReceiver);
            }
            if (touch.fingerId == fireFinger && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                held = true;
        }
        if (held)
            Weapons.BroadcastMessage("Fire", SendMessageOptions.DontRequireReceiver);
        else
            ReleaseFire();
    }

    private bool Pressed(Component button, Touch touch)
    {
        RaycastHit hit;
        return button && Physics.Raycast(AimCamera.ScreenPointToRay(touch.position), out hit, 1000) && hit.collider.gameObject == button.gameObject;
    }

    private void ReleaseFire()
    {
        if (fireFinger == -1)
            return;
        fireFinger = -1;
        FireButton.NoFire();
        if (Weapons)
            Weapons.BroadcastMessage("ChargeEnded", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Disabled by the game over and the level's end: a held fire is let go.
    /// </summary>
    public virtual void OnDisable()
    {
        ReleaseFire();
    }

    // Each of these keeps a new fire touch waiting for its time; they overlap freely.
    private IEnumerator BlockFire(float seconds)
    {
        fireBlocks++;
        yield return new WaitForSeconds(seconds);
        fireBlocks--;
    }

    public virtual IEnumerator WeaponFireTime(float FireTime)
    {
        return BlockFire(FireTime);
    }

    /// <summary>
    /// Waits beforeTime once: the flamethrower sets it on release, and the next call (the weapons
    /// call it every frame they fire) waits nothing.
    /// </summary>
    public virtual IEnumerator BeforeFireTime()
    {
        float wait = beforeTime;
        beforeTime = 0;
        return BlockFire(wait);
    }

    public virtual IEnumerator ReloadAuto(float ReloadTime)
    {
        return BlockFire(ReloadTime);
    }

    public virtual IEnumerator ReloadAutoLASER(float ReloadTime)
    {
        return BlockFire(ReloadTime);
    }

    /// <summary>
    /// The perk bar empties over a lasting perk's time (sentry, energy drink, cape) and fills over
    /// a recharge (cake, red button); the perk button waits while it moves.
    /// </summary>
    public virtual IEnumerator AmmoBarDrain(float DrainTime)
    {
        return PerkBarMove(1, 0, DrainTime);
    }

    public virtual IEnumerator AmmoBarRise(float RiseTime)
    {
        return PerkBarMove(0, 1, RiseTime);
    }

    private IEnumerator PerkBarMove(float from, float to, float seconds)
    {
        perkBars++;
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            SetPerkBar(Mathf.Lerp(from, to, t / seconds));
            yield return null;
        }
        SetPerkBar(to);
        perkBars--;
    }

    private void SetPerkBar(float fill)
    {
        Vector3 scale = PerkBar.transform.localScale;
        scale.y = fill;
        PerkBar.transform.localScale = scale;
    }

    /// <summary>
    /// The manager calls this once the last kill is counted; the controls stop at once (the manager
    /// fades and loads the next scene).
    /// </summary>
    public virtual IEnumerator LevelComplete()
    {
        moveTouchPad.enabled = false;
        rotateTouchPad.enabled = false;
        enabled = false;
        yield break;
    }

    /// <summary>
    /// Called from the pause menu's resume button: after its press frame the pause menu closes, the
    /// HUD comes back and the hand and HUD options chosen in the pause menu apply.
    /// </summary>
    public virtual IEnumerator ResumeGame()
    {
        yield return new WaitForSeconds(0.1f);
        PauseButton.MainMenu.SetActiveRecursively(true);
        PauseButton.PauseMenu.SetActiveRecursively(false);
        LeftHandChoice();
    }

    /// <summary>
    /// The manager calls this on every count while one puppet or fewer is left: the sound plays once.
    /// </summary>
    public virtual void FinalPuppet()
    {
        if (finalPuppet)
            return;
        finalPuppet = true;
        AudioSource.PlayClipAtPoint(FinalPuppetSound, transform.position);
    }

    /// <summary>
    /// The saved hand moves the move pad and the look pad's bounds; the HUD level and the pad's
    /// picture follow (GuiTextureAlpha).
    /// </summary>
    public virtual void LeftHandChoice()
    {
        moveTouchPad.LeftHandChoice();
        rotateTouchPad.LeftHandChoice();
        moveTouchPadTexture.Opacity();
    }

    public virtual void ScopeStart()
    {
        rotateTouchPad.look1.zoom = ScopeLookSpeed;
    }

    public virtual void ScopeEnd()
    {
        rotateTouchPad.look1.zoom = 1;
    }

    /// <summary>
    /// The sniper is drawn unscoped (its OnEnable can come before this script's Start).
    /// </summary>
    public virtual void SniperEnable()
    {
        ZoomAim = false;
        if (rotateTouchPad)
            ScopeEnd();
    }
}
