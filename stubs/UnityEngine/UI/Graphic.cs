// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic (engine UI), written from the game's calls.
namespace UnityEngine.UI
{
    /// <summary>A UI element that would be drawn: it holds its colour and whether it takes taps.</summary>
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        public bool raycastTarget { get; set; } = true;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
