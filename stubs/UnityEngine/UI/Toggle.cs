// Stand-in for UnityEngine.UI.Toggle (engine UI), written from the game's calls.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool m_IsOn;
        private ToggleGroup m_Group;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        /// <summary>Joining a group while on turns the group's other toggles off.</summary>
        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                m_Group = value;
                if (m_IsOn && InActiveGroup())
                    m_Group.NotifyToggleOn(this);
            }
        }

        /// <summary>
        /// Setting a new value raises onValueChanged. Turning it on turns the other toggles of its
        /// group off first; the last toggle on in a group that may not be all off stays on.
        /// </summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                bool grouped = InActiveGroup();
                if (!value && grouped && !m_Group.allowSwitchOff && !m_Group.AnyOtherToggleOn(this))
                    return;
                m_IsOn = value;
                if (value && grouped)
                    m_Group.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>A group rules only the toggles that are active and enabled, while it is too.</summary>
        private bool InActiveGroup()
        {
            return m_Group != null && m_Group.isActiveAndEnabled && isActiveAndEnabled;
        }
    }
}
