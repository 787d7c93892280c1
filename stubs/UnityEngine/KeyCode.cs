// Stand-in for UnityEngine.KeyCode (the members the game and the host use).
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }
}
