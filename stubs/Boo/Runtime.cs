// Stand-in for the UnityScript/Boo runtime library (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang):
// the generator base classes, ICallable, the runtime helpers and the untyped Array that the
// game's decompiled UnityScript calls. Written from its callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
    /// <summary>A callable object, as UnityScript hands functions around.</summary>
    public interface ICallable
    {
        object Call(object[] args);
    }

    /// <summary>An enumerable whose enumerator is a Boo state machine.</summary>
    [Serializable]
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A Boo state machine: MoveNext switches on _state and yields through Yield/YieldDefault.</summary>
    [Serializable]
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected T _current;
        protected int _state;

        public T Current { get { return _current; } }
        object IEnumerator.Current { get { return _current; } }

        public abstract bool MoveNext();

        public void Reset() { throw new NotSupportedException(); }
        public void Dispose() { }

        protected bool Yield(int state, T value)
        {
            _state = state;
            _current = value;
            return true;
        }

        protected bool YieldDefault(int state)
        {
            _state = state;
            _current = default(T);
            return true;
        }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) { return string.Concat(lhs, rhs); }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null) return lhs == null && rhs == null;
            if (lhs is UnityEngine.Object l && rhs is UnityEngine.Object r) return l == r;
            if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, toType);
        }

        public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
    }
}

namespace UnityScript.Lang
{
    /// <summary>UnityScript's untyped, growable array.</summary>
    [Serializable]
    public class Array : IEnumerable
    {
        private readonly List<object> items = new List<object>();

        public Array() { }
        public Array(params object[] values) { if (values != null) items.AddRange(values); }

        public int length { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public void Add(object value) { items.Add(value); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj)
        {
            return obj is IEnumerable e ? e.GetEnumerator() : new object[] { obj }.GetEnumerator();
        }

        /// <summary>Writes back a loop variable of a value type; reference types need nothing.</summary>
        public static void Update(IEnumerator iterator, object newValue) { }
    }
}
