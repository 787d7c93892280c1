// Stand-ins for UnityEngine.AndroidJavaClass and AndroidJavaObject, the bridge to an Android device: they
// compile here and are never reached on this desktop platform.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className)
        {
            throw new PlatformNotSupportedException("Android only: " + className);
        }

        public T GetStatic<T>(string fieldName)
        {
            throw new PlatformNotSupportedException(fieldName);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            throw new PlatformNotSupportedException(methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            throw new PlatformNotSupportedException(methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
