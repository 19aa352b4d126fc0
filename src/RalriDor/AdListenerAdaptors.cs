/*
 * Registers two ILRuntime cross-binding adaptors so that classes in the interpreted hot assembly
 * can implement the ad SDK's reward-ad interaction listener and reward-video listener. Each
 * adaptor reports the CLR interface it stands for through BaseCLRType and its nested Adaptor class
 * through AdaptorType. When a CLR-side object is needed, CreateCLRInstance wraps the script object
 * in a new Adaptor that holds the domain and the ILTypeInstance. Through ILInstance, ILRuntime can
 * map the wrapper back to the script object. The nested classes declare no interface methods of
 * their own, so no listener call is routed into script code by this code.
 */
using System;
using ByteDance.Union;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace RalriDor
{
    /// <summary>
    /// Lets script classes implement the ad SDK's reward-ad interaction listener. The adaptor keeps the script
    /// instance so that ILInstance can map back to it.
    /// </summary>
    internal class IRewardAdInteractionListenerAdaptor : CrossBindingAdaptor
    {
        public override Type BaseCLRType
        {
            get
            {
                return typeof(IRewardAdInteractionListener);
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
        /// ILRuntime calls this to get the CLR-side object for a script instance whose class
        /// implements the interface. Each call builds a new wrapper, so the wrapper's identity is
        /// per call, not per script class.
        /// </summary>
        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adaptor(appdomain, instance);
        }

        class Adaptor : IRewardAdInteractionListener, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            AppDomain appdomain;

            public Adaptor(AppDomain appdomain, ILTypeInstance instance)
            {
                this.appdomain = appdomain;
                this.instance = instance;
            }

            /// <summary>
            /// CrossBindingAdaptorType requires this property. ILRuntime reads it to unwrap the
            /// adaptor when the object is passed back into script code.
            /// </summary>
            public ILTypeInstance ILInstance { get { return instance; } }
        }
    }

    /// <summary>
    /// Lets script classes implement the ad SDK's reward-video listener, in the same way.
    /// </summary>
    internal class IRewardVideoAdListenerAdaptor : CrossBindingAdaptor
    {
        public override Type BaseCLRType
        {
            get
            {
                return typeof(IRewardVideoAdListener);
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
        /// Same pattern as the reward-ad adaptor: one new wrapper per script instance requested.
        /// </summary>
        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new Adaptor(appdomain, instance);
        }

        class Adaptor : IRewardVideoAdListener, CrossBindingAdaptorType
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
