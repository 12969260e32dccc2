// Stand-in for UnityEngine.Canvas and CanvasGroup (engine UI roots), written from the game's calls.
namespace UnityEngine
{
    /// <summary>The root of a UI hierarchy; the game only finds it by type and name.</summary>
    public class Canvas : Behaviour
    {
    }

    /// <summary>Fades and locks a UI subtree: its alpha, and whether the controls under it take taps.</summary>
    public class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1f;

        /// <summary>The opacity of the subtree, kept within 0..1.</summary>
        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }

        public bool interactable { get; set; } = true;
    }
}
