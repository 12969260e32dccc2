// Stand-in for TMPro.TMP_Text and TextMeshProUGUI (TextMesh Pro text components), written from the game's calls.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// A text graphic. Its layout (textInfo) is rebuilt whenever its text changes, before
    /// TMPro_EventManager.TEXT_CHANGED_EVENT is raised for it.
    /// </summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        private string m_Text = "";
        private TMP_TextInfo m_TextInfo;

        public string text
        {
            get { return m_Text; }
            set
            {
                string text = value ?? "";
                if (text == m_Text)
                    return;
                m_Text = text;
                ForceMeshUpdate();
                TMPro_EventManager.TEXT_CHANGED_EVENT.Call(this);
            }
        }

        /// <summary>The size of a character in the layout: its line height; its advance is half of it.</summary>
        public float fontSize { get; set; } = 36f;

        /// <summary>The layout of the current text; the same object is refilled when it is rebuilt.</summary>
        public TMP_TextInfo textInfo
        {
            get
            {
                if (m_TextInfo == null || !ReferenceEquals(m_TextInfo.textComponent, this))
                    ForceMeshUpdate();
                return m_TextInfo;
            }
        }

        /// <summary>Lays the current text out again into textInfo and its mesh.</summary>
        public void ForceMeshUpdate()
        {
            if (m_TextInfo == null || !ReferenceEquals(m_TextInfo.textComponent, this))
                m_TextInfo = new TMP_TextInfo(this);
            m_TextInfo.Layout(m_Text, fontSize * 0.5f, fontSize);
        }

        /// <summary>Takes the given mesh as the geometry drawn for the sub-mesh at that index.</summary>
        public void UpdateGeometry(Mesh mesh, int index)
        {
            textInfo.meshInfo[index].mesh = mesh;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
