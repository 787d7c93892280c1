// Stand-ins for UnityEngine's enums KeyCode, RuntimePlatform, SystemLanguage and NetworkReachability
// (the members the game and the host use).
namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Escape,
        Space,
        Return
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        OSXPlayer,
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        French,
        German,
        Japanese,
        Spanish,
        Unknown
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }
}
