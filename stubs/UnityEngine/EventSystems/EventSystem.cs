// Stand-in for UnityEngine.EventSystems.EventSystem (engine UI input), written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The UI input hub. UI is used through the console's commands, not through screen taps, so
    /// no pointer is ever over a UI object.
    /// </summary>
    public class EventSystem : MonoBehaviour
    {
        private static readonly List<EventSystem> s_Enabled = new List<EventSystem>();

        /// <summary>The enabled event system that was enabled most recently, or null.</summary>
        public static EventSystem current
        {
            get { return s_Enabled.Count == 0 ? null : s_Enabled[s_Enabled.Count - 1]; }
        }

        public bool IsPointerOverGameObject()
        {
            return false;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }

        private void OnEnable()
        {
            s_Enabled.Remove(this);
            s_Enabled.Add(this);
        }

        private void OnDisable()
        {
            s_Enabled.Remove(this);
        }
    }
}
