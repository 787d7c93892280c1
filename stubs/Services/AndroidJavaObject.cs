// Stand-in for UnityEngine.AndroidJavaObject, the bridge to an Android device: it compiles here and is
// never reached on this desktop platform.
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
}
