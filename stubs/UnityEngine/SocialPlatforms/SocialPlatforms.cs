// Stand-in for UnityEngine.SocialPlatforms: the game names the namespace and uses none of its members.
namespace UnityEngine.SocialPlatforms
{
    internal static class SocialPlatformsNamespace
    {
    }
}
