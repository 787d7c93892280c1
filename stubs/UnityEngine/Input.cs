// Stand-in for UnityEngine.Input: a key pressed through Player.PressKey is down and up in the next frame.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Player.keys.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Player.keys.Contains(key); }
    }
}
