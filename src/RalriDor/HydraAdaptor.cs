/*
 * Prepares an ILRuntime AppDomain so that hot-loaded script code can pass delegates to host code
 * and derive from a host type. RegisterDelegates declares every delegate signature that scripts
 * hand to host code, and adds convertors that wrap those generic Action/Func forms into the
 * specific delegate types that BestHTTP, DOTween and Comparison expect. RegisterAdaptors installs
 * cross-binding adaptors; ByteListAdaptor lets a script class inherit from List<byte>. MailKey and
 * the Key structs are small value types holding two to five fields.
 */
using System;
using System.Runtime.CompilerServices;
using BestHTTP;
using RalriDor;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using UnityEngine;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using DG.Tweening;
using System.Collections.Generic;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace RalriDor
{
    public struct MailKey
    {
        /// <summary>
        /// MailKey has no custom Equals or GetHashCode, so comparisons use the default ValueType
        /// field-by-field equality.
        /// </summary>
        public byte k1;
        public ulong k2;

        public MailKey(byte k1, ulong k2)
        {
            this.k1 = k1;
            this.k2 = k2;
        }
    }

    /// <summary>
    /// The Key structs also use default ValueType equality and hashing, comparing k1 to kN field by
    /// field when they serve as dictionary keys.
    /// </summary>
    public struct Key<T1, T2>
    {
        public T1 k1;
        public T2 k2;

        public Key(T1 t1, T2 t2)
        {
            k1 = t1;
            k2 = t2;
        }
    }

    public struct Key<T1, T2, T3>
    {
        public T1 k1;
        public T2 k2;
        public T3 k3;

        public Key(T1 t1, T2 t2, T3 t3)
        {
            k1 = t1;
            k2 = t2;
            k3 = t3;
        }
    }

    public struct Key<T1, T2, T3, T4>
    {
        public T1 k1;
        public T2 k2;
        public T3 k3;
        public T4 k4;
        public Key(T1 t1, T2 t2, T3 t3, T4 t4)
        {
            k1 = t1;
            k2 = t2;
            k3 = t3;
            k4 = t4;
        }
    }

    public struct Key<T1, T2, T3, T4, T5>
    {
        public T1 k1;
        public T2 k2;
        public T3 k3;
        public T4 k4;
        public T5 k5;
        public Key(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5)
        {
            k1 = t1;
            k2 = t2;
            k3 = t3;
            k4 = t4;
            k5 = t5;
        }
    }


    public sealed class HydraAdaptor
    {
        public static string filePath = "Data/";
        public static string dllFile = "HydraHotFix";
        public static string entryClass = "HydraHot.HydraHotFixApp";

        public static void RegisterDelegates(AppDomain appdomain)
        {
            // ILRuntime needs each Action/Func signature registered before a script lambda with
            // that shape can cross into host code.
            appdomain.DelegateManager.RegisterMethodDelegate<string, string>();
            appdomain.DelegateManager.RegisterMethodDelegate<string, bool>();
            appdomain.DelegateManager.RegisterMethodDelegate<uint, string>();
            appdomain.DelegateManager.RegisterMethodDelegate<int, string>();
            appdomain.DelegateManager.RegisterMethodDelegate<uint, uint>();
            appdomain.DelegateManager.RegisterMethodDelegate<ulong, byte, uint>();
            appdomain.DelegateManager.RegisterMethodDelegate<sbyte, uint>();
            appdomain.DelegateManager.RegisterMethodDelegate<byte, uint>();
            appdomain.DelegateManager.RegisterMethodDelegate<uint, uint, ulong>();
            appdomain.DelegateManager.RegisterMethodDelegate<Vector3, Vector3>();
            appdomain.DelegateManager.RegisterFunctionDelegate<byte>();
            appdomain.DelegateManager.RegisterFunctionDelegate<long>();
            appdomain.DelegateManager.RegisterFunctionDelegate<uint>();
            appdomain.DelegateManager.RegisterFunctionDelegate<int>();
            appdomain.DelegateManager.RegisterMethodDelegate<int>();
            appdomain.DelegateManager.RegisterMethodDelegate<ulong, byte, uint, uint>();
            // The convertor below casts to Func<MailKey, MailKey, int>, so this registration must
            // match it for script comparisons to work as Comparison<MailKey>.
            appdomain.DelegateManager.RegisterFunctionDelegate<MailKey, MailKey, int>();
            appdomain.DelegateManager.RegisterMethodDelegate<Step>();
            appdomain.DelegateManager.RegisterMethodDelegate<Step, Step>();
            appdomain.DelegateManager.RegisterMethodDelegate<EGamePhase>();

            // Wraps a script Func<MailKey, MailKey, int> as a Comparison<MailKey>, for example to
            // sort a List<MailKey>.
            appdomain.DelegateManager.RegisterDelegateConvertor<Comparison<MailKey>>((Delegate act) =>
            {
                return new Comparison<MailKey>((X, Y) =>
                {
                    return ((Func<MailKey, MailKey, int>)act)(X, Y);
                });
            });


            appdomain.DelegateManager.RegisterFunctionDelegate<HydraStatic.ConfigBase>();
            // Matches the Action<HTTPRequest, HTTPResponse> cast in the OnRequestFinishedDelegate
            // convertor below, so scripts can supply BestHTTP callbacks.
            appdomain.DelegateManager.RegisterMethodDelegate<HTTPRequest, HTTPResponse>();
            appdomain.DelegateManager.RegisterMethodDelegate<ILTypeInstance, ILTypeInstance>();
            appdomain.DelegateManager.RegisterDelegateConvertor<OnRequestFinishedDelegate>((Delegate act) =>
            {
                return new OnRequestFinishedDelegate((HTTPRequest originalRequest, HTTPResponse response) =>
                {
                    ((Action<HTTPRequest, HTTPResponse>)act)(originalRequest, response);
                });
            });




            // The DOTween getter and setter convertors cast to Func<int> and Action<int>, which
            // are registered above.
            appdomain.DelegateManager.RegisterDelegateConvertor<DG.Tweening.Core.DOGetter<int>>((Delegate act) =>
            {
                return new DG.Tweening.Core.DOGetter<int>(() =>
                {
                    return ((Func<int>)act)();
                });
            });


            appdomain.DelegateManager.RegisterDelegateConvertor<DG.Tweening.Core.DOSetter<int>>((Delegate act) =>
            {
                return new DG.Tweening.Core.DOSetter<int>((pNewValue) =>
                {
                    ((Action<System.Int32>)act)(pNewValue);
                });
            });




        }

        /// <summary>
        /// Each adaptor lets script types inherit from, or implement, its host base type.
        /// </summary>
        public static void RegisterAdaptors(AppDomain appdomain)
        {
            appdomain.RegisterCrossBindingAdaptor(new ByteListAdaptor());
            appdomain.RegisterCrossBindingAdaptor(new IRewardAdInteractionListenerAdaptor());
            appdomain.RegisterCrossBindingAdaptor(new IRewardVideoAdListenerAdaptor());
        }
    }



    internal class ByteListAdaptor : CrossBindingAdaptor
    {

        /// <summary>
        /// The host type that script classes derive from.
        /// </summary>
        public override Type BaseCLRType
        {
            get
            {
                return typeof(List<byte>);
            }
        }

        public override Type AdaptorType
        {
            get
            {
                return typeof(Adaptor);
            }
        }

        /// <summary>
        /// Creates the host-side object that stands in for a script instance deriving from
        /// List&lt;byte&gt;.
        /// </summary>
        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adaptor(appdomain, instance);
        }


        /// <summary>
        /// Inherits List&lt;byte&gt; without overriding anything and keeps the script instance so
        /// ILRuntime can reach it through ILInstance.
        /// </summary>
        class Adaptor : List<byte>, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            AppDomain appdomain;

            public Adaptor(AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }
        }
    }
}
