/*
 * Checks the hot-update loader and the bindings it registers. Each test points the loader at this
 * test assembly, whose App class is the entry, builds the interpreter domain, and restores the
 * static names afterwards. The tests then run BigValue and Camera members through the interpreter
 * and compare the results with direct calls. They also call the delegate convertors and
 * cross-binding adaptors the domain holds. The last test covers the SDK handler's scene survival
 * and init, the dislike wrapper's calls, and the orientation mapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using BestHTTP;
using ByteDance.Union;
using DG.Tweening.Core;
using HydraStatic;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using RalriDor;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace HotTest
{
    // The entry class when hotMgr loads this test assembly as the hot assembly.
    public static class App
    {
        /// <summary>
        /// Logs one fixed line, which the tests count to learn how many times the entry ran.
        /// </summary>
        public static void StartEngine()
        {
            UnityEngine.Debug.Log("hot StartEngine");
        }
    }
}

public class HotUpdateTests
{
    // hotMgr.Init with this test assembly as the hot one; the names are put back afterwards.
    static AppDomain InitHot(string entry = "HotTest.App", string dll = "Tests")
    {
        // The three static names are saved first, and the finally block restores them even when
        // Init throws, as it does for a missing dll below.
        string path = HydraAdaptor.filePath, file = HydraAdaptor.dllFile, cls = HydraAdaptor.entryClass;
        HydraAdaptor.filePath = AppContext.BaseDirectory;
        HydraAdaptor.dllFile = dll;
        HydraAdaptor.entryClass = entry;
        try
        {
            wxb.hotMgr.Init();
        }
        finally
        {
            HydraAdaptor.filePath = path;
            HydraAdaptor.dllFile = file;
            HydraAdaptor.entryClass = cls;
        }
        return wxb.hotMgr.appdomain;
    }

    static List<string> CaptureLogs()
    {
        var logs = new List<string>();
        // Only the message text is kept, so assertions can compare plain strings.
        Application.logMessageReceived += (condition, stack, type) => logs.Add(condition);
        return logs;
    }

    [Fact]
    public void HotMgrInvokesEntryAndHydraCreatorStartsEngine()
    {
        EngineLoop.Reset();
        var logs = CaptureLogs();
        InitHot();
        wxb.hotMgr.RefType.InvokeMethod("StartEngine");
        // Exactly one line is logged after Init plus one explicit invoke, so Init itself logged
        // nothing.
        Assert.Equal(new[] { "hot StartEngine" }, logs);

        var go = new GameObject("creator");
        go.AddComponent<HydraCreator>();
        // One frame lets HydraCreator start the engine once more and remove itself. Because it is
        // gone, a second frame adds no third start.
        EngineLoop.Step();
        Assert.Equal(2, logs.Count(l => l == "hot StartEngine"));
        Assert.Null(go.GetComponent<HydraCreator>());
        EngineLoop.Step();
        Assert.Equal(2, logs.Count(l => l == "hot StartEngine"));

        // An unknown method name throws MissingMethodException, and a hot dll that cannot be found
        // makes Init throw FileNotFoundException.
        Assert.Throws<MissingMethodException>(() => wxb.hotMgr.RefType.InvokeMethod("NoSuchMethod"));
        Assert.Throws<FileNotFoundException>(() => InitHot(dll: "NoSuchHotFix"));
    }

    [Fact]
    public void BigValueRedirectionsGiveBigValueResults()
    {
        AppDomain domain = InitHot();
        var intp = new ILIntepreter(domain);
        Type t = typeof(BigValue);
        // Op resolves a static method from its arguments' runtime types. On passes self as the
        // first argument for instance members, and New runs the constructor matching one
        // argument's type.
        object Op(string name, params object[] a) => intp.Run(t.GetMethod(name, a.Select(x => x.GetType()).ToArray()), a);
        object On(string name, object self, params object[] a) => intp.Run(t.GetMethod(name, a.Select(x => x.GetType()).ToArray()), a.Prepend(self).ToArray());
        object New(object v) => intp.Run(t.GetConstructor(new[] { v.GetType() }), v);
        BigValue a = 1500, b = new BigValue("250.5");

        // With a = 1500 and b = 250.5, the sum is 1750.5, the difference 1249.5 and the product
        // 375750.
        Assert.Equal(new BigValue("1750.5"), Op("op_Addition", a, b));
        Assert.Equal(new BigValue("1249.5"), Op("op_Subtraction", a, b));
        Assert.Equal((BigValue)375750, Op("op_Multiply", a, b));
        Assert.Equal(new BigValue("0.5"), Op("op_Division", (BigValue)1, (BigValue)2));
        Assert.Equal((BigValue)(-1500), Op("op_UnaryNegation", a));
        // 1500 against 250.5 gives, in order: not equal, unequal, greater, not less, not
        // less-or-equal, and greater-or-equal.
        Assert.Equal(new object[] { false, true, true, false, false, true }, new[] { "op_Equality", "op_Inequality", "op_GreaterThan", "op_LessThan", "op_LessThanOrEqual", "op_GreaterThanOrEqual" }.Select(o => Op(o, a, b)));
        Assert.Equal(true, Op("op_Equality", a, (BigValue)1500));
        Assert.Equal(true, On("Equals", a, (object)(BigValue)1500));
        Assert.Equal(false, On("Equals", a, b));
        Assert.Equal(a.GetHashCode(), On("GetHashCode", a));
        // 12345 is shown in thousands with two decimals as 12.34K.
        Assert.Equal("12.34K", On("ToIntString", (BigValue)12345));

        var local = new StrongBox<BigValue>(new BigValue("-12.7"));
        // The struct is passed in a StrongBox so the interpreted void Normalize can write back. It
        // returns null, and -12.7 becomes -12.
        Assert.Null(intp.Run(t.GetMethod("Normalize"), local));
        Assert.Equal((BigValue)(-12), local.Value);

        // Each input picks the op_Implicit overload whose single parameter type matches its own:
        // int, long, float, double or BigNum.
        Assert.Equal(new object[] { (BigValue)7, (BigValue)7L, new BigValue(2.5f), new BigValue(0.25), (BigValue)new BigNum("9") },
            new object[] { 7, 7L, 2.5f, 0.25, new BigNum("9") }.Select(v => intp.Run(t.GetMethods().Single(m => m.Name == "op_Implicit" && m.GetParameters()[0].ParameterType == v.GetType()), v)));
        // Each constructor overload, from long, string, float, double or BigNum, yields the value
        // 5.
        Assert.Equal(new object[] { (BigValue)5, new BigValue("5"), new BigValue(5f), new BigValue(5.0), (BigValue)5 },
            new object[] { 5L, "5", 5f, 5.0, new BigNum("5") }.Select(New));
        // -3 is nonzero, negative and zero-or-negative, while zero is zero, not negative and
        // zero-or-negative.
        Assert.Equal(new object[] { false, true, true }, new[] { "get_IsZero", "get_IsNegative", "get_IsZeroOrNegative" }.Select(p => On(p, (BigValue)(-3))));
        Assert.Equal(new object[] { true, false, true }, new[] { "get_IsZero", "get_IsNegative", "get_IsZeroOrNegative" }.Select(p => On(p, BigValue.zero)));
        Assert.Equal(BigValue.EnhancePow(10, 30), Op("EnhancePow", 10f, 30f));

        // The value is boxed so the domain's by-ref getters and setters can read and change it in
        // place. Setting m_innerValue to 42 turns the box into 42.
        object o = a;
        Assert.Equal(BigValue.one, domain.fieldGetters[t.GetField("one")](ref o));
        domain.fieldSetters[t.GetField("m_innerValue")](ref o, new BigNum("42"));
        Assert.Equal((BigValue)42, o);
        Assert.Equal(new BigNum("42"), domain.fieldGetters[t.GetField("m_innerValue")](ref o));
        Assert.Equal((BigValue)42, domain.memberwiseClones[t](ref o));
        // The default instance has a null m_innerValue, and the array factory builds an array of
        // the requested length.
        Assert.Null(((BigValue)domain.defaultInstances[t]()).m_innerValue);
        Assert.Equal(3, ((BigValue[])domain.arrayInstances[t](3)).Length);
    }

    [Fact]
    public void CameraRedirectionsReadAndWriteTheCamera()
    {
        EngineLoop.Reset();
        AppDomain domain = InitHot();
        // The domain registers 155 redirections for Camera members.
        Assert.Equal(155, domain.redirections.Keys.Count(m => m.DeclaringType == typeof(Camera)));
        var intp = new ILIntepreter(domain);
        var cam = new GameObject("cam").AddComponent<Camera>();
        // The setter returns null and writes through to the real camera, which the direct property
        // and the interpreted getter then both read back.
        Assert.Null(intp.Run(typeof(Camera).GetMethod("set_fieldOfView"), cam, 45f));
        Assert.Equal(45f, cam.fieldOfView);
        Assert.Equal(45f, intp.Run(typeof(Camera).GetMethod("get_fieldOfView"), cam));
        intp.Run(typeof(Camera).GetMethod("set_orthographic"), cam, true);
        Assert.Equal(true, intp.Run(typeof(Camera).GetMethod("get_orthographic"), cam));
        Assert.Equal(cam.ViewportToScreenPoint(new Vector3(0.5f, 0.25f, 3f)), intp.Run(typeof(Camera).GetMethod("ViewportToScreenPoint"), cam, new Vector3(0.5f, 0.25f, 3f)));
    }

    [Fact]
    public void ConvertorsCallThroughAndAdaptorsKeepTheirInstance()
    {
        AppDomain domain = InitHot();
        var convert = domain.DelegateManager.convertors;
        // The convertor wraps a Func as a Comparison. Comparing k1 values of 1 and 3 gives 1 - 3 =
        // -2.
        var byK1 = (Comparison<MailKey>)convert[typeof(Comparison<MailKey>)](new Func<MailKey, MailKey, int>((x, y) => x.k1 - y.k1));
        Assert.Equal(-2, byK1(new MailKey(1, 9), new MailKey(3, 0)));

        var seen = new List<object>();
        // The converted callback passes the same request and response objects, in that order.
        var finished = (OnRequestFinishedDelegate)convert[typeof(OnRequestFinishedDelegate)](new Action<HTTPRequest, HTTPResponse>((q, r) => seen.AddRange(new object[] { q, r })));
        var request = new HTTPRequest(new Uri("http://127.0.0.1/"), null);
        var response = new HTTPResponse();
        finished(request, response);
        Assert.Equal(new object[] { request, response }, seen);

        Assert.Equal(7, ((DOGetter<int>)convert[typeof(DOGetter<int>)](new Func<int>(() => 7)))());
        ((DOSetter<int>)convert[typeof(DOSetter<int>)](new Action<int>(v => seen.Add(v))))(5);
        Assert.Equal(5, seen[2]);
        Assert.Contains(typeof(Func<MailKey, MailKey, int>), domain.DelegateManager.delegateTypes);
        Assert.Contains(typeof(Action<HTTPRequest, HTTPResponse>), domain.DelegateManager.delegateTypes);

        // Exactly three adaptors are registered, in this key order. Each builds an instance of its
        // adaptor type that is also its base type and wraps the given interpreted instance.
        Assert.Equal(new[] { typeof(List<byte>), typeof(IRewardAdInteractionListener), typeof(IRewardVideoAdListener) }, domain.adaptors.Keys);
        foreach (CrossBindingAdaptor adaptor in domain.adaptors.Values)
        {
            var instance = new ILTypeInstance();
            object clr = adaptor.CreateCLRInstance(domain, instance);
            Assert.IsType(adaptor.AdaptorType, clr);
            Assert.IsAssignableFrom(adaptor.BaseCLRType, clr);
            Assert.Same(instance, ((CrossBindingAdaptorType)clr).ILInstance);
        }
    }

    /// <summary>
    /// An empty listener, used only by identity to see that the dislike wrapper forwards it.
    /// </summary>
    class Listener : IDislikeInteractionListener
    {
    }

    [Fact]
    public void SDKHandlerAndAdDislikeAndOrientation()
    {
        EngineLoop.Reset();
        SceneManager.RegisterScene("HotUpdateTests", () => { });
        var logs = CaptureLogs();
        var sdk = new GameObject("sdk").AddComponent<SDKHandler>();
        var other = new GameObject("other");
        SceneManager.LoadScene("HotUpdateTests");
        EngineLoop.Step();
        // After a scene load and one frame, the plain object is destroyed while the SDK handler's
        // object survives.
        Assert.True(other == null);
        Assert.False(sdk == null);

        int asked = SDK.permissionRequests;
        // Init sets the shared ad handle, logs only the version line and asks for permissions
        // exactly once.
        sdk.SDKInit();
        Assert.NotNull(SDKHandler.s_adNative);
        Assert.Equal(new[] { "Unity SDK版本: " + SDK.Version }, logs);
        Assert.Equal(asked + 1, SDK.permissionRequests);

        var java = new AndroidJavaObject();
        // The constructor is non-public, so it is reached through Activator with NonPublic and
        // Instance flags, wrapping a recording Java object.
        var dislike = (AdDislike)Activator.CreateInstance(typeof(AdDislike), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { java }, null);
        var listener = new Listener();
        dislike.ShowDislikeDialog();
        dislike.SetDislikeInteractionCallback(listener);
        Assert.Equal(new[] { "showDislikeDialog", "setDislikeInteractionCallback" }, java.calls.Select(c => c.method));
        Assert.Empty(java.calls[0].args);
        // The show call carries no arguments, and the callback setter gets one
        // DislikeInteractionCallback that holds the same listener.
        Assert.Same(listener, Assert.IsType<DislikeInteractionCallback>(Assert.Single(java.calls[1].args)).listener);

        // The converter sits on a type looked up by name and is bound as a delegate. Vertical maps
        // to 1, Horizontal to 2, and an undefined value such as 5 throws.
        var toAndroid = typeof(AdDislike).Assembly.GetType("ByteDance.Union.AdOrientationAndroid").GetMethod("ToAndroid").CreateDelegate<Func<AdOrientation, int>>();
        Assert.Equal(1, toAndroid(AdOrientation.Vertical));
        Assert.Equal(2, toAndroid(AdOrientation.Horizontal));
        Assert.Throws<NotSupportedException>(() => toAndroid((AdOrientation)5));
    }
}
