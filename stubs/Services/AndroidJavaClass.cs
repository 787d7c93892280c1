// Stand-in for UnityEngine.AndroidJavaClass, the bridge to an Android device: never reached here.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
