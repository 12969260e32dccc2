// Stand-in for UnityEngine.UI.ToggleGroup (engine UI), written from the game's calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    /// <summary>Keeps at most one of its toggles on (and, unless allowSwitchOff, exactly one once one is on).</summary>
    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff { get; set; }

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in Members())
                if (other != toggle)
                    other.isOn = false;
        }

        internal bool AnyOtherToggleOn(Toggle toggle)
        {
            return Members().Any(other => other != toggle && other.isOn);
        }

        /// <summary>The active, enabled toggles that name this group.</summary>
        private IEnumerable<Toggle> Members()
        {
            return FindObjectsOfType<Toggle>().Where(t => t.group == this && t.isActiveAndEnabled);
        }
    }
}
