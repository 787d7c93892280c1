// Stand-ins for UnityEngine's Collider, BoxCollider and Rigidbody; Player sends OnTriggerEnter when a
// trigger box and a box on an object with a Rigidbody start to overlap.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }
}
