// Stand-in for TMPro.TMP_TextInfo, TMP_CharacterInfo, TMP_LineInfo and TMP_MeshInfo (TextMesh Pro layout), written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// The layout of a text: one entry per character, one per line, and one mesh (material 0)
    /// holding a quad of four vertices for each visible character.
    /// </summary>
    public class TMP_TextInfo
    {
        /// <summary>The text this layout belongs to.</summary>
        internal readonly TMP_Text textComponent;
        public int characterCount;
        public int lineCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
        public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[0];

        internal TMP_TextInfo(TMP_Text textComponent)
        {
            this.textComponent = textComponent;
        }

        /// <summary>
        /// Lays the text out from the top left: each character takes a fixed advance (a line
        /// break none), each line a fixed height going down, and a line ends after its '\n'.
        /// Whitespace is not visible and gets no quad.
        /// </summary>
        internal void Layout(string text, float advance, float lineHeight)
        {
            characterCount = text.Length;
            characterInfo = new TMP_CharacterInfo[characterCount];
            List<TMP_LineInfo> lines = new List<TMP_LineInfo>();
            List<Vector3> vertices = new List<Vector3>();
            int line = 0;
            int column = 0;
            int lineStart = 0;
            for (int i = 0; i < characterCount; i++)
            {
                char c = text[i];
                bool lineBreak = c == '\n';
                float left = column * advance;
                float right = lineBreak ? left : left + advance;
                float top = -line * lineHeight;
                float bottom = top - lineHeight;
                TMP_CharacterInfo info = new TMP_CharacterInfo();
                info.isVisible = !char.IsWhiteSpace(c);
                info.materialReferenceIndex = 0;
                info.bottomLeft = new Vector3(left, bottom, 0f);
                info.topRight = new Vector3(right, top, 0f);
                if (info.isVisible)
                {
                    // The quad's corners: bottom left, top left, top right, bottom right.
                    info.vertexIndex = vertices.Count;
                    vertices.Add(info.bottomLeft);
                    vertices.Add(new Vector3(left, top, 0f));
                    vertices.Add(info.topRight);
                    vertices.Add(new Vector3(right, bottom, 0f));
                }
                characterInfo[i] = info;
                column++;
                if (lineBreak || i == characterCount - 1)
                {
                    lines.Add(new TMP_LineInfo { firstCharacterIndex = lineStart, lastCharacterIndex = i });
                    line++;
                    column = 0;
                    lineStart = i + 1;
                }
            }
            lineInfo = lines.ToArray();
            lineCount = lineInfo.Length;

            Mesh mesh = meshInfo.Length > 0 && meshInfo[0].mesh != null ? meshInfo[0].mesh : new Mesh();
            meshInfo = new TMP_MeshInfo[1];
            meshInfo[0].vertices = vertices.ToArray();
            meshInfo[0].mesh = mesh;
            mesh.vertices = vertices.ToArray();
        }
    }

    public struct TMP_CharacterInfo
    {
        public bool isVisible;
        public int materialReferenceIndex;
        /// <summary>The index of the character's first vertex in its mesh (its quad's four follow).</summary>
        public int vertexIndex;
        public Vector3 bottomLeft;
        public Vector3 topRight;
    }

    public struct TMP_LineInfo
    {
        public int firstCharacterIndex;
        public int lastCharacterIndex;
    }

    public struct TMP_MeshInfo
    {
        public Mesh mesh;
        public Vector3[] vertices;
    }
}
