/*
 * Exercises the option, pause, cut-scene and loading scripts without a scene file. MenuSceneTest
 * creates each script on its own object, fills its public fields by type through reflection and
 * places colliders at screen points. Tap stands in for a finger by setting Input.touches and
 * running the engine loop. The tests then read PlayerPrefs, audio sources and
 * Application.levelsLoaded to see what each press did. Tests that need the manager call Launch
 * before anything else, since it resets the loop and builds the first scene. Cam must precede Put
 * for any script with a Camera field, because Put copies Camera.main at that moment.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Lays out menu scripts as a scene file holds them, and touches the screen.</summary>
public abstract class MenuSceneTest : SceneTest
{
    /// <summary>The main camera, orthographic, so a screen pixel (x, y) is world (x-240, y-160).</summary>
    protected static Camera Cam()
    {
        // The MainCamera tag is what makes Camera.main return this camera, which Put then copies
        // into Camera fields.
        GameObject g = new GameObject("Main Camera") { tag = "MainCamera" };
        Camera camera = g.AddComponent<Camera>();
        camera.orthographic = true;
        // Half of a 320-pixel screen height, so one world unit equals one pixel vertically.
        camera.orthographicSize = 160;
        return camera;
    }

    /// <summary>A button: a 40 px square collider at screen (x, y), in front of the camera.</summary>
    protected static GameObject Button(float x, float y)
    {
        GameObject g = new GameObject("Button");
        // The screen point is shifted so the screen's centre is world (0, 0), then pushed to z 10,
        // in front of a camera left at the origin; Button(40, 100) sits at world (-200, -60, 10).
        g.transform.position = new Vector3(x - 240, y - 160, 10);
        // A touch within 20 pixels of the centre on both axes hits this box, so buttons 60 pixels
        // apart never overlap and (240, 250) misses all of them.
        g.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
        return g;
    }

    /// <summary>The script on an object with an AudioSource; its sprites, panels (renderer and animation),
    /// cameras and sound clips filled in, its field Button a button at (x, y); then <paramref name="set"/>.</summary>
    protected static T Put<T>(float x = 240, float y = 160, Action<T> set = null) where T : MonoBehaviour
    {
        // The lambda receives the new script; the defaults below are applied first and set last,
        // so a caller's set overrides them.
        return FirstScene.AddScript<T>(typeof(T).Name, s =>
        {
            s.gameObject.AddComponent<AudioSource>();
            foreach (FieldInfo f in typeof(T).GetFields())
            {
                if (f.FieldType == typeof(PackedSprite)) f.SetValue(s, Panel(f.Name).AddComponent<PackedSprite>());
                if (f.FieldType == typeof(Camera)) f.SetValue(s, Camera.main);
                if (f.FieldType == typeof(AudioClip)) f.SetValue(s, new AudioClip { name = f.Name });
                // Only a field named exactly Button gets a collider. Every other GameObject field
                // becomes a panel, so a script with more than one button, such as
                // MediaPlayerControl, has its buttons replaced in set.
                if (f.FieldType == typeof(GameObject)) f.SetValue(s, f.Name == "Button" ? Button(x, y) : Panel(f.Name));
            }
            set?.Invoke(s);
        });
    }

    private static GameObject Panel(string name)
    {
        GameObject g = new GameObject(name);
        g.AddComponent<MeshRenderer>();
        g.AddComponent<Animation>();
        return g;
    }

    protected static void Tap(float x, float y, float seconds = 0.5f, TouchPhase phase = TouchPhase.Began)
    {
        // Replaces any earlier touches with one finger. The default Began is a press, while tests
        // pass Moved to check that a slide is not.
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        EngineLoop.Run(seconds);
    }

    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}

public class SettingsTests : MenuSceneTest
{
    [Fact]
    public void OptionsMenu_SwitchesWriteTheirPrefsAndStopOrStartTheMenuMusic_ATouchBesideThemChangesNothing()
    {
        Launch();
        Cam();
        AudioSource music = Put<MusicMainMenu>().audio;
        Put<OptionsMusicButton>(40, 100);
        Put<OptionsSFXButton>(100, 100);
        Put<OptionsHudButton>(160, 100);
        Put<InvertAimToggleButton>(220, 100);
        Put<LeftHandSwitch>(280, 100);
        // OnButton and VolumeButton are swapped for buttons at 400 and 460, because Put gives a
        // collider only to the field named Button.
        Put<MediaPlayerControl>(340, 100, m => { m.MainMenu = true; m.OnButton = Button(400, 100); m.VolumeButton = Button(460, 100); });
        EngineLoop.Run(0.5f);
        (int, int, int, int, int, int) Settings() => (Pref("MusicOn"), Pref("SFXOn"), Pref("Hud"), Pref("InvertAim"), Pref("LeftHand"), Pref("MediaPlayerOn"));
        // Defaults once the scripts have started: music and sound on (1), HUD 4, and invert aim,
        // left hand and media player off (-1).
        Assert.Equal((1, 1, 4, -1, -1, -1), Settings());
        Assert.True(music.isPlaying);

        Tap(240, 250); // beside every button
        Assert.Equal((1, 1, 4, -1, -1, -1), Settings());

        // One press on each of the five switches. Music and sound flip to -1, HUD steps from 4 to
        // 3, and invert aim and left hand flip to 1. Music off also sets MusicVolume to 0 and
        // stops the menu music.
        foreach (float x in new[] { 40f, 100, 160, 220, 280 }) Tap(x, 100);
        Assert.Equal((-1, -1, 3, 1, 1, -1), Settings());
        Assert.Equal((0, 0f, false), (Pref("MusicVolume"), AudioListener.volume, music.isPlaying));

        Tap(40, 100);
        Tap(100, 100);
        Assert.Equal((1, 4, 1f, true), (Pref("MusicOn"), Pref("MusicVolume"), AudioListener.volume, music.isPlaying));

        Tap(400, 100); // media-player mode on: game music marked off, menu music stops
        Assert.Equal((-1, 1, false), (Pref("MusicOn"), Pref("MediaPlayerOn"), music.isPlaying));
        Tap(460, 100); // its own volume: 4 (1.0), then 3 (0.75)
        Tap(460, 100);
        Assert.Equal((3, 0.75f), (Pref("MediaPlayerMusicVolumeIndex"), PlayerPrefs.GetFloat("MediaPlayerMusicVolume")));
        Tap(400, 100);
        Assert.Equal((1, -1, 4, true), (Pref("MusicOn"), Pref("MediaPlayerOn"), Pref("MusicVolume"), music.isPlaying));
        Assert.Empty(EngineLoop.exceptions);
    }

    /// <summary>
    /// Saved values at the ends of their ranges. A HUD of 0 steps to 4 on one press, as if it were
    /// 5, and a saved media-player mode of 1 turns off on the first press.
    /// </summary>
    [Fact]
    public void OptionsOpenedOnSavedEdges_HudZeroStepsDownFromFive_MediaPlayerOnTurnsOffAtTheFirstPress()
    {
        Launch();
        Cam();
        PlayerPrefs.SetInt("Hud", 0);
        PlayerPrefs.SetInt("MediaPlayerOn", 1);
        Put<MusicMainMenu>();
        Put<OptionsHudButton>(160, 100);
        Put<MediaPlayerControl>(340, 100, m => { m.MainMenu = true; m.OnButton = Button(400, 100); m.VolumeButton = Button(460, 100); });
        EngineLoop.Run(0.5f);
        Tap(160, 100);
        Tap(400, 100);
        Assert.Equal((4, -1), (Pref("Hud"), Pref("MediaPlayerOn")));
    }

    [Fact]
    public void PauseMenu_SwitchesAndVolumeStepsWriteTheirPrefs_TheNextScenesMusicFollowsMusicOn_ASlideIsNoPress()
    {
        Launch();
        Cam();
        AudioSource game = Put<Music>().audio;
        Put<MusicVolumeControl>(40, 100);
        Put<MusicToggle>(100, 100, t => t.GameMusic = game.GetComponent<Music>());
        Put<PauseSfxButton>(160, 100);
        Put<HudButton>(220, 100);
        EngineLoop.Run(2.5f);
        Assert.Equal(("Music/Game1", true, 0.4f), (game.clip.name, game.loop, game.volume));

        Tap(100, 100, phase: TouchPhase.Moved); // a finger sliding onto the toggle
        Assert.Equal(1, Pref("MusicOn"));

        for (int i = 0; i < 4; i++) Tap(40, 100, 0.1f); // volume steps 4 to 0, then round to 4
        Assert.Equal(0, Pref("MusicVolume"));
        Tap(40, 100, 0.1f);
        Assert.Equal(4, Pref("MusicVolume"));
        // Toggle, sound and HUD pressed once each: music and sound go to -1, the listener falls
        // silent, HUD steps from 4 to 3, and the level music stops.
        Tap(100, 100);
        Tap(160, 100);
        Tap(220, 100);
        Assert.Equal((-1, -1, 0f, 3), (Pref("MusicOn"), Pref("SFXOn"), AudioListener.volume, Pref("Hud")));
        Assert.False(game.isPlaying);

        // music of the scenes that come next reads MusicOn
        AudioSource[] silent = { Put<MusicStore>().audio, Put<MusicWin>().audio, Put<MusicCutScene>().audio, Put<Music>().audio };
        // The four scripts just put had 2.5 s to start; with MusicOn at -1, none of their sources
        // is playing.
        EngineLoop.Run(2.5f);
        Assert.DoesNotContain(silent, a => a.isPlaying);

        // With music and sound back on, the store, win and cut-scene music start their clips
        // within 0.2 s, and the level music resumes at 0.8.
        Tap(100, 100);
        Tap(160, 100);
        AudioSource[] playing = { Put<MusicStore>().audio, Put<MusicWin>().audio, Put<MusicCutScene>().audio };
        EngineLoop.Run(0.2f);
        Assert.Equal(new[] { "Music/Store0", "Music/Win0", "Music/CutScene1" }, playing.Where(a => a.isPlaying).Select(a => a.clip.name));
        Assert.Equal((1, 1f), (Pref("SFXOn"), AudioListener.volume));
        Assert.Equal((true, 0.8f), (game.isPlaying, game.volume));
        Assert.Empty(EngineLoop.exceptions);
    }

    /// <summary>
    /// The toggle is pressed while the intro clip plays, and it must still hold when the intro ends
    /// and the next clip would start.
    /// </summary>
    [Fact]
    public void LevelMusicSwitchedOffDuringItsIntroStaysOffWhenTheIntroEnds()
    {
        Launch();
        Cam();
        AudioSource game = Put<Music>().audio;
        Put<MusicToggle>(100, 100, t => t.GameMusic = game.GetComponent<Music>());
        EngineLoop.Run(1.5f);                      // the intro (a 1 s placeholder clip) is playing
        Assert.Equal(("Music/Game0", true), (game.clip.name, game.isPlaying));
        Tap(100, 100);
        EngineLoop.Run(1.5f);
        Assert.Equal((false, 0f), (game.isPlaying, game.volume));
        Assert.Empty(EngineLoop.exceptions);
    }
}

public class CutSceneTests : MenuSceneTest
{
    /// <summary>
    /// Builds the intro after a camera: a fade and cut-scene music first, then the controller with
    /// its button at (440, 40) and both wired in through set.
    /// </summary>
    private static CutSceneController Intro()
    {
        Cam();
        FadeController fade = Put<FadeController>();
        MusicCutScene music = Put<MusicCutScene>();
        return Put<CutSceneController>(440, 40, c => { c.Fade = fade; c.Music = music; });
    }

    [Fact]
    public void IntroPlaysItsPanelsAndEndsInScene3_OneTouchOrATouchBesideTheButtonDoesNotSkip_ASecondTouchDoes()
    {
        CutSceneController cut = Intro();
        EngineLoop.Run(13f); // third panel: the pans
        Assert.Equal((false, true, true), (cut.Frame01.renderer.enabled, cut.FramePan02.renderer.enabled, cut.FrameSoldiers03.animation.IsPlaying("SoldiersPan")));
        Assert.Equal("Music/CutScene1", cut.Music.audio.clip.name);
        EngineLoop.Run(27.2f); // elevator: the clown and the laugh
        Assert.Equal((true, true), (cut.FrameElevator05.renderer.enabled, cut.audio.isPlaying));
        Assert.Empty(Application.levelsLoaded);
        EngineLoop.Run(7.3f);
        Assert.Equal(4, cut.Frame01.playingAnim);
        Assert.Equal(new[] { 3 }, Application.levelsLoaded);

        EngineLoop.Reset();
        cut = Intro();
        EngineLoop.Run(1f);
        Tap(240, 300); // beside the button
        Tap(440, 40); // a first press only counts
        Assert.Equal(1, cut.PressIndex);
        Assert.Empty(Application.levelsLoaded);
        Tap(440, 40, 0.6f);
        Assert.Equal(new[] { 3 }, Application.levelsLoaded);
        Assert.Empty(EngineLoop.exceptions);
    }

    /// <summary>
    /// Runs without Launch or a camera. A Moved touch requests nothing, and a Began one requests
    /// scene 2.
    /// </summary>
    [Fact]
    public void TouchToContinueAsksForScene2_AFingerMovingOnTheScreenDoesNot()
    {
        Put<TouchToContinue>();
        Tap(100, 100, phase: TouchPhase.Moved);
        Assert.Empty(Application.levelsLoaded);
        Tap(100, 100);
        Assert.Equal(new[] { 2 }, Application.levelsLoaded);
    }
}

public class LoadingTests : MenuSceneTest
{
    [Fact]
    public void LoadScreenPicksTheSceneForModeAndProgress_ChapterTwoSurvivalMapsOnlyWhenBought_ForwardersLoadTheirScene()
    {
        GameManager manager = Launch();
        // Sets the chapter and survival flags and the map on the manager, and clears BossMode. It
        // then puts a fresh LoadScreen, runs one frame and returns the last scene asked for.
        int Next(bool one, bool two, bool survival, int map = 0)
        {
            (manager.Chapter01, manager.Chapter02, manager.SurvivalMode, manager.BossMode, manager.MapSelection) = (one, two, survival, false, map);
            Put<LoadScreen>();
            EngineLoop.Frame();
            return Application.levelsLoaded.Last();
        }
        PlayerPrefs.SetInt("GameLevel", 7);
        Assert.Equal(12, Next(true, false, false));
        PlayerPrefs.SetInt("GameLevel", 20);
        PlayerPrefs.SetInt("BossChapterOneOnLevel20", -1);
        // With the chapter-one boss at level 20 marked -1, the screen picks scene 22 and turns
        // BossMode on.
        Assert.Equal((22, true), (Next(true, false, false), manager.BossMode));
        PlayerPrefs.SetInt("GameLevel", 42);
        PlayerPrefs.SetInt("LevelAfterLevel", 2);
        Assert.Equal(13, Next(true, false, false));
        PlayerPrefs.SetInt("GameLevelChapterTwo", 15);
        PlayerPrefs.SetInt("BossChapterTwoOnLevel15", 1);
        // In chapter two, a boss marked 1 at level 15 does not set BossMode; level 15 gives scene
        // 20 and level 22 gives 28.
        Assert.Equal((20, false), (Next(false, true, false), manager.BossMode));
        PlayerPrefs.SetInt("GameLevelChapterTwo", 22);
        Assert.Equal(28, Next(false, true, false));
        // Survival maps: map 3 gives scene 13, and map 12 gives 22 with BossMode on. Map 6, a
        // chapter-two map, falls back to 0 while chapter two is not bought.
        Assert.Equal(13, Next(false, false, true, 3));
        Assert.Equal((22, true), (Next(false, false, true, 12), manager.BossMode));
        Assert.Equal(0, Next(false, false, true, 6)); // chapter-two map unbought: the scene's own LevelIndex

        // One launch saves the unlock and the next one reads it, so its manager sends map 6 to
        // scene 17.
        Launch().SaveUnlockCh02();
        manager = Launch();
        Assert.Equal(17, Next(false, false, true, 6));

        // the forwarders load the index their scene sets
        Put<LoadScreenToStore>(set: s => s.LevelIndex = 7);
        EngineLoop.Frame();
        Assert.Equal(7, Application.levelsLoaded.Last());
        // LoadingToWinStats waits before loading: 0.1 s in, the last request is still the store's
        // 7, and by 0.3 s it is 10.
        Put<LoadingToWinStats>(set: s => s.LevelIndex = 10);
        EngineLoop.Run(0.1f);
        Assert.Equal(7, Application.levelsLoaded.Last());
        EngineLoop.Run(0.2f);
        Assert.Equal(10, Application.levelsLoaded.Last());
        Put<LoadToMenu>(set: s => s.LevelIndex = 1);
        EngineLoop.Run(0.3f);
        // After LoadToMenu, the manager converts to false, Unity's way of reporting that it has
        // been destroyed.
        Assert.Equal((1, false), (Application.levelsLoaded.Last(), (bool)manager));
        Assert.Empty(EngineLoop.exceptions);
    }
}
