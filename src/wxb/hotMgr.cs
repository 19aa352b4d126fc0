using System.IO;
using ILRuntime.Runtime.Generated;
using RalriDor;
using UnityEngine;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace wxb
{
    /// <summary>
    /// Starts the script runtime: loads the hot assembly and registers what script code needs to cross into CLR code.
    /// </summary>
    public static class hotMgr
    {
        public static AppDomain appdomain { get; private set; }

        // The hot assembly's entry class; set by Init.
        public static RefType RefType { get; private set; }

        /// <summary>
        /// Loads &lt;filePath&gt;&lt;dllFile&gt;.dll under the resources root, registers the delegates, adaptors and
        /// bindings with a new domain, and points RefType at the entry class.
        /// </summary>
        public static void Init()
        {
            appdomain = new AppDomain();
            using (FileStream fs = File.OpenRead(Path.Combine(Application.dataPath, HydraAdaptor.filePath + HydraAdaptor.dllFile + ".dll")))
            {
                appdomain.LoadAssembly(fs);
            }
            HydraAdaptor.RegisterDelegates(appdomain);
            HydraAdaptor.RegisterAdaptors(appdomain);
            CLRBindings.Initialize(appdomain);
            RefType = new RefType(appdomain, HydraAdaptor.entryClass);
        }
    }

    /// <summary>
    /// A type of the hot assembly, by full name; its static methods run through the AppDomain.
    /// </summary>
    public class RefType
    {
        readonly AppDomain m_appdomain;
        readonly string m_fullName;

        public RefType(AppDomain appdomain, string fullName)
        {
            m_appdomain = appdomain;
            m_fullName = fullName;
        }

        public object InvokeMethod(string name)
        {
            return m_appdomain.Invoke(m_fullName, name, null);
        }
    }
}
