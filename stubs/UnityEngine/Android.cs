// Plain stand-in for Unity's Android bridge, through which the ad SDK is called: no ad is shown,
// Call prints the method that the game asked for.
using System;

namespace UnityEngine {
    public class AndroidJavaObject {
        public void Call(string methodName) => Console.WriteLine("[ad] " + methodName);
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) where T : new() => new T();
    }
}
