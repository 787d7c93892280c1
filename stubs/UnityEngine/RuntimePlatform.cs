// Stand-in for UnityEngine.RuntimePlatform (the members the game and the host use).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }
}
