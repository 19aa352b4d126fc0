// Stand-in for ILRuntime's CLRMethod, ILTypeInstance, CrossBindingAdaptor and CrossBindingAdaptorType, the helpers
// CheckCLRTypes and CheckMethodParams, and the namespaces the generated bindings import (ILRuntime).
using System;
using System.Reflection;
using ILRuntime.Runtime.Intepreter;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.CLR.Method
{
    // The method a redirection is called for; the bindings never read it (Run passes null).
    public class CLRMethod
    {
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    // An object of a hot-assembly type; with no interpreter it holds nothing.
    public class ILTypeInstance
    {
    }
}

namespace ILRuntime.Runtime.Enviorment
{
    // Lets hot types derive from BaseCLRType: CreateCLRInstance makes the CLR object that stands for the instance.
    public abstract class CrossBindingAdaptor
    {
        public abstract Type BaseCLRType { get; }
        public abstract Type AdaptorType { get; }
        public abstract object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance);
    }

    public interface CrossBindingAdaptorType
    {
        ILTypeInstance ILInstance { get; }
    }
}

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        // A stack slot holds bool and enum values as int: gives them back as the type wants.
        public static object CheckCLRTypes(this Type pt, object obj)
        {
            if (obj is int i)
            {
                if (pt == typeof(bool))
                {
                    return i != 0;
                }
                if (pt.IsEnum)
                {
                    return Enum.ToObject(pt, i);
                }
            }
            return obj;
        }

        public static bool CheckMethodParams(this MethodBase m, Type[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length != args.Length)
            {
                return false;
            }
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ParameterType != args[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}

// Imported by the generated bindings and HydraAdaptor; nothing they call lives here.
namespace ILRuntime.Other
{
    internal static class Namespace
    {
    }
}

namespace ILRuntime.Reflection
{
    internal static class Namespace
    {
    }
}

namespace ILRuntime.CLR.TypeSystem
{
    internal static class Namespace
    {
    }
}
