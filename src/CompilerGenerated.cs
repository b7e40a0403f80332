using System;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// The callables the UnityScript compiler makes for functions handed on as values.
/// </summary>
public class CompilerGenerated
{
    /// <summary>
    /// A function taking a GameObject, as CentralController hands its initializer to GameObjectPool.
    /// </summary>
    public sealed class InitializerCallable : ICallable
    {
        private readonly Action<GameObject> function;

        public InitializerCallable(Action<GameObject> function)
        {
            this.function = function;
        }

        public object Call(object[] args)
        {
            function((GameObject)args[0]);
            return null;
        }
    }
}
