#pragma warning disable 109
using System;
using System.Reflection;
using System.Linq;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class UnityEngine_Camera_Binding
    {
        /// <summary>
        /// Walks a fixed list of Camera members in one pass. For each method it sets args to the
        /// exact parameter types, resolves the MethodBase with GetMethod, and hands it to
        /// RegisterCLRMethodRedirection with a handler. Fields follow, then the instance factories,
        /// then the constructor. Each step overwrites the shared locals, so a new entry must assign
        /// args before its lookup, or it will search with whatever array the previous entry left
        /// behind.
        /// </summary>
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // Public limits matches to public members. Instance and Static together let one flag
            // value find both kinds, so static members such as get_main need no separate flags.
            // DeclaredOnly drops members that Camera inherits from its base classes, so only
            // accessors and methods Camera declares itself can match.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            // Reused for every lookup, including the constructor near the end, because
            // GetConstructor also returns a MethodBase-derived object that the same registration
            // call accepts.
            MethodBase method;
            // Holds each FieldInfo only long enough for its getter and setter to be registered
            // against it.
            FieldInfo field;
            // Reassigned before every lookup. Its length and element order must equal the target
            // overload's parameter list, because GetMethod with a type array matches the
            // parameters one by one, in order.
            Type[] args;
            // Every lookup, and the factory and constructor registrations, runs against this one
            // Type value.
            Type type = typeof(UnityEngine.Camera);
            // A one-element array holding CameraEvent, so the lookup below selects the
            // GetCommandBuffers overload taking exactly one CameraEvent parameter.
            args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent)};
            // Passing null for the binder and the modifiers uses the default binder. GetMethod
            // returns null when no declared public member has this name and exactly these
            // parameter types. That null is passed on unchanged to the registration call below.
            method = type.GetMethod("GetCommandBuffers", flag, null, args, null);
            // The MethodBase serves as the key that ties this Camera member to the handler.
            // Handler suffixes count up one per method entry, from _0 here to _153 at the last
            // method before the fields.
            app.RegisterCLRMethodRedirection(method, GetCommandBuffers_0);
            // An empty array matches only methods with no parameters, which for a property is its
            // get_ accessor. Properties are registered through their accessor names because
            // GetMethod sees accessors as ordinary methods.
            args = new Type[]{};
            method = type.GetMethod("get_nearClipPlane", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_nearClipPlane_1);
            // A setter accessor takes one parameter of the property's type, so set_nearClipPlane
            // is found with a single Single (float) entry.
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_nearClipPlane", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_nearClipPlane_2);
            args = new Type[]{};
            method = type.GetMethod("get_farClipPlane", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_farClipPlane_3);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_farClipPlane", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_farClipPlane_4);
            args = new Type[]{};
            method = type.GetMethod("get_fieldOfView", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_fieldOfView_5);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_fieldOfView", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_fieldOfView_6);
            args = new Type[]{};
            method = type.GetMethod("get_renderingPath", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_renderingPath_7);
            // Enum-typed properties use the enum type itself in args. For set_renderingPath that
            // is RenderingPath, not its underlying integer type, or the match would fail.
            args = new Type[]{typeof(UnityEngine.RenderingPath)};
            method = type.GetMethod("set_renderingPath", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_renderingPath_8);
            args = new Type[]{};
            method = type.GetMethod("get_actualRenderingPath", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_actualRenderingPath_9);
            args = new Type[]{};
            // Reset is looked up with no parameters. Because of DeclaredOnly, it matches only if
            // Camera itself declares a public parameterless Reset.
            method = type.GetMethod("Reset", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Reset_10);
            args = new Type[]{};
            method = type.GetMethod("get_allowHDR", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_allowHDR_11);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_allowHDR", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_allowHDR_12);
            args = new Type[]{};
            method = type.GetMethod("get_allowMSAA", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_allowMSAA_13);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_allowMSAA", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_allowMSAA_14);
            args = new Type[]{};
            method = type.GetMethod("get_allowDynamicResolution", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_allowDynamicResolution_15);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_allowDynamicResolution", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_allowDynamicResolution_16);
            args = new Type[]{};
            method = type.GetMethod("get_forceIntoRenderTexture", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_forceIntoRenderTexture_17);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_forceIntoRenderTexture", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_forceIntoRenderTexture_18);
            args = new Type[]{};
            method = type.GetMethod("get_orthographicSize", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_orthographicSize_19);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_orthographicSize", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_orthographicSize_20);
            args = new Type[]{};
            method = type.GetMethod("get_orthographic", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_orthographic_21);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_orthographic", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_orthographic_22);
            args = new Type[]{};
            method = type.GetMethod("get_opaqueSortMode", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_opaqueSortMode_23);
            args = new Type[]{typeof(UnityEngine.Rendering.OpaqueSortMode)};
            method = type.GetMethod("set_opaqueSortMode", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_opaqueSortMode_24);
            args = new Type[]{};
            method = type.GetMethod("get_transparencySortMode", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_transparencySortMode_25);
            args = new Type[]{typeof(UnityEngine.TransparencySortMode)};
            method = type.GetMethod("set_transparencySortMode", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_transparencySortMode_26);
            args = new Type[]{};
            method = type.GetMethod("get_transparencySortAxis", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_transparencySortAxis_27);
            // Struct parameters such as Vector3 are matched by their exact type in the same way as
            // primitives.
            args = new Type[]{typeof(UnityEngine.Vector3)};
            method = type.GetMethod("set_transparencySortAxis", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_transparencySortAxis_28);
            args = new Type[]{};
            method = type.GetMethod("ResetTransparencySortSettings", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ResetTransparencySortSettings_29);
            args = new Type[]{};
            method = type.GetMethod("get_depth", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_depth_30);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_depth", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_depth_31);
            args = new Type[]{};
            method = type.GetMethod("get_aspect", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_aspect_32);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_aspect", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_aspect_33);
            args = new Type[]{};
            method = type.GetMethod("ResetAspect", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ResetAspect_34);
            args = new Type[]{};
            // Only a getter is looked up for velocity. No set_velocity entry appears, so no setter
            // handler is registered for it.
            method = type.GetMethod("get_velocity", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_velocity_35);
            args = new Type[]{};
            method = type.GetMethod("get_cullingMask", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_cullingMask_36);
            args = new Type[]{typeof(System.Int32)};
            method = type.GetMethod("set_cullingMask", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_cullingMask_37);
            args = new Type[]{};
            method = type.GetMethod("get_eventMask", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_eventMask_38);
            args = new Type[]{typeof(System.Int32)};
            method = type.GetMethod("set_eventMask", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_eventMask_39);
            args = new Type[]{};
            method = type.GetMethod("get_layerCullSpherical", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_layerCullSpherical_40);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_layerCullSpherical", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_layerCullSpherical_41);
            args = new Type[]{};
            method = type.GetMethod("get_cameraType", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_cameraType_42);
            args = new Type[]{typeof(UnityEngine.CameraType)};
            method = type.GetMethod("set_cameraType", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_cameraType_43);
            args = new Type[]{};
            method = type.GetMethod("get_layerCullDistances", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_layerCullDistances_44);
            // Array parameters must be given as the array type, Single[] here. A plain Single
            // would not match set_layerCullDistances.
            args = new Type[]{typeof(System.Single[])};
            method = type.GetMethod("set_layerCullDistances", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_layerCullDistances_45);
            args = new Type[]{};
            method = type.GetMethod("get_useOcclusionCulling", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_useOcclusionCulling_46);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_useOcclusionCulling", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_useOcclusionCulling_47);
            args = new Type[]{};
            method = type.GetMethod("get_cullingMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_cullingMatrix_48);
            args = new Type[]{typeof(UnityEngine.Matrix4x4)};
            method = type.GetMethod("set_cullingMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_cullingMatrix_49);
            args = new Type[]{};
            method = type.GetMethod("ResetCullingMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ResetCullingMatrix_50);
            args = new Type[]{};
            method = type.GetMethod("get_backgroundColor", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_backgroundColor_51);
            args = new Type[]{typeof(UnityEngine.Color)};
            method = type.GetMethod("set_backgroundColor", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_backgroundColor_52);
            args = new Type[]{};
            method = type.GetMethod("get_clearFlags", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_clearFlags_53);
            args = new Type[]{typeof(UnityEngine.CameraClearFlags)};
            method = type.GetMethod("set_clearFlags", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_clearFlags_54);
            args = new Type[]{};
            method = type.GetMethod("get_depthTextureMode", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_depthTextureMode_55);
            args = new Type[]{typeof(UnityEngine.DepthTextureMode)};
            method = type.GetMethod("set_depthTextureMode", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_depthTextureMode_56);
            args = new Type[]{};
            method = type.GetMethod("get_clearStencilAfterLightingPass", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_clearStencilAfterLightingPass_57);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_clearStencilAfterLightingPass", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_clearStencilAfterLightingPass_58);
            // The order is Shader, then String. Swapping the two entries would make GetMethod look
            // for a different signature, and the lookup would come back null.
            args = new Type[]{typeof(UnityEngine.Shader), typeof(System.String)};
            method = type.GetMethod("SetReplacementShader", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetReplacementShader_59);
            args = new Type[]{};
            method = type.GetMethod("ResetReplacementShader", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ResetReplacementShader_60);
            args = new Type[]{};
            method = type.GetMethod("get_usePhysicalProperties", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_usePhysicalProperties_61);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_usePhysicalProperties", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_usePhysicalProperties_62);
            args = new Type[]{};
            method = type.GetMethod("get_sensorSize", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_sensorSize_63);
            args = new Type[]{typeof(UnityEngine.Vector2)};
            method = type.GetMethod("set_sensorSize", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_sensorSize_64);
            args = new Type[]{};
            method = type.GetMethod("get_lensShift", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_lensShift_65);
            args = new Type[]{typeof(UnityEngine.Vector2)};
            method = type.GetMethod("set_lensShift", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_lensShift_66);
            args = new Type[]{};
            method = type.GetMethod("get_focalLength", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_focalLength_67);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_focalLength", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_focalLength_68);
            args = new Type[]{};
            method = type.GetMethod("get_rect", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_rect_69);
            args = new Type[]{typeof(UnityEngine.Rect)};
            method = type.GetMethod("set_rect", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_rect_70);
            args = new Type[]{};
            method = type.GetMethod("get_pixelRect", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_pixelRect_71);
            args = new Type[]{typeof(UnityEngine.Rect)};
            method = type.GetMethod("set_pixelRect", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_pixelRect_72);
            args = new Type[]{};
            // pixelWidth, pixelHeight and the two scaled sizes are registered through getters
            // only, with no set_ entries.
            method = type.GetMethod("get_pixelWidth", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_pixelWidth_73);
            args = new Type[]{};
            method = type.GetMethod("get_pixelHeight", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_pixelHeight_74);
            args = new Type[]{};
            method = type.GetMethod("get_scaledPixelWidth", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_scaledPixelWidth_75);
            args = new Type[]{};
            method = type.GetMethod("get_scaledPixelHeight", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_scaledPixelHeight_76);
            args = new Type[]{};
            method = type.GetMethod("get_targetTexture", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_targetTexture_77);
            args = new Type[]{typeof(UnityEngine.RenderTexture)};
            method = type.GetMethod("set_targetTexture", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_targetTexture_78);
            args = new Type[]{};
            method = type.GetMethod("get_activeTexture", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_activeTexture_79);
            args = new Type[]{};
            method = type.GetMethod("get_targetDisplay", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_targetDisplay_80);
            args = new Type[]{typeof(System.Int32)};
            method = type.GetMethod("set_targetDisplay", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_targetDisplay_81);
            // SetTargetBuffers is listed twice. This entry takes one colour RenderBuffer and one
            // depth RenderBuffer. The next entry differs only in its first element,
            // RenderBuffer[], so each args array selects exactly one of the two overloads.
            args = new Type[]{typeof(UnityEngine.RenderBuffer), typeof(UnityEngine.RenderBuffer)};
            method = type.GetMethod("SetTargetBuffers", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetTargetBuffers_82);
            args = new Type[]{typeof(UnityEngine.RenderBuffer[]), typeof(UnityEngine.RenderBuffer)};
            method = type.GetMethod("SetTargetBuffers", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetTargetBuffers_83);
            args = new Type[]{};
            method = type.GetMethod("get_cameraToWorldMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_cameraToWorldMatrix_84);
            args = new Type[]{};
            method = type.GetMethod("get_worldToCameraMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_worldToCameraMatrix_85);
            args = new Type[]{typeof(UnityEngine.Matrix4x4)};
            method = type.GetMethod("set_worldToCameraMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_worldToCameraMatrix_86);
            args = new Type[]{};
            method = type.GetMethod("get_projectionMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_projectionMatrix_87);
            args = new Type[]{typeof(UnityEngine.Matrix4x4)};
            method = type.GetMethod("set_projectionMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_projectionMatrix_88);
            args = new Type[]{};
            method = type.GetMethod("get_nonJitteredProjectionMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_nonJitteredProjectionMatrix_89);
            args = new Type[]{typeof(UnityEngine.Matrix4x4)};
            method = type.GetMethod("set_nonJitteredProjectionMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_nonJitteredProjectionMatrix_90);
            args = new Type[]{};
            method = type.GetMethod("get_useJitteredProjectionMatrixForTransparentRendering", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_useJitteredProjectionMatrixForTransparentRendering_91);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("set_useJitteredProjectionMatrixForTransparentRendering", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_useJitteredProjectionMatrixForTransparentRendering_92);
            args = new Type[]{};
            method = type.GetMethod("get_previousViewProjectionMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_previousViewProjectionMatrix_93);
            args = new Type[]{};
            method = type.GetMethod("ResetWorldToCameraMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ResetWorldToCameraMatrix_94);
            args = new Type[]{};
            method = type.GetMethod("ResetProjectionMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ResetProjectionMatrix_95);
            args = new Type[]{typeof(UnityEngine.Vector4)};
            method = type.GetMethod("CalculateObliqueMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CalculateObliqueMatrix_96);
            // MonoOrStereoscopicEye is a type nested in Camera, written here as
            // Camera.MonoOrStereoscopicEye. Entries _97 to _100 take a Vector3 plus this eye
            // value. Entries _101 to _104 repeat the same four names with only a Vector3, so each
            // name gets two separate handlers.
            args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
            method = type.GetMethod("WorldToScreenPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, WorldToScreenPoint_97);
            args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
            method = type.GetMethod("WorldToViewportPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, WorldToViewportPoint_98);
            args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
            method = type.GetMethod("ViewportToWorldPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ViewportToWorldPoint_99);
            args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
            method = type.GetMethod("ScreenToWorldPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ScreenToWorldPoint_100);
            args = new Type[]{typeof(UnityEngine.Vector3)};
            method = type.GetMethod("WorldToScreenPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, WorldToScreenPoint_101);
            args = new Type[]{typeof(UnityEngine.Vector3)};
            method = type.GetMethod("WorldToViewportPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, WorldToViewportPoint_102);
            args = new Type[]{typeof(UnityEngine.Vector3)};
            method = type.GetMethod("ViewportToWorldPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ViewportToWorldPoint_103);
            args = new Type[]{typeof(UnityEngine.Vector3)};
            method = type.GetMethod("ScreenToWorldPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ScreenToWorldPoint_104);
            // ScreenToViewportPoint and ViewportToScreenPoint are registered only in their
            // single-Vector3 form. No eye-taking variant is looked up for them.
            args = new Type[]{typeof(UnityEngine.Vector3)};
            method = type.GetMethod("ScreenToViewportPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ScreenToViewportPoint_105);
            args = new Type[]{typeof(UnityEngine.Vector3)};
            method = type.GetMethod("ViewportToScreenPoint", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ViewportToScreenPoint_106);
            // ViewportPointToRay and, below, ScreenPointToRay follow the same two-overload
            // pattern. The eye-taking form comes first, then the Vector3-only form, each with its
            // own handler number.
            args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
            method = type.GetMethod("ViewportPointToRay", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ViewportPointToRay_107);
            args = new Type[]{typeof(UnityEngine.Vector3)};
            method = type.GetMethod("ViewportPointToRay", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ViewportPointToRay_108);
            args = new Type[]{typeof(UnityEngine.Vector3), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
            method = type.GetMethod("ScreenPointToRay", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ScreenPointToRay_109);
            args = new Type[]{typeof(UnityEngine.Vector3)};
            method = type.GetMethod("ScreenPointToRay", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ScreenPointToRay_110);
            // Four parameters in the order Rect, Single, MonoOrStereoscopicEye and Vector3[]. The
            // trailing array is matched as a plain array type, not as an out or ref parameter.
            args = new Type[]{typeof(UnityEngine.Rect), typeof(System.Single), typeof(UnityEngine.Camera.MonoOrStereoscopicEye), typeof(UnityEngine.Vector3[])};
            method = type.GetMethod("CalculateFrustumCorners", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CalculateFrustumCorners_111);
            // FocalLengthToFOV and FOVToFocalLength each take two Single values. They are found
            // under the same flags because those flags include Static.
            args = new Type[]{typeof(System.Single), typeof(System.Single)};
            method = type.GetMethod("FocalLengthToFOV", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, FocalLengthToFOV_112);
            args = new Type[]{typeof(System.Single), typeof(System.Single)};
            method = type.GetMethod("FOVToFocalLength", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, FOVToFocalLength_113);
            args = new Type[]{};
            // main, current, allCamerasCount and allCameras are looked up through their getters
            // like instance properties. The Static bit in flag is what lets this lookup succeed.
            method = type.GetMethod("get_main", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_main_114);
            args = new Type[]{};
            method = type.GetMethod("get_current", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_current_115);
            args = new Type[]{};
            method = type.GetMethod("get_scene", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_scene_116);
            // Scene comes from UnityEngine.SceneManagement. The setter is found only when its
            // parameter is exactly that struct type.
            args = new Type[]{typeof(UnityEngine.SceneManagement.Scene)};
            method = type.GetMethod("set_scene", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_scene_117);
            args = new Type[]{};
            method = type.GetMethod("get_stereoEnabled", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_stereoEnabled_118);
            args = new Type[]{};
            method = type.GetMethod("get_stereoSeparation", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_stereoSeparation_119);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_stereoSeparation", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_stereoSeparation_120);
            args = new Type[]{};
            method = type.GetMethod("get_stereoConvergence", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_stereoConvergence_121);
            args = new Type[]{typeof(System.Single)};
            method = type.GetMethod("set_stereoConvergence", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_stereoConvergence_122);
            args = new Type[]{};
            method = type.GetMethod("get_areVRStereoViewMatricesWithinSingleCullTolerance", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_areVRStereoViewMatricesWithinSingleCullTolerance_123);
            args = new Type[]{};
            method = type.GetMethod("get_stereoTargetEye", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_stereoTargetEye_124);
            args = new Type[]{typeof(UnityEngine.StereoTargetEyeMask)};
            method = type.GetMethod("set_stereoTargetEye", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_stereoTargetEye_125);
            args = new Type[]{};
            method = type.GetMethod("get_stereoActiveEye", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_stereoActiveEye_126);
            // StereoscopicEye and MonoOrStereoscopicEye are separate nested types. The stereo
            // matrix methods from here on are looked up with StereoscopicEye, and using the other
            // type would make these lookups return null.
            args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye)};
            method = type.GetMethod("GetStereoNonJitteredProjectionMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetStereoNonJitteredProjectionMatrix_127);
            args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye)};
            method = type.GetMethod("GetStereoViewMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetStereoViewMatrix_128);
            args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye)};
            method = type.GetMethod("CopyStereoDeviceProjectionMatrixToNonJittered", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CopyStereoDeviceProjectionMatrixToNonJittered_129);
            args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye)};
            method = type.GetMethod("GetStereoProjectionMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetStereoProjectionMatrix_130);
            // SetStereoProjectionMatrix and SetStereoViewMatrix take the eye first and the
            // Matrix4x4 second, and args lists them in that order.
            args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye), typeof(UnityEngine.Matrix4x4)};
            method = type.GetMethod("SetStereoProjectionMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetStereoProjectionMatrix_131);
            args = new Type[]{};
            method = type.GetMethod("ResetStereoProjectionMatrices", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ResetStereoProjectionMatrices_132);
            args = new Type[]{typeof(UnityEngine.Camera.StereoscopicEye), typeof(UnityEngine.Matrix4x4)};
            method = type.GetMethod("SetStereoViewMatrix", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetStereoViewMatrix_133);
            args = new Type[]{};
            method = type.GetMethod("ResetStereoViewMatrices", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ResetStereoViewMatrices_134);
            args = new Type[]{};
            method = type.GetMethod("get_allCamerasCount", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_allCamerasCount_135);
            args = new Type[]{};
            method = type.GetMethod("get_allCameras", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_allCameras_136);
            // GetAllCameras is matched with a Camera[] parameter, which sets it apart from the
            // parameterless get_allCameras getter just above.
            args = new Type[]{typeof(UnityEngine.Camera[])};
            method = type.GetMethod("GetAllCameras", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, GetAllCameras_137);
            // RenderToCubemap has five entries here. They differ by first-parameter type (Cubemap
            // or RenderTexture) and by parameter count. For example, {RenderTexture} picks the
            // one-argument overload (_141), while {RenderTexture, Int32} picks _140.
            args = new Type[]{typeof(UnityEngine.Cubemap), typeof(System.Int32)};
            method = type.GetMethod("RenderToCubemap", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RenderToCubemap_138);
            args = new Type[]{typeof(UnityEngine.Cubemap)};
            method = type.GetMethod("RenderToCubemap", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RenderToCubemap_139);
            args = new Type[]{typeof(UnityEngine.RenderTexture), typeof(System.Int32)};
            method = type.GetMethod("RenderToCubemap", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RenderToCubemap_140);
            args = new Type[]{typeof(UnityEngine.RenderTexture)};
            method = type.GetMethod("RenderToCubemap", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RenderToCubemap_141);
            // The longest RenderToCubemap form adds a MonoOrStereoscopicEye after the Int32,
            // giving the fifth handler, _142.
            args = new Type[]{typeof(UnityEngine.RenderTexture), typeof(System.Int32), typeof(UnityEngine.Camera.MonoOrStereoscopicEye)};
            method = type.GetMethod("RenderToCubemap", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RenderToCubemap_142);
            args = new Type[]{};
            method = type.GetMethod("Render", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Render_143);
            args = new Type[]{typeof(UnityEngine.Shader), typeof(System.String)};
            method = type.GetMethod("RenderWithShader", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RenderWithShader_144);
            args = new Type[]{};
            method = type.GetMethod("RenderDontRestore", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RenderDontRestore_145);
            // SetupCurrent and CopyFrom both take a single Camera. They share the same args shape
            // but differ by name, so each lookup still finds its own method.
            args = new Type[]{typeof(UnityEngine.Camera)};
            method = type.GetMethod("SetupCurrent", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetupCurrent_146);
            args = new Type[]{typeof(UnityEngine.Camera)};
            method = type.GetMethod("CopyFrom", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CopyFrom_147);
            args = new Type[]{};
            method = type.GetMethod("get_commandBufferCount", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_commandBufferCount_148);
            args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent)};
            method = type.GetMethod("RemoveCommandBuffers", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RemoveCommandBuffers_149);
            args = new Type[]{};
            method = type.GetMethod("RemoveAllCommandBuffers", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RemoveAllCommandBuffers_150);
            // AddCommandBuffer and RemoveCommandBuffer both take CameraEvent then CommandBuffer.
            // AddCommandBufferAsync between them adds a third ComputeQueueType entry.
            args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent), typeof(UnityEngine.Rendering.CommandBuffer)};
            method = type.GetMethod("AddCommandBuffer", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, AddCommandBuffer_151);
            args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent), typeof(UnityEngine.Rendering.CommandBuffer), typeof(UnityEngine.Rendering.ComputeQueueType)};
            method = type.GetMethod("AddCommandBufferAsync", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, AddCommandBufferAsync_152);
            args = new Type[]{typeof(UnityEngine.Rendering.CameraEvent), typeof(UnityEngine.Rendering.CommandBuffer)};
            method = type.GetMethod("RemoveCommandBuffer", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, RemoveCommandBuffer_153);
            // Fields are found with GetField using the same flags. No parameter array is involved,
            // so the args value left over from the last method lookup does not affect these three
            // lookups.
            field = type.GetField("onPreCull", flag);
            // Each field gets a getter and a setter registered against the same FieldInfo. Field
            // handler suffixes start again at _0 and run to _2, with the getter and setter of one
            // field sharing a number.
            app.RegisterCLRFieldGetter(field, get_onPreCull_0);
            app.RegisterCLRFieldSetter(field, set_onPreCull_0);
            field = type.GetField("onPreRender", flag);
            app.RegisterCLRFieldGetter(field, get_onPreRender_1);
            app.RegisterCLRFieldSetter(field, set_onPreRender_1);
            field = type.GetField("onPostRender", flag);
            app.RegisterCLRFieldGetter(field, get_onPostRender_2);
            app.RegisterCLRFieldSetter(field, set_onPostRender_2);


            // Registers a factory the AppDomain can call to get a Camera made with its public
            // parameterless constructor. The lambda builds a new instance on each call.
            app.RegisterCLRCreateDefaultInstance(type, () => new UnityEngine.Camera());
            // The array factory receives the length as s. For example, s = 3 yields a Camera[] of
            // three null slots, since creating an array does not construct its elements.
            app.RegisterCLRCreateArrayInstance(type, s => new UnityEngine.Camera[s]);

            // args must be reset here. It still holds {CameraEvent, CommandBuffer} from the last
            // method lookup, so without this line GetConstructor would look for a two-parameter
            // constructor instead of the parameterless one.
            args = new Type[]{};
            // GetConstructor uses the same flags and an empty array, so it can match only a public
            // constructor with no parameters. It returns null if none is declared.
            method = type.GetConstructor(flag, null, args, null);
            // The constructor goes through the same RegisterCLRMethodRedirection call as the
            // methods. Its handler is numbered separately, as Ctor_0.
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }


    }
}
