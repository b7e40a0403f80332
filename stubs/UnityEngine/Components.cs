// Stand-in for the Unity engine (namespace UnityEngine): the built-in components. Art and sound are
// not rebuilt: each keeps the state the game sets and reads (playing, clip, text, colour, emission).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public class Texture : Object { }
    public class AudioClip : Object
    {
        /// <summary>The sound itself is not here: a placeholder length.</summary>
        public float length = 1f;
    }
    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, farClipPlane = 1000f, orthographicSize = 5f;
        public bool orthographic;
        public Color backgroundColor;

        public static Camera main
        {
            get
            {
                return EngineLoop.FindObjects(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
            }
        }

        /// <summary>The ray from the camera through a point of the screen (pixels, origin bottom left).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = Screen.width / (float)Screen.height;
            float sx = position.x / Screen.width * 2f - 1f, sy = position.y / Screen.height * 2f - 1f;
            if (orthographic)
                return new Ray(transform.position + transform.rotation * new Vector3(sx * orthographicSize * aspect, sy * orthographicSize, 0), transform.forward);
            float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Ray(transform.position, transform.rotation * new Vector3(sx * h * aspect, sy * h, 1f));
        }
    }

    public class Renderer : Component
    {
        private bool visible = true;
        private Material instance;
        public Material sharedMaterial = new Material();

        public bool enabled
        {
            get { return visible; }
            set
            {
                if (value == visible) return;
                visible = value;
                // Unlike Unity, which sends OnBecameVisible and OnBecameInvisible when some camera
                // starts or stops seeing the renderer, this stub sends them whenever enabled
                // changes.
                if (gameObject != null && !gameObject.isAsset)
                    gameObject.SendMessage(value ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
            }
        }
        public Material material
        {
            get { return instance ?? (instance = sharedMaterial == null ? new Material() : new Material(sharedMaterial)); }
            set { instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public bool updateWhenOffscreen; }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;
        public int renderQueue = 2000;
        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            mainTexture = source.mainTexture;
            renderQueue = source.renderQueue;
        }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public Texture texture;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        private bool playing;
        private float startedAt;
        public AudioClip clip;
        public bool loop, ignoreListenerVolume, mute;
        public float volume = 1f, pitch = 1f;

        /// <summary>
        /// Playback here ends clip.length seconds after Play whatever the pitch; in Unity a pitch
        /// above 1 ends the clip sooner.
        /// </summary>
        public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); } }
        public void Play() { playing = clip != null; startedAt = Time.time; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
        /// <summary>As in Unity: a temporary "One shot audio" object plays the clip, and is destroyed when it ends.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null) return;
            GameObject g = new GameObject("One shot audio");
            g.transform.position = position;
            AudioSource source = g.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Object.Destroy(g, clip.length);
        }
    }

    public sealed class AnimationState
    {
        private float startedAt, pausedTime;
        internal bool playing;
        internal Animation owner;
        public string name;
        public AnimationClip clip;
        public float speed = 1f, weight = 1f;
        public int layer;
        public bool enabled;
        public WrapMode wrapMode;

        internal AnimationState(Animation owner, string name, AnimationClip clip)
        {
            this.owner = owner;
            this.name = name;
            this.clip = clip;
            wrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
        }

        /// <summary>The clip's length; the placeholder length where the clip is not here.</summary>
        public float length { get { return clip != null ? clip.length : 1f; } }
        public float time
        {
            get { return playing ? (Time.time - startedAt) * speed : pausedTime; }
            set { startedAt = Time.time - (speed == 0 ? 0 : value / speed); pausedTime = value; }
        }
        internal WrapMode mode { get { return wrapMode != WrapMode.Default ? wrapMode : owner.wrapMode; } }
        internal bool running
        {
            get
            {
                if (!playing) return false;
                WrapMode m = mode;
                return m == WrapMode.Loop || m == WrapMode.PingPong || m == WrapMode.ClampForever || time < length;
            }
        }
        internal void Start() { playing = enabled = true; time = 0; }
        internal void Stop() { pausedTime = 0; playing = enabled = false; }
        /// <summary>
        /// Does nothing in this stub; in Unity it limits the state to that transform and its
        /// children.
        /// </summary>
        public void AddMixingTransform(Transform mix) { }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode;

        /// <summary>A state for every name asked for: where the clip is not here, one of the placeholder length.</summary>
        public AnimationState this[string name]
        {
            get
            {
                // A name with no clip gives a new state here, where Unity gives null.
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState(this, name, null);
                return s;
            }
        }
        public IEnumerator GetEnumerator() { return states.Values.ToArray().GetEnumerator(); }
        internal void Cloned()
        {
            var old = states;
            states = new Dictionary<string, AnimationState>();
            foreach (var s in old.Values)
                states[s.name] = new AnimationState(this, s.name, s.clip) { speed = s.speed, weight = s.weight, layer = s.layer, wrapMode = s.wrapMode };
        }

        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(this, newName, clip); }
        public bool isPlaying { get { return states.Values.Any(s => s.running); } }
        public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.running; }
        public bool Play() { return clip != null && Play(clip.name); }
        /// <summary>
        /// This returns true even for a name with no clip, where Unity returns false.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            foreach (AnimationState other in states.Values) if (other != s && other.layer == s.layer) other.Stop();
            s.Start();
            return true;
        }
        /// <summary>
        /// Both CrossFade calls ignore the fade here: the animation starts at once and the others
        /// on its layer stop at once, where Unity fades them out over the fade length.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        /// <summary>
        /// The queue mode is ignored: the animation plays at once and the named state itself is
        /// returned, where Unity waits for the others to end and returns a copy of the state.
        /// </summary>
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { Play(animation); return this[animation]; }
        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            AnimationState s = this[animation];
            // The weight is set at once rather than over fadeLength as in Unity.
            s.weight = targetWeight;
            if (!s.playing) s.Start();
        }
        public void Stop() { foreach (AnimationState s in states.Values) s.Stop(); }
        public void Stop(string name) { this[name].Stop(); }
        public void Rewind(string name) { this[name].time = 0; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true, enabled = true, useWorldSpace = true;
        public float minEmission = 50f, maxEmission = 50f;
        /// <summary>How many particles Emit() has sent out.</summary>
        public int particleCount;
        /// <summary>
        /// particleCount only grows here; in Unity it counts the live particles and falls as they
        /// die.
        /// </summary>
        public void Emit() { particleCount += (int)Random.Range(minEmission, maxEmission); }
    }
}
