// Stand-in for UnityEngine.SystemLanguage (the members the game and the host use).
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        Unknown
    }
}
