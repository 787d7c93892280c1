// Stand-in for UnityEngine.NetworkReachability (the members the game and the host use).
namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }
}
