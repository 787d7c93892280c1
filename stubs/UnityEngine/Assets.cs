// Stand-ins for UnityEngine's art assets Sprite, AudioClip and RuntimeAnimatorController: blank
// placeholders that only carry their name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }
}
