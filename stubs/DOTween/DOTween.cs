// Stand-in for DOTween (DG.Tweening): the game names the namespace and uses none of its members.
namespace DG.Tweening
{
    internal static class TweeningNamespace
    {
    }
}
