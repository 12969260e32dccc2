// Stand-in for UnityEngine.Networking: the game names the namespace and uses none of its members.
namespace UnityEngine.Networking
{
    internal static class NetworkingNamespace
    {
    }
}
