// Stand-in for UnityEngine.UI.Slider (engine UI), written from the game's calls.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float m_MinValue;
        private float m_MaxValue = 1f;
        private float m_Value;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float minValue
        {
            get { return m_MinValue; }
            set
            {
                m_MinValue = value;
                this.value = m_Value;
            }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                m_MaxValue = value;
                this.value = m_Value;
            }
        }

        /// <summary>Kept within minValue..maxValue; a change raises onValueChanged.</summary>
        public float value
        {
            get { return m_Value; }
            set
            {
                float clamped = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (clamped == m_Value)
                    return;
                // Unity would also move the slider's fill and handle here; this stub only stores
                // the value and raises the event.
                m_Value = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }
}
