// Stand-in for UnityEngine.UI.ScrollRect (engine UI scroll view), written from the game's calls.
namespace UnityEngine.UI
{
    /// <summary>A scroll view: it holds the content it would scroll.</summary>
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content { get; set; }
    }
}
