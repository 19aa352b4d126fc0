/*
 * Lets interpreted code call UnityEngine.Camera directly. Each stack handler receives the
 * interpreter, a pointer just above the call's arguments and the managed-object list. It pulls
 * those arguments off through Arg, calls the matching Camera member with them back in source
 * order, and returns the stack top the interpreter should continue from. Value-returning handlers
 * hand their result to PushObject, aimed at the deepest slot they consumed. Void handlers only
 * lower the pointer by the number of slots they used. The six accessors at the end take a boxed
 * owner instead of a stack pointer and read or replace Camera's static render callbacks.
 */
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

namespace ILRuntime.Runtime.Generated
{
    // The handlers UnityEngine_Camera_Binding.Register names, one per registration. Arguments are read from the top
    // of the stack down, the instance last; a result goes into the first argument's slot.
    unsafe partial class UnityEngine_Camera_Binding
    {
        // Reads the argument i slots below the top and frees its slot.
        static T Arg<T>(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, int i)
        {
            // i counts down from the top. For example, i = 1 is the last value pushed, so in a
            // setter the new value is at 1 and the camera is at 2.
            StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, i);
            // ToObject gets the domain and __mStack so it can turn the raw slot into an object,
            // and CheckCLRTypes adapts that object for T before the cast. A wrong runtime type
            // throws InvalidCastException. A null slot with a value-type T (float, Vector3, an
            // enum) throws NullReferenceException when unboxed.
            T result = (T)typeof(T).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __intp.AppDomain, __mStack));
            // The slot is released only after the value has been converted into result, so the
            // read sees the slot as the caller left it.
            __intp.Free(ptr_of_this_method);
            return result;
        }

        /// <summary>
        /// This handler consumes two slots, with the camera at esp-2 and the CameraEvent at esp-1.
        /// </summary>
        static StackObject* GetCommandBuffers_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // The event is read into a local first so the top slot is read before the camera. If
            // the call were written inline, C# would evaluate the receiver Arg<Camera> before its
            // argument, reversing the read order.
            var evt = Arg<CameraEvent>(__intp, __esp, __mStack, 1);
            // PushObject's arguments are evaluated left to right. The destination pointer is
            // computed first, then the camera slot is read and freed, then GetCommandBuffers runs,
            // and only then is its result written into that freed slot.
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).GetCommandBuffers(evt));
        }

        /// <summary>
        /// Property getters consume one slot, the camera at esp-1, and their result takes the
        /// camera's place.
        /// </summary>
        static StackObject* get_nearClipPlane_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).nearClipPlane);
        }

        /// <summary>
        /// Setters consume two slots, with the value at esp-1 and the camera at esp-2. Returning
        /// esp-2 drops both, since an assignment leaves nothing behind.
        /// </summary>
        static StackObject* set_nearClipPlane_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).nearClipPlane = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// Same one-slot getter layout as nearClipPlane.
        /// </summary>
        static StackObject* get_farClipPlane_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).farClipPlane);
        }

        /// <summary>
        /// The float is passed to the camera exactly as read; no range or ordering check against
        /// nearClipPlane happens here.
        /// </summary>
        static StackObject* set_farClipPlane_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).farClipPlane = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot getter; the float result replaces the camera at esp-1.
        /// </summary>
        static StackObject* get_fieldOfView_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).fieldOfView);
        }

        /// <summary>
        /// Two-slot setter; the value goes through unchanged, so any clamping is left to Camera
        /// itself.
        /// </summary>
        static StackObject* set_fieldOfView_6(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).fieldOfView = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// The enum value returned by the camera is what PushObject stores in the camera's former
        /// slot.
        /// </summary>
        static StackObject* get_renderingPath_7(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).renderingPath);
        }

        /// <summary>
        /// The value is read as RenderingPath, so CheckCLRTypes must yield that enum type or the
        /// cast fails.
        /// </summary>
        static StackObject* set_renderingPath_8(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<RenderingPath>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).renderingPath = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot getter with the same shape as renderingPath's.
        /// </summary>
        static StackObject* get_actualRenderingPath_9(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).actualRenderingPath);
        }

        /// <summary>
        /// Parameterless instance methods consume only the camera at esp-1. Because they return
        /// nothing, esp-1 becomes the new top.
        /// </summary>
        static StackObject* Reset_10(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).Reset();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// Bool getter; the result lands at esp-1 where the camera was.
        /// </summary>
        static StackObject* get_allowHDR_11(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).allowHDR);
        }

        /// <summary>
        /// bool is a value type, so a null in the value slot fails on unboxing instead of reading
        /// as false.
        /// </summary>
        static StackObject* set_allowHDR_12(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).allowHDR = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot getter, same pattern as allowHDR.
        /// </summary>
        static StackObject* get_allowMSAA_13(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).allowMSAA);
        }

        /// <summary>
        /// Two-slot setter: the flag is at esp-1 and the camera at esp-2.
        /// </summary>
        static StackObject* set_allowMSAA_14(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).allowMSAA = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot bool getter.
        /// </summary>
        static StackObject* get_allowDynamicResolution_15(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).allowDynamicResolution);
        }

        /// <summary>
        /// Two-slot setter; the flag is read and freed before the camera.
        /// </summary>
        static StackObject* set_allowDynamicResolution_16(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).allowDynamicResolution = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot bool getter.
        /// </summary>
        static StackObject* get_forceIntoRenderTexture_17(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).forceIntoRenderTexture);
        }

        /// <summary>
        /// Two-slot bool setter; returns esp-2 because nothing is produced.
        /// </summary>
        static StackObject* set_forceIntoRenderTexture_18(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).forceIntoRenderTexture = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot float getter.
        /// </summary>
        static StackObject* get_orthographicSize_19(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).orthographicSize);
        }

        /// <summary>
        /// The float passes through unchanged, so zero or negative sizes reach the camera as given.
        /// </summary>
        static StackObject* set_orthographicSize_20(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).orthographicSize = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot bool getter.
        /// </summary>
        static StackObject* get_orthographic_21(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).orthographic);
        }

        /// <summary>
        /// Two-slot setter: the flag is at esp-1 and the camera at esp-2.
        /// </summary>
        static StackObject* set_orthographic_22(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).orthographic = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// The result is an enum from UnityEngine.Rendering, which is why that namespace is
        /// imported.
        /// </summary>
        static StackObject* get_opaqueSortMode_23(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).opaqueSortMode);
        }

        /// <summary>
        /// The value must convert to OpaqueSortMode before the cast, or InvalidCastException is
        /// thrown.
        /// </summary>
        static StackObject* set_opaqueSortMode_24(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<OpaqueSortMode>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).opaqueSortMode = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot enum getter.
        /// </summary>
        static StackObject* get_transparencySortMode_25(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).transparencySortMode);
        }

        /// <summary>
        /// Two-slot setter for the enum; the value is read first, then the camera.
        /// </summary>
        static StackObject* set_transparencySortMode_26(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<TransparencySortMode>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).transparencySortMode = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// Vector3 is a struct, so the result is written as a copy of the axis at the moment of the
        /// read.
        /// </summary>
        static StackObject* get_transparencySortAxis_27(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).transparencySortAxis);
        }

        /// <summary>
        /// The unboxed Vector3 is a copy, so later changes to the script-side variable do not reach
        /// the camera.
        /// </summary>
        static StackObject* set_transparencySortAxis_28(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Vector3>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).transparencySortAxis = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// Consumes only the camera slot and returns esp-1.
        /// </summary>
        static StackObject* ResetTransparencySortSettings_29(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).ResetTransparencySortSettings();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// One-slot float getter.
        /// </summary>
        static StackObject* get_depth_30(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).depth);
        }

        /// <summary>
        /// Two-slot float setter; the value goes through as read.
        /// </summary>
        static StackObject* set_depth_31(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).depth = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot float getter.
        /// </summary>
        static StackObject* get_aspect_32(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).aspect);
        }

        /// <summary>
        /// Two-slot float setter; a zero aspect is passed on unchanged.
        /// </summary>
        static StackObject* set_aspect_33(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).aspect = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot void call; esp-1 is the new top.
        /// </summary>
        static StackObject* ResetAspect_34(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).ResetAspect();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// One-slot getter for a Vector3; there is no matching setter handler in this class.
        /// </summary>
        static StackObject* get_velocity_35(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).velocity);
        }

        /// <summary>
        /// The int result replaces the camera at esp-1.
        /// </summary>
        static StackObject* get_cullingMask_36(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).cullingMask);
        }

        /// <summary>
        /// The int is passed as is, so both 0 and -1 (all bits set) reach the camera unaltered.
        /// </summary>
        static StackObject* set_cullingMask_37(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<int>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).cullingMask = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot int getter.
        /// </summary>
        static StackObject* get_eventMask_38(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).eventMask);
        }

        /// <summary>
        /// Two-slot int setter; like cullingMask, no masking happens here.
        /// </summary>
        static StackObject* set_eventMask_39(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<int>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).eventMask = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot bool getter.
        /// </summary>
        static StackObject* get_layerCullSpherical_40(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).layerCullSpherical);
        }

        /// <summary>
        /// Two-slot bool setter.
        /// </summary>
        static StackObject* set_layerCullSpherical_41(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).layerCullSpherical = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot enum getter.
        /// </summary>
        static StackObject* get_cameraType_42(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).cameraType);
        }

        /// <summary>
        /// The value must arrive as a CameraType for the cast to succeed.
        /// </summary>
        static StackObject* set_cameraType_43(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<CameraType>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).cameraType = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// The array reference read from the camera is what PushObject receives.
        /// </summary>
        static StackObject* get_layerCullDistances_44(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).layerCullDistances);
        }

        /// <summary>
        /// float[] is a reference type, so a null slot converts to null and reaches the setter
        /// rather than failing inside Arg.
        /// </summary>
        static StackObject* set_layerCullDistances_45(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float[]>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).layerCullDistances = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot bool getter.
        /// </summary>
        static StackObject* get_useOcclusionCulling_46(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).useOcclusionCulling);
        }

        /// <summary>
        /// Two-slot bool setter.
        /// </summary>
        static StackObject* set_useOcclusionCulling_47(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).useOcclusionCulling = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// Matrix4x4 is a struct, so the getter pushes a value, not a live view of the camera's
        /// matrix.
        /// </summary>
        static StackObject* get_cullingMatrix_48(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).cullingMatrix);
        }

        /// <summary>
        /// A null slot fails on unboxing here, because Matrix4x4 is a value type.
        /// </summary>
        static StackObject* set_cullingMatrix_49(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Matrix4x4>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).cullingMatrix = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot void call, the counterpart to the cullingMatrix setter above.
        /// </summary>
        static StackObject* ResetCullingMatrix_50(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).ResetCullingMatrix();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// One-slot getter for a Color struct.
        /// </summary>
        static StackObject* get_backgroundColor_51(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).backgroundColor);
        }

        /// <summary>
        /// Two-slot setter; Color is unboxed from the slot at esp-1.
        /// </summary>
        static StackObject* set_backgroundColor_52(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Color>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).backgroundColor = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot enum getter.
        /// </summary>
        static StackObject* get_clearFlags_53(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).clearFlags);
        }

        /// <summary>
        /// The value must convert to CameraClearFlags before the cast.
        /// </summary>
        static StackObject* set_clearFlags_54(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<CameraClearFlags>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).clearFlags = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot enum getter.
        /// </summary>
        static StackObject* get_depthTextureMode_55(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).depthTextureMode);
        }

        /// <summary>
        /// Two-slot setter for the enum; it is read from the top, then the camera.
        /// </summary>
        static StackObject* set_depthTextureMode_56(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<DepthTextureMode>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).depthTextureMode = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot bool getter.
        /// </summary>
        static StackObject* get_clearStencilAfterLightingPass_57(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).clearStencilAfterLightingPass);
        }

        /// <summary>
        /// Two-slot bool setter.
        /// </summary>
        static StackObject* set_clearStencilAfterLightingPass_58(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).clearStencilAfterLightingPass = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// Three slots are used: the camera at esp-3, the shader at esp-2 and the tag at esp-1. The
        /// tag is the last parameter, so it is on top and read first; the call then puts shader and
        /// tag back in source order.
        /// </summary>
        static StackObject* SetReplacementShader_59(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // string and Shader are reference types, so null in either slot passes through Arg as
            // null.
            var replacementTag = Arg<string>(__intp, __esp, __mStack, 1);
            var shader = Arg<Shader>(__intp, __esp, __mStack, 2);
            Arg<Camera>(__intp, __esp, __mStack, 3).SetReplacementShader(shader, replacementTag);
            return ILIntepreter.Minus(__esp, 3);
        }

        /// <summary>
        /// One-slot void call; esp-1 is the new top.
        /// </summary>
        static StackObject* ResetReplacementShader_60(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).ResetReplacementShader();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// One-slot bool getter.
        /// </summary>
        static StackObject* get_usePhysicalProperties_61(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).usePhysicalProperties);
        }

        /// <summary>
        /// Two-slot bool setter.
        /// </summary>
        static StackObject* set_usePhysicalProperties_62(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).usePhysicalProperties = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot getter for a Vector2 struct.
        /// </summary>
        static StackObject* get_sensorSize_63(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).sensorSize);
        }

        /// <summary>
        /// Two-slot setter; the Vector2 is unboxed, so a null slot throws.
        /// </summary>
        static StackObject* set_sensorSize_64(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Vector2>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).sensorSize = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot Vector2 getter.
        /// </summary>
        static StackObject* get_lensShift_65(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).lensShift);
        }

        /// <summary>
        /// Two-slot Vector2 setter.
        /// </summary>
        static StackObject* set_lensShift_66(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Vector2>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).lensShift = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot float getter.
        /// </summary>
        static StackObject* get_focalLength_67(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).focalLength);
        }

        /// <summary>
        /// Two-slot float setter; the value is passed on without checks.
        /// </summary>
        static StackObject* set_focalLength_68(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).focalLength = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot getter for a Rect struct.
        /// </summary>
        static StackObject* get_rect_69(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).rect);
        }

        /// <summary>
        /// Two-slot Rect setter.
        /// </summary>
        static StackObject* set_rect_70(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Rect>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).rect = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot Rect getter.
        /// </summary>
        static StackObject* get_pixelRect_71(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).pixelRect);
        }

        /// <summary>
        /// Two-slot Rect setter, same layout as rect.
        /// </summary>
        static StackObject* set_pixelRect_72(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Rect>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).pixelRect = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot int getter; there is no setter handler for this property in this class.
        /// </summary>
        static StackObject* get_pixelWidth_73(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).pixelWidth);
        }

        /// <summary>
        /// One-slot int getter.
        /// </summary>
        static StackObject* get_pixelHeight_74(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).pixelHeight);
        }

        /// <summary>
        /// One-slot int getter.
        /// </summary>
        static StackObject* get_scaledPixelWidth_75(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).scaledPixelWidth);
        }

        /// <summary>
        /// One-slot int getter.
        /// </summary>
        static StackObject* get_scaledPixelHeight_76(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).scaledPixelHeight);
        }

        /// <summary>
        /// One-slot getter; a null texture is handed to PushObject as null.
        /// </summary>
        static StackObject* get_targetTexture_77(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).targetTexture);
        }

        /// <summary>
        /// RenderTexture is a reference type, so null converts cleanly and is assigned as null.
        /// </summary>
        static StackObject* set_targetTexture_78(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<RenderTexture>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).targetTexture = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot getter; no setter handler exists for this property in this class.
        /// </summary>
        static StackObject* get_activeTexture_79(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).activeTexture);
        }

        /// <summary>
        /// One-slot int getter.
        /// </summary>
        static StackObject* get_targetDisplay_80(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).targetDisplay);
        }

        /// <summary>
        /// Two-slot int setter; the index is not range-checked here.
        /// </summary>
        static StackObject* set_targetDisplay_81(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<int>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).targetDisplay = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// This overload takes a single colour RenderBuffer. Three slots are used: the camera at
        /// esp-3, colour at esp-2 and depth at esp-1. Depth is read first because it is the last
        /// parameter.
        /// </summary>
        static StackObject* SetTargetBuffers_82(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var depthBuffer = Arg<RenderBuffer>(__intp, __esp, __mStack, 1);
            var colorBuffer = Arg<RenderBuffer>(__intp, __esp, __mStack, 2);
            Arg<Camera>(__intp, __esp, __mStack, 3).SetTargetBuffers(colorBuffer, depthBuffer);
            return ILIntepreter.Minus(__esp, 3);
        }

        /// <summary>
        /// Same three-slot shape as the single-buffer overload, but the colour slot must convert to
        /// RenderBuffer[]. A lone RenderBuffer in that slot fails the cast.
        /// </summary>
        static StackObject* SetTargetBuffers_83(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var depthBuffer = Arg<RenderBuffer>(__intp, __esp, __mStack, 1);
            var colorBuffer = Arg<RenderBuffer[]>(__intp, __esp, __mStack, 2);
            Arg<Camera>(__intp, __esp, __mStack, 3).SetTargetBuffers(colorBuffer, depthBuffer);
            return ILIntepreter.Minus(__esp, 3);
        }

        /// <summary>
        /// One-slot getter for a Matrix4x4 value.
        /// </summary>
        static StackObject* get_cameraToWorldMatrix_84(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).cameraToWorldMatrix);
        }

        /// <summary>
        /// One-slot Matrix4x4 getter.
        /// </summary>
        static StackObject* get_worldToCameraMatrix_85(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).worldToCameraMatrix);
        }

        /// <summary>
        /// Two-slot setter; the matrix at esp-1 is unboxed as a copy.
        /// </summary>
        static StackObject* set_worldToCameraMatrix_86(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Matrix4x4>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).worldToCameraMatrix = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot Matrix4x4 getter.
        /// </summary>
        static StackObject* get_projectionMatrix_87(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).projectionMatrix);
        }

        /// <summary>
        /// Two-slot Matrix4x4 setter.
        /// </summary>
        static StackObject* set_projectionMatrix_88(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Matrix4x4>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).projectionMatrix = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot Matrix4x4 getter.
        /// </summary>
        static StackObject* get_nonJitteredProjectionMatrix_89(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).nonJitteredProjectionMatrix);
        }

        /// <summary>
        /// Two-slot Matrix4x4 setter.
        /// </summary>
        static StackObject* set_nonJitteredProjectionMatrix_90(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Matrix4x4>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).nonJitteredProjectionMatrix = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot bool getter.
        /// </summary>
        static StackObject* get_useJitteredProjectionMatrixForTransparentRendering_91(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).useJitteredProjectionMatrixForTransparentRendering);
        }

        /// <summary>
        /// Two-slot bool setter.
        /// </summary>
        static StackObject* set_useJitteredProjectionMatrixForTransparentRendering_92(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<bool>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).useJitteredProjectionMatrixForTransparentRendering = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot Matrix4x4 getter; there is no setter handler in this class.
        /// </summary>
        static StackObject* get_previousViewProjectionMatrix_93(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).previousViewProjectionMatrix);
        }

        /// <summary>
        /// One-slot void call; esp-1 is the new top.
        /// </summary>
        static StackObject* ResetWorldToCameraMatrix_94(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).ResetWorldToCameraMatrix();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// One-slot void call, the counterpart to set_projectionMatrix.
        /// </summary>
        static StackObject* ResetProjectionMatrix_95(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).ResetProjectionMatrix();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// The Vector4 plane at esp-1 is read first, then the camera at esp-2, and the resulting
        /// matrix is written where the camera was.
        /// </summary>
        static StackObject* CalculateObliqueMatrix_96(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var clipPlane = Arg<Vector4>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).CalculateObliqueMatrix(clipPlane));
        }

        /// <summary>
        /// Worked layout with esp = s: the camera is at s-3, position at s-2 and eye at s-1. Eye is
        /// read, then position, then the camera, and the Vector3 result is written at s-3.
        /// </summary>
        static StackObject* WorldToScreenPoint_97(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.MonoOrStereoscopicEye>(__intp, __esp, __mStack, 1);
            var position = Arg<Vector3>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 3), __mStack, Arg<Camera>(__intp, __esp, __mStack, 3).WorldToScreenPoint(position, eye));
        }

        /// <summary>
        /// Same three-slot eye overload as WorldToScreenPoint_97.
        /// </summary>
        static StackObject* WorldToViewportPoint_98(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.MonoOrStereoscopicEye>(__intp, __esp, __mStack, 1);
            var position = Arg<Vector3>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 3), __mStack, Arg<Camera>(__intp, __esp, __mStack, 3).WorldToViewportPoint(position, eye));
        }

        /// <summary>
        /// Three-slot eye overload; the result replaces the camera at esp-3.
        /// </summary>
        static StackObject* ViewportToWorldPoint_99(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.MonoOrStereoscopicEye>(__intp, __esp, __mStack, 1);
            var position = Arg<Vector3>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 3), __mStack, Arg<Camera>(__intp, __esp, __mStack, 3).ViewportToWorldPoint(position, eye));
        }

        /// <summary>
        /// Three-slot eye overload, the inverse direction of WorldToScreenPoint_97.
        /// </summary>
        static StackObject* ScreenToWorldPoint_100(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.MonoOrStereoscopicEye>(__intp, __esp, __mStack, 1);
            var position = Arg<Vector3>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 3), __mStack, Arg<Camera>(__intp, __esp, __mStack, 3).ScreenToWorldPoint(position, eye));
        }

        /// <summary>
        /// This overload has no eye argument, so only two slots are used and the result lands at
        /// esp-2 instead of esp-3.
        /// </summary>
        static StackObject* WorldToScreenPoint_101(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var position = Arg<Vector3>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).WorldToScreenPoint(position));
        }

        /// <summary>
        /// Two-slot overload without eye.
        /// </summary>
        static StackObject* WorldToViewportPoint_102(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var position = Arg<Vector3>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).WorldToViewportPoint(position));
        }

        /// <summary>
        /// Two-slot overload without eye.
        /// </summary>
        static StackObject* ViewportToWorldPoint_103(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var position = Arg<Vector3>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).ViewportToWorldPoint(position));
        }

        /// <summary>
        /// Two-slot overload without eye.
        /// </summary>
        static StackObject* ScreenToWorldPoint_104(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var position = Arg<Vector3>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).ScreenToWorldPoint(position));
        }

        /// <summary>
        /// Two slots: the position at esp-1 and the camera at esp-2.
        /// </summary>
        static StackObject* ScreenToViewportPoint_105(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var position = Arg<Vector3>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).ScreenToViewportPoint(position));
        }

        /// <summary>
        /// Two slots, the mirror of ScreenToViewportPoint_105.
        /// </summary>
        static StackObject* ViewportToScreenPoint_106(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var position = Arg<Vector3>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).ViewportToScreenPoint(position));
        }

        /// <summary>
        /// The eye overload uses three slots, and the Ray struct result replaces the camera at
        /// esp-3.
        /// </summary>
        static StackObject* ViewportPointToRay_107(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.MonoOrStereoscopicEye>(__intp, __esp, __mStack, 1);
            var pos = Arg<Vector3>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 3), __mStack, Arg<Camera>(__intp, __esp, __mStack, 3).ViewportPointToRay(pos, eye));
        }

        /// <summary>
        /// Two-slot overload; pos is read from the top.
        /// </summary>
        static StackObject* ViewportPointToRay_108(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var pos = Arg<Vector3>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).ViewportPointToRay(pos));
        }

        /// <summary>
        /// The eye overload uses three slots: eye at esp-1, pos at esp-2 and the camera at esp-3.
        /// </summary>
        static StackObject* ScreenPointToRay_109(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.MonoOrStereoscopicEye>(__intp, __esp, __mStack, 1);
            var pos = Arg<Vector3>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 3), __mStack, Arg<Camera>(__intp, __esp, __mStack, 3).ScreenPointToRay(pos, eye));
        }

        /// <summary>
        /// Two-slot overload whose Ray result lands at esp-2.
        /// </summary>
        static StackObject* ScreenPointToRay_110(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var pos = Arg<Vector3>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).ScreenPointToRay(pos));
        }

        /// <summary>
        /// This is the widest handler, with five slots. From the bottom they hold the camera,
        /// viewport, z, eye and outCorners. It returns nothing, so the top drops by all five.
        /// </summary>
        static StackObject* CalculateFrustumCorners_111(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // outCorners is the last parameter, so it sits on top and is read first. As an array
            // reference, a null slot reaches CalculateFrustumCorners as null.
            var outCorners = Arg<Vector3[]>(__intp, __esp, __mStack, 1);
            var eye = Arg<Camera.MonoOrStereoscopicEye>(__intp, __esp, __mStack, 2);
            var z = Arg<float>(__intp, __esp, __mStack, 3);
            var viewport = Arg<Rect>(__intp, __esp, __mStack, 4);
            Arg<Camera>(__intp, __esp, __mStack, 5).CalculateFrustumCorners(viewport, z, eye, outCorners);
            return ILIntepreter.Minus(__esp, 5);
        }

        /// <summary>
        /// A static method has no instance. focalLength is at esp-2 and sensorSize at esp-1, and
        /// the result overwrites the focalLength slot because that is the deepest one consumed.
        /// </summary>
        static StackObject* FocalLengthToFOV_112(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var sensorSize = Arg<float>(__intp, __esp, __mStack, 1);
            var focalLength = Arg<float>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Camera.FocalLengthToFOV(focalLength, sensorSize));
        }

        /// <summary>
        /// Static two-slot call; the fov slot at esp-2 receives the returned focal length.
        /// </summary>
        static StackObject* FOVToFocalLength_113(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var sensorSize = Arg<float>(__intp, __esp, __mStack, 1);
            var fov = Arg<float>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Camera.FOVToFocalLength(fov, sensorSize));
        }

        /// <summary>
        /// Static getters consume nothing. Minus by 0 is esp itself, so the result goes into the
        /// slot at the current top instead of replacing an argument.
        /// </summary>
        static StackObject* get_main_114(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 0), __mStack, Camera.main);
        }

        /// <summary>
        /// Zero-slot static getter; the result is written at esp.
        /// </summary>
        static StackObject* get_current_115(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 0), __mStack, Camera.current);
        }

        /// <summary>
        /// One-slot getter for a Scene struct.
        /// </summary>
        static StackObject* get_scene_116(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).scene);
        }

        /// <summary>
        /// Scene is a value type, so a null slot fails on unboxing.
        /// </summary>
        static StackObject* set_scene_117(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<Scene>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).scene = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot bool getter; there is no setter handler in this class.
        /// </summary>
        static StackObject* get_stereoEnabled_118(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).stereoEnabled);
        }

        /// <summary>
        /// One-slot float getter.
        /// </summary>
        static StackObject* get_stereoSeparation_119(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).stereoSeparation);
        }

        /// <summary>
        /// Two-slot float setter.
        /// </summary>
        static StackObject* set_stereoSeparation_120(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).stereoSeparation = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot float getter.
        /// </summary>
        static StackObject* get_stereoConvergence_121(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).stereoConvergence);
        }

        /// <summary>
        /// Two-slot float setter.
        /// </summary>
        static StackObject* set_stereoConvergence_122(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<float>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).stereoConvergence = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot bool getter.
        /// </summary>
        static StackObject* get_areVRStereoViewMatricesWithinSingleCullTolerance_123(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).areVRStereoViewMatricesWithinSingleCullTolerance);
        }

        /// <summary>
        /// One-slot getter for the eye mask enum.
        /// </summary>
        static StackObject* get_stereoTargetEye_124(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).stereoTargetEye);
        }

        /// <summary>
        /// The value must convert to StereoTargetEyeMask before the cast.
        /// </summary>
        static StackObject* set_stereoTargetEye_125(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var value = Arg<StereoTargetEyeMask>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).stereoTargetEye = value;
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot enum getter; there is no setter handler in this class.
        /// </summary>
        static StackObject* get_stereoActiveEye_126(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).stereoActiveEye);
        }

        /// <summary>
        /// Two slots: the eye at esp-1 and the camera at esp-2. The matrix result replaces the
        /// camera.
        /// </summary>
        static StackObject* GetStereoNonJitteredProjectionMatrix_127(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.StereoscopicEye>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).GetStereoNonJitteredProjectionMatrix(eye));
        }

        /// <summary>
        /// Two-slot call returning a Matrix4x4 into the camera's slot.
        /// </summary>
        static StackObject* GetStereoViewMatrix_128(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.StereoscopicEye>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).GetStereoViewMatrix(eye));
        }

        /// <summary>
        /// Two-slot void call; it returns esp-2.
        /// </summary>
        static StackObject* CopyStereoDeviceProjectionMatrixToNonJittered_129(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.StereoscopicEye>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).CopyStereoDeviceProjectionMatrixToNonJittered(eye);
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// Two-slot call returning a Matrix4x4.
        /// </summary>
        static StackObject* GetStereoProjectionMatrix_130(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var eye = Arg<Camera.StereoscopicEye>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).GetStereoProjectionMatrix(eye));
        }

        /// <summary>
        /// Three slots: the matrix at esp-1, the eye at esp-2 and the camera at esp-3. The call
        /// restores (eye, matrix) order.
        /// </summary>
        static StackObject* SetStereoProjectionMatrix_131(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var matrix = Arg<Matrix4x4>(__intp, __esp, __mStack, 1);
            var eye = Arg<Camera.StereoscopicEye>(__intp, __esp, __mStack, 2);
            Arg<Camera>(__intp, __esp, __mStack, 3).SetStereoProjectionMatrix(eye, matrix);
            return ILIntepreter.Minus(__esp, 3);
        }

        /// <summary>
        /// One-slot void call.
        /// </summary>
        static StackObject* ResetStereoProjectionMatrices_132(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).ResetStereoProjectionMatrices();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// Same three-slot layout as SetStereoProjectionMatrix_131.
        /// </summary>
        static StackObject* SetStereoViewMatrix_133(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var matrix = Arg<Matrix4x4>(__intp, __esp, __mStack, 1);
            var eye = Arg<Camera.StereoscopicEye>(__intp, __esp, __mStack, 2);
            Arg<Camera>(__intp, __esp, __mStack, 3).SetStereoViewMatrix(eye, matrix);
            return ILIntepreter.Minus(__esp, 3);
        }

        /// <summary>
        /// One-slot void call.
        /// </summary>
        static StackObject* ResetStereoViewMatrices_134(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).ResetStereoViewMatrices();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// Zero-slot static getter; the int is written at esp.
        /// </summary>
        static StackObject* get_allCamerasCount_135(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 0), __mStack, Camera.allCamerasCount);
        }

        /// <summary>
        /// Zero-slot static getter; the array is written at esp.
        /// </summary>
        static StackObject* get_allCameras_136(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 0), __mStack, Camera.allCameras);
        }

        /// <summary>
        /// Static with one argument: the array at esp-1 is read and freed, then the int returned by
        /// GetAllCameras takes its slot.
        /// </summary>
        static StackObject* GetAllCameras_137(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var cameras = Arg<Camera[]>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Camera.GetAllCameras(cameras));
        }

        /// <summary>
        /// Overload for a Cubemap with a face mask. The camera is at esp-3, the cubemap at esp-2
        /// and the mask at esp-1, and the result replaces the camera.
        /// </summary>
        static StackObject* RenderToCubemap_138(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var faceMask = Arg<int>(__intp, __esp, __mStack, 1);
            var cubemap = Arg<Cubemap>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 3), __mStack, Arg<Camera>(__intp, __esp, __mStack, 3).RenderToCubemap(cubemap, faceMask));
        }

        /// <summary>
        /// Cubemap overload without a mask: two slots, with the result at esp-2.
        /// </summary>
        static StackObject* RenderToCubemap_139(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var cubemap = Arg<Cubemap>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).RenderToCubemap(cubemap));
        }

        /// <summary>
        /// Same three-slot shape as RenderToCubemap_138, but the target slot must convert to
        /// RenderTexture.
        /// </summary>
        static StackObject* RenderToCubemap_140(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var faceMask = Arg<int>(__intp, __esp, __mStack, 1);
            var cubemap = Arg<RenderTexture>(__intp, __esp, __mStack, 2);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 3), __mStack, Arg<Camera>(__intp, __esp, __mStack, 3).RenderToCubemap(cubemap, faceMask));
        }

        /// <summary>
        /// Two-slot RenderTexture overload.
        /// </summary>
        static StackObject* RenderToCubemap_141(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var cubemap = Arg<RenderTexture>(__intp, __esp, __mStack, 1);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 2), __mStack, Arg<Camera>(__intp, __esp, __mStack, 2).RenderToCubemap(cubemap));
        }

        static StackObject* RenderToCubemap_142(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            // This overload has four slots, with the eye on top at esp-1. The mask and texture sit
            // below it and the camera at esp-4, which receives the result.
            var stereoEye = Arg<Camera.MonoOrStereoscopicEye>(__intp, __esp, __mStack, 1);
            var faceMask = Arg<int>(__intp, __esp, __mStack, 2);
            var cubemap = Arg<RenderTexture>(__intp, __esp, __mStack, 3);
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 4), __mStack, Arg<Camera>(__intp, __esp, __mStack, 4).RenderToCubemap(cubemap, faceMask, stereoEye));
        }

        /// <summary>
        /// One-slot void call; esp-1 is the new top.
        /// </summary>
        static StackObject* Render_143(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).Render();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// Three slots with the same layout as SetReplacementShader_59; nothing is returned, so the
        /// top drops by three.
        /// </summary>
        static StackObject* RenderWithShader_144(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var replacementTag = Arg<string>(__intp, __esp, __mStack, 1);
            var shader = Arg<Shader>(__intp, __esp, __mStack, 2);
            Arg<Camera>(__intp, __esp, __mStack, 3).RenderWithShader(shader, replacementTag);
            return ILIntepreter.Minus(__esp, 3);
        }

        /// <summary>
        /// One-slot void call.
        /// </summary>
        static StackObject* RenderDontRestore_145(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).RenderDontRestore();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// This is a static method. The single slot at esp-1 is its argument, not an instance, and
        /// since it returns nothing the top becomes esp-1.
        /// </summary>
        static StackObject* SetupCurrent_146(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var cur = Arg<Camera>(__intp, __esp, __mStack, 1);
            Camera.SetupCurrent(cur);
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// The source camera is at esp-1 and the target at esp-2. Swapping these indices would copy
        /// settings in the opposite direction.
        /// </summary>
        static StackObject* CopyFrom_147(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var other = Arg<Camera>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).CopyFrom(other);
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot int getter.
        /// </summary>
        static StackObject* get_commandBufferCount_148(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 1), __mStack, Arg<Camera>(__intp, __esp, __mStack, 1).commandBufferCount);
        }

        /// <summary>
        /// Two slots: the event at esp-1 and the camera at esp-2.
        /// </summary>
        static StackObject* RemoveCommandBuffers_149(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var evt = Arg<CameraEvent>(__intp, __esp, __mStack, 1);
            Arg<Camera>(__intp, __esp, __mStack, 2).RemoveCommandBuffers(evt);
            return ILIntepreter.Minus(__esp, 2);
        }

        /// <summary>
        /// One-slot void call.
        /// </summary>
        static StackObject* RemoveAllCommandBuffers_150(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            Arg<Camera>(__intp, __esp, __mStack, 1).RemoveAllCommandBuffers();
            return ILIntepreter.Minus(__esp, 1);
        }

        /// <summary>
        /// Three slots: the buffer at esp-1, the event at esp-2 and the camera at esp-3. The call
        /// restores (evt, buffer) order.
        /// </summary>
        static StackObject* AddCommandBuffer_151(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var buffer = Arg<CommandBuffer>(__intp, __esp, __mStack, 1);
            var evt = Arg<CameraEvent>(__intp, __esp, __mStack, 2);
            Arg<Camera>(__intp, __esp, __mStack, 3).AddCommandBuffer(evt, buffer);
            return ILIntepreter.Minus(__esp, 3);
        }

        /// <summary>
        /// Four slots from the top down: queue type, buffer, event, then the camera. It returns
        /// esp-4 because the call produces nothing.
        /// </summary>
        static StackObject* AddCommandBufferAsync_152(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var queueType = Arg<ComputeQueueType>(__intp, __esp, __mStack, 1);
            var buffer = Arg<CommandBuffer>(__intp, __esp, __mStack, 2);
            var evt = Arg<CameraEvent>(__intp, __esp, __mStack, 3);
            Arg<Camera>(__intp, __esp, __mStack, 4).AddCommandBufferAsync(evt, buffer, queueType);
            return ILIntepreter.Minus(__esp, 4);
        }

        /// <summary>
        /// Same three-slot layout as AddCommandBuffer_151.
        /// </summary>
        static StackObject* RemoveCommandBuffer_153(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            var buffer = Arg<CommandBuffer>(__intp, __esp, __mStack, 1);
            var evt = Arg<CameraEvent>(__intp, __esp, __mStack, 2);
            Arg<Camera>(__intp, __esp, __mStack, 3).RemoveCommandBuffer(evt, buffer);
            return ILIntepreter.Minus(__esp, 3);
        }

        /// <summary>
        /// The parameterless constructor reads no slots. The new Camera is written at esp itself,
        /// above whatever the caller already has on the stack.
        /// </summary>
        static StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            return ILIntepreter.PushObject(ILIntepreter.Minus(__esp, 0), __mStack, new Camera());
        }

        /// <summary>
        /// Field accessors take the owning object by ref instead of a stack pointer. onPreCull is
        /// static, so the value returned is the same whatever o holds.
        /// </summary>
        static object get_onPreCull_0(ref object o)
        {
            return Camera.onPreCull;
        }

        /// <summary>
        /// v must be a Camera.CameraCallback or null, otherwise the cast throws
        /// InvalidCastException. Plain assignment replaces the whole delegate chain rather than
        /// adding to it, and null clears it.
        /// </summary>
        static void set_onPreCull_0(ref object o, object v)
        {
            Camera.onPreCull = (Camera.CameraCallback)v;
        }

        /// <summary>
        /// Static read; o has no effect on the result.
        /// </summary>
        static object get_onPreRender_1(ref object o)
        {
            return Camera.onPreRender;
        }

        /// <summary>
        /// Plain assignment replaces every existing subscriber; a v of the wrong type throws on the
        /// cast.
        /// </summary>
        static void set_onPreRender_1(ref object o, object v)
        {
            Camera.onPreRender = (Camera.CameraCallback)v;
        }

        /// <summary>
        /// Static read; o has no effect on the result.
        /// </summary>
        static object get_onPostRender_2(ref object o)
        {
            return Camera.onPostRender;
        }

        /// <summary>
        /// Replaces the whole callback chain; null clears it.
        /// </summary>
        static void set_onPostRender_2(ref object o, object v)
        {
            Camera.onPostRender = (Camera.CameraCallback)v;
        }
    }
}
