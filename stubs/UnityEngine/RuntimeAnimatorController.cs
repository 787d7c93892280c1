// Stand-in for UnityEngine.RuntimeAnimatorController: a blank placeholder that only carries its name.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }
}
