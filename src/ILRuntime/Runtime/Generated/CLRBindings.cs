namespace ILRuntime.Runtime.Generated
{
    class CLRBindings
    {
        /// <summary>
        /// Registers every generated binding with the domain. Call it once, after the hot assembly is loaded.
        /// </summary>
        public static void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BigValue_Binding.Register(app);
            UnityEngine_Camera_Binding.Register(app);
        }
    }
}
