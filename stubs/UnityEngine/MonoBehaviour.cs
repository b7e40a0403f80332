// Stand-in for the Unity engine (namespace UnityEngine): scripts, their coroutines and timed calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: a stack of iterators (a yielded IEnumerator runs nested).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal float resumeAt = float.MinValue;
        internal Coroutine waitingFor;
        internal int lastFrame = -1;
        /// <summary>The method name when started by StartCoroutine(string), for StopCoroutine(string).</summary>
        internal string methodName;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        /// <summary>Runs the routine on until it waits; false once it is over.</summary>
        internal void Step()
        {
            lastFrame = Time.frameCount;
            while (!done)
            {
                if (!Object.Alive(owner) || !owner.gameObject.active) { done = true; return; }
                if (waitingFor != null && !waitingFor.done) return;
                if (resumeAt > Time.time) return;
                waitingFor = null;
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { done = true; Debug.LogException(e); return; }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object yielded = top.Current;
                if (yielded is WaitForSeconds w) { resumeAt = Time.time + w.seconds; return; }
                if (yielded is Coroutine c) { waitingFor = c; if (c.done) continue; return; }
                if (yielded is IEnumerator nested) { stack.Push(nested); continue; }
                return;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<EngineLoop.TimedCall> invokes = new List<EngineLoop.TimedCall>();

        /// <summary>
        /// A plain stored flag with no effect, since nothing in this stub runs OnGUI; in Unity
        /// clearing it skips the GUI layout pass.
        /// </summary>
        public bool useGUILayout { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            coroutines.Add(c);
            // On a script whose game object is inactive, this first Step marks the coroutine done
            // without running it, and nothing is logged; Unity refuses such a start and logs an
            // error.
            c.Step();
            return c;
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null, false); }
        public Coroutine StartCoroutine(string methodName, object value) { return StartCoroutine(methodName, value, true); }
        private Coroutine StartCoroutine(string methodName, object value, bool hasValue)
        {
            Coroutine c = EngineLoop.Call(this, methodName, value, hasValue, false) as Coroutine ?? new Coroutine(this, null) { done = true };
            c.methodName = methodName;
            return c;
        }
        /// <summary>Stops the coroutines of this script that StartCoroutine(string) started with this name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines) if (c.methodName == methodName) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.done = true;
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time) { invokes.Add(new EngineLoop.TimedCall(methodName, Time.time + time, -1f)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new EngineLoop.TimedCall(methodName, Time.time + time, repeatRate)); }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }

        /// <summary>True while an Invoke or InvokeRepeating of this method is pending on this script.</summary>
        public bool IsInvoking(string methodName) { return invokes.Exists(i => i.method == methodName); }
        public static void print(object message) { Debug.Log(message); }
    }
}
