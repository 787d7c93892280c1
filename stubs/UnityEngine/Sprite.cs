// Stand-in for UnityEngine.Sprite: a blank placeholder that only carries its name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
