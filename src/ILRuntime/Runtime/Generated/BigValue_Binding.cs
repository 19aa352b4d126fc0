/*
 * Registers native shortcuts that let the ILRuntime interpreter call the host type BigValue
 * without going through reflection at call time. Register finds each method, operator, property
 * getter and constructor by name and exact parameter types, and maps it to a static handler. It
 * also maps the fields zero, one and m_innerValue to getter/setter delegates, and plugs in hooks
 * for cloning, default values and arrays. Each handler reads its arguments off the interpreter's
 * StackObject stack, with the last argument at __esp - 1, and frees those slots. It then runs the
 * real BigValue code and writes the result over the first argument's slot. Register must run on
 * the AppDomain before interpreted code calls these members, or those calls take the slower
 * reflection path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class BigValue_Binding
    {
        /// <summary>
        /// Wires every BigValue member in this file into the given AppDomain; the handler names'
        /// numeric suffixes only keep the overloads apart.
        /// </summary>
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits lookups to members BigValue itself declares, so inherited
            // members such as object's base Equals are never matched here. Instance and Static
            // together let one flag serve both operators and instance methods.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            // The non-generic public methods are collected once, for the op_Implicit lookups
            // further down, which need to filter on return type as well as parameters.
            MethodInfo[] methods = typeof(global::BigValue).GetMethods(flag).Where((MethodInfo t) =>
            {
                return !t.IsGenericMethod;
            }).ToArray();
            // args is reused for every lookup below, and each lookup passes it as the exact
            // parameter list to match.
            Type[] args = null;
            args = new Type[] {typeof(System.Object)};
            // Equals(object) and Equals(BigValue) are separate overloads, so each gets its own
            // handler.
            var method_Equals_0 = typeof(global::BigValue).GetMethod("Equals", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_Equals_0, Equals_0);
            args = new Type[] {typeof(global::BigValue)};
            var method_Equals_1 = typeof(global::BigValue).GetMethod("Equals", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_Equals_1, Equals_1);
            // An empty Type array matches only the parameterless overload, which is how Normalize,
            // GetHashCode and the property getters below are picked.
            args = new Type[] {};
            var method_Normalize_2 = typeof(global::BigValue).GetMethod("Normalize", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_Normalize_2, Normalize_2);
            args = new Type[] {};
            var method_GetHashCode_3 = typeof(global::BigValue).GetMethod("GetHashCode", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_GetHashCode_3, GetHashCode_3);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            // Operators are found by their metadata names (op_Equality and so on) and take both
            // operands as explicit parameters, so they are registered like static methods.
            var method_op_Equality_4 = typeof(global::BigValue).GetMethod("op_Equality", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_Equality_4, op_Equality_4);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            var method_op_Inequality_5 = typeof(global::BigValue).GetMethod("op_Inequality", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_Inequality_5, op_Inequality_5);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            var method_op_GreaterThan_6 = typeof(global::BigValue).GetMethod("op_GreaterThan", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_GreaterThan_6, op_GreaterThan_6);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            var method_op_LessThan_7 = typeof(global::BigValue).GetMethod("op_LessThan", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_LessThan_7, op_LessThan_7);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            var method_op_LessThanOrEqual_8 = typeof(global::BigValue).GetMethod("op_LessThanOrEqual", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_LessThanOrEqual_8, op_LessThanOrEqual_8);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            var method_op_GreaterThanOrEqual_9 = typeof(global::BigValue).GetMethod("op_GreaterThanOrEqual", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_GreaterThanOrEqual_9, op_GreaterThanOrEqual_9);
            args = new Type[] {typeof(global::BigValue)};
            var method_op_UnaryNegation_10 = typeof(global::BigValue).GetMethod("op_UnaryNegation", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_UnaryNegation_10, op_UnaryNegation_10);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            var method_op_Addition_11 = typeof(global::BigValue).GetMethod("op_Addition", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_Addition_11, op_Addition_11);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            var method_op_Subtraction_12 = typeof(global::BigValue).GetMethod("op_Subtraction", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_Subtraction_12, op_Subtraction_12);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            var method_op_Multiply_13 = typeof(global::BigValue).GetMethod("op_Multiply", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_Multiply_13, op_Multiply_13);
            args = new Type[] {typeof(global::BigValue), typeof(global::BigValue)};
            var method_op_Division_14 = typeof(global::BigValue).GetMethod("op_Division", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_op_Division_14, op_Division_14);
            // Conversion operators all share the name op_Implicit and can differ only in return
            // type. The search therefore also requires the return type to be BigValue, so it finds
            // the conversion from BigNum into BigValue and not one out of it.
            args = new Type[] {typeof(global::BigNum)};
            var method_op_Implicit_15 = methods.Where((MethodInfo t) =>
            {
                return t.Name.Equals("op_Implicit") && t.ReturnType == typeof(global::BigValue) && t.CheckMethodParams(args);
            }).Single();
            app.RegisterCLRMethodRedirection(method_op_Implicit_15, op_Implicit_15);
            args = new Type[] {typeof(System.Single)};
            var method_op_Implicit_16 = methods.Where((MethodInfo t) =>
            {
                return t.Name.Equals("op_Implicit") && t.ReturnType == typeof(global::BigValue) && t.CheckMethodParams(args);
            }).Single();
            app.RegisterCLRMethodRedirection(method_op_Implicit_16, op_Implicit_16);
            args = new Type[] {typeof(System.Double)};
            var method_op_Implicit_17 = methods.Where((MethodInfo t) =>
            {
                return t.Name.Equals("op_Implicit") && t.ReturnType == typeof(global::BigValue) && t.CheckMethodParams(args);
            }).Single();
            app.RegisterCLRMethodRedirection(method_op_Implicit_17, op_Implicit_17);
            args = new Type[] {typeof(System.Int32)};
            var method_op_Implicit_18 = methods.Where((MethodInfo t) =>
            {
                return t.Name.Equals("op_Implicit") && t.ReturnType == typeof(global::BigValue) && t.CheckMethodParams(args);
            }).Single();
            app.RegisterCLRMethodRedirection(method_op_Implicit_18, op_Implicit_18);
            args = new Type[] {typeof(System.Int64)};
            var method_op_Implicit_19 = methods.Where((MethodInfo t) =>
            {
                return t.Name.Equals("op_Implicit") && t.ReturnType == typeof(global::BigValue) && t.CheckMethodParams(args);
            }).Single();
            app.RegisterCLRMethodRedirection(method_op_Implicit_19, op_Implicit_19);
            args = new Type[] {};
            // Properties are bound through their compiler-generated accessor names; get_IsZero is
            // the getter method behind the IsZero property.
            var method_get_IsZero_20 = typeof(global::BigValue).GetMethod("get_IsZero", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_get_IsZero_20, get_IsZero_20);
            args = new Type[] {};
            var method_get_IsNegative_21 = typeof(global::BigValue).GetMethod("get_IsNegative", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_get_IsNegative_21, get_IsNegative_21);
            args = new Type[] {};
            var method_get_IsZeroOrNegative_22 = typeof(global::BigValue).GetMethod("get_IsZeroOrNegative", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_get_IsZeroOrNegative_22, get_IsZeroOrNegative_22);
            args = new Type[] {typeof(System.Single), typeof(System.Single)};
            var method_EnhancePow_23 = typeof(global::BigValue).GetMethod("EnhancePow", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_EnhancePow_23, EnhancePow_23);
            args = new Type[] {};
            var method_ToIntString_24 = typeof(global::BigValue).GetMethod("ToIntString", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_ToIntString_24, ToIntString_24);
            // The zero and one lookups succeed only because flag includes Static; m_innerValue is
            // an instance field.
            app.RegisterCLRFieldGetter(typeof(global::BigValue).GetField("zero", flag), get_zero_0);
            app.RegisterCLRFieldSetter(typeof(global::BigValue).GetField("zero", flag), set_zero_0);
            app.RegisterCLRFieldGetter(typeof(global::BigValue).GetField("one", flag), get_one_1);
            app.RegisterCLRFieldSetter(typeof(global::BigValue).GetField("one", flag), set_one_1);
            app.RegisterCLRFieldGetter(typeof(global::BigValue).GetField("m_innerValue", flag), get_m_innerValue_2);
            app.RegisterCLRFieldSetter(typeof(global::BigValue).GetField("m_innerValue", flag), set_m_innerValue_2);
            // These hooks let the interpreter clone a BigValue, build a default one for an
            // uninitialised local or field, and allocate a BigValue[] without reflection.
            app.RegisterCLRMemberwiseClone(typeof(global::BigValue), PerformMemberwiseClone);
            app.RegisterCLRCreateDefaultInstance(typeof(global::BigValue), CreateDefaultInstance);
            app.RegisterCLRCreateArrayInstance(typeof(global::BigValue), CreateArrayInstance);
            args = new Type[] {typeof(System.Int64)};
            // GetConstructor uses the same flag and exact signatures, giving one redirection per
            // constructor overload: long, string, float, double and BigNum.
            var method_Ctor_0 = typeof(global::BigValue).GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_Ctor_0, Ctor_0);
            args = new Type[] {typeof(System.String)};
            var method_Ctor_1 = typeof(global::BigValue).GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_Ctor_1, Ctor_1);
            args = new Type[] {typeof(System.Single)};
            var method_Ctor_2 = typeof(global::BigValue).GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_Ctor_2, Ctor_2);
            args = new Type[] {typeof(System.Double)};
            var method_Ctor_3 = typeof(global::BigValue).GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_Ctor_3, Ctor_3);
            args = new Type[] {typeof(global::BigNum)};
            var method_Ctor_4 = typeof(global::BigValue).GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method_Ctor_4, Ctor_4);
        }

        /// <summary>
        /// Handles the instance call Normalize(). The receiver may arrive as a reference to another
        /// stack slot or field, so it is resolved first. After the call the changed receiver is
        /// written back, because Normalize alters the instance in place.
        /// </summary>
        static StackObject* Normalize_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The call's only stack entry is the receiver, so the return pointer is one slot below
            // __esp. A void call leaves nothing on the stack.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Follows a by-reference `this` to the slot that really holds the value, so the value
            // read is the caller's and not the reference itself.
            ptr_of_this_method = ILIntepreter.GetObjectAndResolveReference(ptr_of_this_method);
            global::BigValue instance_of_this_method = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            instance_of_this_method.Normalize();

            // The pointer is reset to the original receiver slot because the local was repointed
            // at the resolved target. WriteBackInstance starts from the receiver slot as pushed.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // Without this write-back the normalised state would stay in the local copy and the
            // interpreted caller would still see the old value.
            WriteBackInstance(__domain, ptr_of_this_method, __mStack, ref instance_of_this_method);

            // The receiver slot is released only after the write-back has used it.
            __intp.Free(ptr_of_this_method);
            return __ret;
        }

        /// <summary>
        /// Unary minus takes one operand at __esp - 1. The result replaces that operand, so __ret
        /// and the operand slot are the same.
        /// </summary>
        static StackObject* op_UnaryNegation_10(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::BigValue a = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // The slot is freed right after its value is read; PushObject then reuses it for the
            // result.
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = -a;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Binary operator handler. Operands are pushed left to right, so b, the right operand, is
        /// on top at __esp - 1 and a is at __esp - 2. For 5 + 3 that gives b = 3 from __esp - 1 and
        /// a = 5 from __esp - 2. The sum is pushed at __esp - 2, and the stack shrinks by one net
        /// slot.
        /// </summary>
        static StackObject* op_Addition_11(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            // The right operand is read first because it is on top; reading in the other order
            // would swap a and b.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::BigValue b = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::BigValue a = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The operands are passed in their source order, a then b, so the result keeps the
            // interpreted code's meaning.
            var result_of_this_method = a + b;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Same stack layout as addition. Operand order matters here: for a = 10 and b = 4 the
        /// pushed result is a - b, not b - a.
        /// </summary>
        static StackObject* op_Subtraction_12(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::BigValue b = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::BigValue a = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = a - b;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Same two-operand layout as addition, with b taken from the top slot and the product
        /// written over a's slot.
        /// </summary>
        static StackObject* op_Multiply_13(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::BigValue b = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::BigValue a = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = a * b;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Same two-operand layout, computing a / b. Whatever BigValue's division does with a zero
        /// divisor happens inside that operator, not in this handler.
        /// </summary>
        static StackObject* op_Division_14(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::BigValue b = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::BigValue a = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = a / b;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Converts an interpreted BigNum into a BigValue through the registered op_Implicit
        /// overload. The single argument sits at __esp - 1, and the result replaces it.
        /// </summary>
        static StackObject* op_Implicit_15(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::BigNum d = (global::BigNum)typeof(global::BigNum).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The cast runs the user-defined conversion operator from BigNum, not a
            // reinterpretation of the bits.
            var result_of_this_method = (global::BigValue)d;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// Instance call that returns a string. As in Normalize_2, the receiver is resolved and
        /// then written back. The string is pushed into the receiver's old slot, which __ret points
        /// to.
        /// </summary>
        static StackObject* ToIntString_24(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            ptr_of_this_method = ILIntepreter.GetObjectAndResolveReference(ptr_of_this_method);
            global::BigValue instance_of_this_method = (global::BigValue)typeof(global::BigValue).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            var result_of_this_method = instance_of_this_method.ToIntString();

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The write-back keeps this handler in line with the other instance-method handlers in
            // case ToIntString changes the receiver's state.
            WriteBackInstance(__domain, ptr_of_this_method, __mStack, ref instance_of_this_method);

            __intp.Free(ptr_of_this_method);
            // The receiver slot is freed before PushObject reuses that same position for the
            // string result.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


        /// <summary>
        /// Field accessors ignore o for static fields; zero and one are read and written directly
        /// on the type.
        /// </summary>
        static object get_zero_0(ref object o)
        {
            return global::BigValue.zero;
        }

        /// <summary>
        /// Replaces the shared BigValue.zero for both host and interpreted code. v must unbox to
        /// BigValue or the cast throws.
        /// </summary>
        static void set_zero_0(ref object o, object v)
        {
            global::BigValue.zero = (global::BigValue)v;
        }

        static object get_one_1(ref object o)
        {
            return global::BigValue.one;
        }

        static void set_one_1(ref object o, object v)
        {
            global::BigValue.one = (global::BigValue)v;
        }

        static object get_m_innerValue_2(ref object o)
        {
            // o holds the boxed BigValue instance; the field is read from an unboxed copy of it.
            return ((global::BigValue)o).m_innerValue;
        }

        /// <summary>
        /// Casting o to BigValue works on a copy, so the modified instance is assigned back to o.
        /// Without that assignment a value-type receiver would lose the new m_innerValue.
        /// </summary>
        static void set_m_innerValue_2(ref object o, object v)
        {
            global::BigValue instance = (global::BigValue)o;
            instance.m_innerValue = (global::BigNum)v;
            o = instance;
        }

        /// <summary>
        /// Returns a copy of o. The value built with new is replaced at once by the cast of o, so
        /// the result is simply o unboxed and boxed again as an object.
        /// </summary>
        static object PerformMemberwiseClone(ref object o)
        {
            object result_of_MemberwiseClone = new global::BigValue();
            result_of_MemberwiseClone = (global::BigValue)o;
            return result_of_MemberwiseClone;
        }

        static object CreateDefaultInstance()
        {
            // Gives the interpreter the zero-initialised BigValue it needs when a local or field
            // of this type is created with no explicit value.
            return default(global::BigValue);
        }

        /// <summary>
        /// Allocates an array whose elements all start as default BigValue. A negative length makes
        /// the array allocation throw OverflowException.
        /// </summary>
        static object CreateArrayInstance(int length)
        {
            return new global::BigValue[length];
        }

    }
}
