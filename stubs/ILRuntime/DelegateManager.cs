// Stand-in for ILRuntime.Runtime.Enviorment.DelegateManager (ILRuntime): keeps the delegate shapes and convertors
// registered with it (stand-in only: read back from the public tables).
using System;
using System.Collections.Generic;

namespace ILRuntime.Runtime.Enviorment
{
    public class DelegateManager
    {
        // The Action<...> and Func<...> types registered, in order.
        public readonly List<Type> delegateTypes = new List<Type>();
        // By the delegate type each convertor makes.
        public readonly Dictionary<Type, Func<Delegate, Delegate>> convertors = new Dictionary<Type, Func<Delegate, Delegate>>();

        public void RegisterMethodDelegate<T1>() => delegateTypes.Add(typeof(Action<T1>));
        public void RegisterMethodDelegate<T1, T2>() => delegateTypes.Add(typeof(Action<T1, T2>));
        public void RegisterMethodDelegate<T1, T2, T3>() => delegateTypes.Add(typeof(Action<T1, T2, T3>));
        public void RegisterMethodDelegate<T1, T2, T3, T4>() => delegateTypes.Add(typeof(Action<T1, T2, T3, T4>));

        public void RegisterFunctionDelegate<TResult>() => delegateTypes.Add(typeof(Func<TResult>));
        public void RegisterFunctionDelegate<T1, T2, TResult>() => delegateTypes.Add(typeof(Func<T1, T2, TResult>));

        public void RegisterDelegateConvertor<T>(Func<Delegate, Delegate> action)
        {
            convertors[typeof(T)] = action;
        }
    }
}
