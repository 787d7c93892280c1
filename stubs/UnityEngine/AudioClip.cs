// Stand-in for UnityEngine.AudioClip: a blank placeholder that only carries its name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
