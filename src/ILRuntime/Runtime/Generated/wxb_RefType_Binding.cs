/*
 * Declares static storage slots for ILRuntime delegates on the wxb_RefType_Binding class: a run of
 * fields typed CLRRedirectionDelegate followed by one field typed CLRCreateArrayInstanceDelegate.
 * None of the fields has an initializer, so each one holds null until some code assigns it, and
 * any read made before that assignment yields null. Because the fields are static, a stored
 * delegate belongs to the class itself and is shared by every caller in the process, not held per
 * instance. The using directives bring in Unity and ILRuntime namespaces, though the declarations
 * spell their delegate types out with full namespace paths.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using ILRuntime.Other;
using ILRuntime.Runtime;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class wxb_RefType_Binding
    {
        /// <summary>
        /// In ILRuntime a CLRRedirectionDelegate works on the interpreter's evaluation stack
        /// through a StackObject pointer and returns the updated stack pointer, which is why the
        /// enclosing class is marked unsafe. Each field of this type is independent of the others:
        /// assigning or clearing one changes no other slot.
        /// </summary>
        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p0;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p1;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p2;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p3;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p4;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p5;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p6;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p7;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p8;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p9;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p10;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p11;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p12;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p13;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p14;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p15;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p16;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p17;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p18;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p19;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p20;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p21;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p22;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p23;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p24;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p25;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p26;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p27;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p28;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p29;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p30;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p31;

        /// <summary>
        /// The numeric suffixes identify the slots only by name. The fields are not an array, so
        /// nothing in this code indexes them by number or requires the sequence to be contiguous.
        /// </summary>
        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p33;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p34;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p35;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p37;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p38;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p39;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p40;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p41;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p42;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p43;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p44;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p45;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p46;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p47;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p48;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p49;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p50;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p51;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p52;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p53;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p54;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p55;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p56;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p57;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p58;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p59;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p60;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p61;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p62;

        static ILRuntime.Runtime.Enviorment.CLRRedirectionDelegate p63;

        /// <summary>
        /// CLRCreateArrayInstanceDelegate is ILRuntime's delegate type for producing a CLR array of
        /// a requested length, so this slot has a different signature from all the redirection
        /// fields above it. A redirection delegate cannot be stored here, and it cannot hold one of
        /// theirs. Like the others, it stays null until it is assigned.
        /// </summary>
        static ILRuntime.Runtime.Enviorment.CLRCreateArrayInstanceDelegate p64;

    }
}
