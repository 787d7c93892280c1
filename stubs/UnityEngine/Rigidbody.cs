// Stand-in for UnityEngine.Rigidbody: marks an object whose trigger overlaps count.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }
}
