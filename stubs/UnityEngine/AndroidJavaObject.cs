// Stand-in for UnityEngine.AndroidJavaObject (Unity engine): there is no Java; Call records the method and its arguments.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // Stand-in only: one entry per Call, in call order.
        public readonly List<(string method, object[] args)> calls = new List<(string method, object[] args)>();

        public void Call(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
        }
    }
}
