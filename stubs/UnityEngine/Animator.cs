// Stand-in for UnityEngine.Animator: holds its controller, animates nothing.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }
}
