// Stand-in for the Unity engine (namespace UnityEngine): the player loop that the Unity player runs
// and the scene it holds. Not a Unity API: the start (host/) and the tests drive it with Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal sealed class TimedCall
        {
            internal readonly string method;
            internal float due;
            internal readonly float repeat;
            internal TimedCall(string method, float due, float repeat) { this.method = method; this.due = due; this.repeat = repeat; }
        }

        /// <summary>Seconds of game time one frame lasts (before Time.timeScale).</summary>
        public static float frameTime = 1f / 30f;
        /// <summary>Exceptions the game's scripts threw; like Unity, the loop logs them and goes on.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();
        /// <summary>Called after a level load, with its index, so the start can lay out that scene.</summary>
        public static Action<int> sceneLoader;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        internal static int pendingLevel = -1;

        /// <summary>Empties the scene and sets time, input and the application back to their start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) DestroyNow(g);
            objects.Clear();
            doomed.Clear();
            exceptions.Clear();
            Debug.messages.Clear();
            pendingLevel = -1;
            sceneLoader = null;
            Time.Restart();
            AudioListener.volume = 1f;
            Input.touches = new Touch[0];
            Application.Restart();
            Physics.Restart();
            EtceteraAndroid.Restart();
            IABAndroid.Restart();
        }

        internal static void Register(GameObject g) { objects.Add(g); }
        internal static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed).ToArray(); }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject g in Objects())
            {
                if (!g.active) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (Component c in g.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects().Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed && m.awoken).ToArray();
        }

        /// <summary>One frame of the player: Start, Update, timed calls, coroutines, LateUpdate, FixedUpdate and physics, then the end of frame.</summary>
        public static void Frame()
        {
            Time.Advance(frameTime);
            MonoBehaviour[] live = Behaviours().ToArray();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.started || !mb.enabled || !Runs(mb)) continue;
                mb.started = true;
                Call(mb, "Start");
            }
            foreach (MonoBehaviour mb in live) if (mb.started && mb.enabled && Runs(mb)) Call(mb, "Update");
            foreach (MonoBehaviour mb in live)
            {
                foreach (TimedCall call in mb.invokes.ToArray())
                {
                    if (!Runs(mb) || call.due > Time.time) continue;
                    if (call.repeat > 0) call.due += call.repeat; else mb.invokes.Remove(call);
                    Call(mb, call.method);
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                foreach (Coroutine c in mb.coroutines.ToArray())
                    if (!c.done && c.lastFrame != Time.frameCount) c.Step();
                mb.coroutines.RemoveAll(c => c.done);
            }
            foreach (MonoBehaviour mb in live) if (mb.started && mb.enabled && Runs(mb)) Call(mb, "LateUpdate");
            // FixedUpdate is called here exactly once per frame, after LateUpdate, and physics
            // then steps by the frame's Time.deltaTime; Unity instead runs FixedUpdate and its
            // physics step on their own fixed timestep, zero or more times per frame, ahead of
            // Update.
            foreach (MonoBehaviour mb in live) if (mb.started && mb.enabled && Runs(mb)) Call(mb, "FixedUpdate");
            Physics.Step(Time.deltaTime);
            Input.touches = new Touch[0];
            EndOfFrame();
        }

        /// <summary>Runs frames for the given seconds of unscaled frame time.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += frameTime) Frame();
        }

        private static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.active; }

        private static void EndOfFrame()
        {
            foreach (var d in doomed.ToArray())
            {
                if (d.Value > Time.time) continue;
                doomed.Remove(d);
                DestroyNow(d.Key);
            }
            if (pendingLevel < 0) return;
            int level = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject g in Objects().Where(g => g.transform.parent == null && !g.keepOnLoad)) DestroyNow(g);
            Application.loadedLevel = level;
            Application.levelsLoaded.Add(level);
            sceneLoader?.Invoke(level);
            // Only objects kept across the load get OnLevelWasLoaded here, so the objects that
            // sceneLoader builds do not; in Unity the scripts of the newly loaded scene receive it
            // as well.
            foreach (GameObject g in Objects().Where(g => g.keepOnLoad)) g.SendMessage("OnLevelWasLoaded", level, SendMessageOptions.DontRequireReceiver);
        }

        internal static void Activate(GameObject g)
        {
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.awoken) Awaken(mb);
                else if (mb.enabled) Call(mb, "OnEnable");
            }
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && Runs(mb)) Call(mb, "OnEnable");
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                mb.StopAllCoroutines();
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (Object.Alive(obj)) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        public static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in g.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                g.transform.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
                return;
            }
            if (obj is Component comp)
            {
                // A Transform passed here takes its whole game object with it; Unity refuses to
                // destroy a Transform and logs an error instead.
                if (comp is Transform) { DestroyNow(comp.gameObject); return; }
                if (comp is MonoBehaviour mb)
                {
                    if (mb.awoken && mb.enabled && mb.gameObject.active) Call(mb, "OnDisable");
                    if (mb.awoken) Call(mb, "OnDestroy");
                    mb.StopAllCoroutines();
                    mb.CancelInvoke();
                }
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        /// <summary>Sends a message to every script of the objects reached; true when one took it.</summary>
        internal static bool Send(IEnumerable<GameObject> targets, string method, object value, bool hasValue, SendMessageOptions options)
        {
            bool taken = false;
            foreach (GameObject g in targets.ToArray())
            {
                if (!g.active) continue;
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (mb.destroyed || Methods(mb.GetType(), method).Length == 0) continue;
                    taken = true;
                    Call(mb, method, value, hasValue, false);
                }
            }
            if (!taken && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
            return taken;
        }

        internal static object Call(MonoBehaviour mb, string method) { return Call(mb, method, null, false, false); }

        /// <summary>Calls a script's method by name, with the value where it takes one; one that returns IEnumerator is started as a coroutine.</summary>
        internal static object Call(MonoBehaviour mb, string method, object value, bool hasValue, bool required)
        {
            MethodInfo[] found = Methods(mb.GetType(), method);
            if (found.Length == 0)
            {
                if (required) Debug.LogError(mb.GetType().Name + " has no method " + method);
                return null;
            }
            MethodInfo m = found.FirstOrDefault(f => f.GetParameters().Length == (hasValue ? 1 : 0)) ?? found[0];
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? new object[0] : new[] { Fit(value, ps[0].ParameterType) };
            object result;
            try { result = m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
            return result is IEnumerator routine ? mb.StartCoroutine(routine) : result;
        }

        private static object Fit(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            return value is IConvertible ? Convert.ChangeType(value, type) : value;
        }

        private static MethodInfo[] Methods(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod)
                    .OrderBy(m => m.DeclaringType == type ? 0 : 1).ToArray();
                methods[(type, name)] = found;
            }
            return found;
        }

        /// <summary>Instantiate: copies a game object with its children and components; references inside the copy point at the copy.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? (original is Component c ? c.gameObject : null);
            // Anything that is neither a GameObject nor a Component comes back as the same
            // instance, not as a new copy the way Unity's Instantiate makes one.
            if (source == null) return original;
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (GameObject g in copy.Downwards().ToArray()) if (g.activeSelf) Activate(g);
            return original is Component ? (Object)map[original] : copy;
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, false) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                copy.transform.children.Add(childCopy.transform);
                childCopy.transform.parentTransform = copy.transform;
            }
            return copy;
        }

        /// <summary>Scripts keep their serialized (public or [SerializeField]) fields; the engine's own components keep all their state.</summary>
        private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            bool script = from is MonoBehaviour;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Public fields are copied whatever their type, so a field Unity would not
                    // serialize, such as a dictionary, keeps the original's value in the copy
                    // here, where Unity leaves the copy its own initial value.
                    if (script && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false) && t != typeof(Behaviour)) continue;
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    f.SetValue(to, MapValue(f.GetValue(from), map));
                }
            }
            if (to is Animation a) a.Cloned();
        }

        private static object MapValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Object[] array)
            {
                System.Array copy = System.Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(MapValue(array[i], map), i);
                return copy;
            }
            // Values not found in the map, other than arrays of engine objects, are assigned as
            // they are, so a serialized plain array, list or class instance is shared between
            // original and copy; Unity's Instantiate gives the copy its own.
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
