// Stand-in for UnityEngine.UI.Shadow and Outline (engine UI effects), written from the game's calls.
namespace UnityEngine.UI
{
    public class Shadow : MonoBehaviour
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }

    public class Outline : Shadow
    {
    }
}
