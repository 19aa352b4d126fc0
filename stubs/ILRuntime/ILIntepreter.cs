// Stand-in for ILRuntime.Runtime.Intepreter.ILIntepreter, StackObject and ObjectTypes (ILRuntime): no IL is run.
// The interpreter owns the managed stack that StackObject slots index into, and Run calls a registered redirection
// on a stack of its own (stand-in only), which is how the generated bindings run here.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Stack;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Stack
{
    public enum ObjectTypes
    {
        Null,
        Integer,
        Long,
        Float,
        Double,
        // Value is the index of the object in the managed stack.
        Object,
        // Value and ValueLow hold the address of the slot referred to.
        StackObjectReference,
    }

    // One slot of the unmanaged stack: a type tag and a value (8 bytes over Value and ValueLow).
    public struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;
        public int ValueLow;

        public static unsafe object ToObject(StackObject* esp, AppDomain appdomain, IList<object> mStack)
        {
            switch (esp->ObjectType)
            {
                case ObjectTypes.Integer:
                    return esp->Value;
                case ObjectTypes.Long:
                    return *(long*)&esp->Value;
                case ObjectTypes.Float:
                    return *(float*)&esp->Value;
                case ObjectTypes.Double:
                    return *(double*)&esp->Value;
                case ObjectTypes.Object:
                    return mStack[esp->Value];
                default:
                    return null;
            }
        }
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    public unsafe class ILIntepreter
    {
        private readonly AppDomain m_domain;
        private readonly List<object> m_mStack = new List<object>();

        public ILIntepreter(AppDomain domain)
        {
            m_domain = domain;
        }

        public AppDomain AppDomain => m_domain;

        public static StackObject* Minus(StackObject* a, int b) => a - b;

        public static StackObject* GetObjectAndResolveReference(StackObject* esp) =>
            esp->ObjectType == ObjectTypes.StackObjectReference ? *(StackObject**)&esp->Value : esp;

        // bool and int go in as Integer, long, float and double as themselves, null as Null, anything else as Object.
        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj)
        {
            switch (obj)
            {
                case null:
                    esp->ObjectType = ObjectTypes.Null;
                    break;
                case bool b:
                    esp->ObjectType = ObjectTypes.Integer;
                    esp->Value = b ? 1 : 0;
                    break;
                case int i:
                    esp->ObjectType = ObjectTypes.Integer;
                    esp->Value = i;
                    break;
                case long l:
                    esp->ObjectType = ObjectTypes.Long;
                    *(long*)&esp->Value = l;
                    break;
                case float f:
                    esp->ObjectType = ObjectTypes.Float;
                    *(float*)&esp->Value = f;
                    break;
                case double d:
                    esp->ObjectType = ObjectTypes.Double;
                    *(double*)&esp->Value = d;
                    break;
                default:
                    esp->ObjectType = ObjectTypes.Object;
                    esp->Value = mStack.Count;
                    mStack.Add(obj);
                    break;
            }
            return esp + 1;
        }

        public void Free(StackObject* esp)
        {
            if (esp->ObjectType == ObjectTypes.Object)
            {
                m_mStack[esp->Value] = null;
            }
            esp->ObjectType = ObjectTypes.Null;
        }

        // Stand-in only: pushes args in order (the instance first) and runs the redirection registered for method.
        // A StrongBox argument goes by reference: its value sits in a slot below the arguments, as a local would, and
        // is read back into the box afterwards. Gives what the redirection left in the first argument's slot, as the
        // method's return type (a constructor's: its type), or null when it left nothing.
        public object Run(MethodBase method, params object[] args)
        {
            int n = args.Length;
            StackObject* locals = stackalloc StackObject[n * 2 + 1];
            StackObject* bottom = locals + n;
            StackObject* esp = bottom;
            for (int i = 0; i < n; i++)
            {
                if (args[i] is IStrongBox box)
                {
                    PushObject(locals + i, m_mStack, box.Value);
                    esp->ObjectType = ObjectTypes.StackObjectReference;
                    *(StackObject**)&esp->Value = locals + i;
                    esp++;
                }
                else
                {
                    esp = PushObject(esp, m_mStack, args[i]);
                }
            }
            StackObject* ret = m_domain.redirections[method](this, esp, m_mStack, null, method.IsConstructor);
            for (int i = 0; i < n; i++)
            {
                if (args[i] is IStrongBox box)
                {
                    box.Value = StackObject.ToObject(locals + i, m_domain, m_mStack);
                }
            }
            if (ret == bottom)
            {
                return null;
            }
            var type = method is MethodInfo mi ? mi.ReturnType : method.DeclaringType;
            return type.CheckCLRTypes(StackObject.ToObject(bottom, m_domain, m_mStack));
        }
    }
}
