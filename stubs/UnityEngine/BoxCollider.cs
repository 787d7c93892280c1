// Stand-in for UnityEngine.BoxCollider: Player sends OnTriggerEnter when a trigger box and a box on an
// object with a Rigidbody start to overlap.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}
