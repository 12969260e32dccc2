// Stand-in for UnityEngine.UI.InputField (engine UI text entry), written from the game's calls.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string>
        {
        }

        public class OnChangeEvent : UnityEvent<string>
        {
        }

        private string m_Text = "";

        /// <summary>Raised with the text when an edit ends.</summary>
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        /// <summary>Setting a new text raises onValueChanged.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                string text = value ?? "";
                if (text == m_Text)
                    return;
                m_Text = text;
                onValueChanged.Invoke(text);
            }
        }
    }
}
