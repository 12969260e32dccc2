// Stand-in for UnityEngine.UI.Selectable and ColorBlock (engine UI), written from the game's calls.
namespace UnityEngine.UI
{
    /// <summary>The base of the UI controls that a tap can reach.</summary>
    public class Selectable : MonoBehaviour
    {
        private Graphic m_TargetGraphic;

        public bool interactable { get; set; } = true;

        public ColorBlock colors { get; set; }

        /// <summary>The graphic that shows the control's state: by default the first one on its object.</summary>
        public Graphic targetGraphic
        {
            get
            {
                if (m_TargetGraphic == null && gameObject != null)
                    return GetComponent<Graphic>();
                return m_TargetGraphic;
            }
            set { m_TargetGraphic = value; }
        }

        public Image image
        {
            get { return targetGraphic as Image; }
            set { targetGraphic = value; }
        }

        /// <summary>
        /// Whether a tap reaches the control: it is interactable, active and enabled, and no
        /// enabled CanvasGroup on it or above it turns interaction off.
        /// </summary>
        public bool IsInteractable()
        {
            if (!interactable || !isActiveAndEnabled)
                return false;
            for (Transform t = transform; t != null; t = t.parent)
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                    if (group.enabled && !group.interactable)
                        return false;
            return true;
        }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }

        public Color highlightedColor { get; set; }

        public Color pressedColor { get; set; }

        public Color disabledColor { get; set; }

        public float colorMultiplier { get; set; }

        public float fadeDuration { get; set; }
    }
}
