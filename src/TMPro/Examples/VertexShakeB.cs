/*
 * Makes a TextMeshPro text jitter: a coroutine started once in Start rebuilds the vertex positions
 * every 0.1 seconds from the text's generated geometry and pushes them to its meshes. Each visible
 * character's quad is scaled about its own middle by a random factor, then all characters of a
 * line are rotated together about the line's center by a small random angle. A subscription to the
 * TextMeshPro text-changed event, held between OnEnable and OnDisable, flags when the per-mesh
 * vertex buffers must be reallocated to new sizes.
 */
using UnityEngine;
using System.Collections;

namespace TMPro.Examples
{

    public class VertexShakeB : MonoBehaviour
	{
        private TMP_Text m_TextComponent;
        /// <summary>
        /// Set by ON_TEXT_CHANGED and at coroutine start; tells the loop to resize copyOfVertices
        /// before writing into it.
        /// </summary>
        private bool hasTextChanged;

        public float AngleMultiplier = 1.0f;
        public float SpeedMultiplier = 1.0f;
        public float CurveScale = 1.0f;


        void Awake()
        {
            m_TextComponent = GetComponent<TMP_Text>();
        }

        void OnEnable()
        {
            TMPro_EventManager.TEXT_CHANGED_EVENT.Add(ON_TEXT_CHANGED);
        }


        void OnDisable()
        {
            TMPro_EventManager.TEXT_CHANGED_EVENT.Remove(ON_TEXT_CHANGED);
        }


		void Start()
		{
            StartCoroutine(AnimateVertexColors());
		}

        /// <summary>
        /// The event fires for any text object, so only changes to this component's own text set
        /// the flag.
        /// </summary>
        void ON_TEXT_CHANGED(Object obj)
        {
            if (obj == m_TextComponent)
            {
                hasTextChanged = true;
            }
        }


        /// <summary>
        /// Method to animate vertex colors of a TMP Text object.
        /// </summary>
        /// <returns></returns>
        IEnumerator AnimateVertexColors()
        {
            // Force the text object to be generated so we can extract vertex data from it's initial state.
            m_TextComponent.ForceMeshUpdate();
            TMP_TextInfo textInfo = m_TextComponent.textInfo;

            // Holds one vertex array per mesh of the text; it starts empty, and hasTextChanged is
            // set so the first pass sizes it.
            Vector3[][] copyOfVertices = new Vector3[0][];
            hasTextChanged = true;

            while (true)
            {
                // Allocate new vertices
                if (hasTextChanged)
                {
                    // The outer array only grows, so it can be longer than meshInfo; the upload
                    // loop stops at meshInfo.Length. Inner arrays are rebuilt each time to match
                    // current vertex counts, so a vertexIndex from the new layout fits its buffer.
                    if (copyOfVertices.Length < textInfo.meshInfo.Length)
                        copyOfVertices = new Vector3[textInfo.meshInfo.Length][];
                
                    for (int i = 0; i < textInfo.meshInfo.Length; i++)
                    {
                        int length = textInfo.meshInfo[i].vertices.Length;
                        copyOfVertices[i] = new Vector3[length];
                    }

                    hasTextChanged = false;
                }

                int characterCount = textInfo.characterCount;

                // If No Characters then just yield and wait for some text to be added
                if (characterCount == 0)
                {
                    yield return new WaitForSeconds(0.25f);
                    continue;
                }

                int lineCount = textInfo.lineCount;

                for (int i = 0; i < lineCount; i++)
                {
                    int firstCharacterOfLine = textInfo.lineInfo[i].firstCharacterIndex;
                    int lastCharacterOfLine = textInfo.lineInfo[i].lastCharacterIndex;

                    // Midpoint of the first character's bottom-left and the last character's
                    // top-right corners, the pivot for the line's rotation; a line spanning (0, 0)
                    // to (100, 20) pivots around (50, 10).
                    Vector3 quadCenter = (textInfo.characterInfo[firstCharacterOfLine].bottomLeft + textInfo.characterInfo[lastCharacterOfLine].topRight) / 2;

                    // One angle per line per pass, between -0.25 and 0.25 degrees, so a whole line
                    // tilts as a unit and gets a new tilt every pass.
                    Quaternion curveRotation = Quaternion.Euler(0, 0, Random.Range(-0.25f, 0.25f));

                    for (int j = firstCharacterOfLine; j <= lastCharacterOfLine; j++)
                    {
                        // Skip characters that are not visible (ie. spaces, carriage returns, linefeeds, etc.)
                        if (textInfo.characterInfo[j].isVisible == false)
                            continue;

                        // Get the index of the material / sub text object used by this character.
                        int materialIndex = textInfo.characterInfo[j].materialReferenceIndex;

                        // Get the index of the first vertex of this character.
                        int vertexIndex = textInfo.characterInfo[j].vertexIndex;

                        // Get a reference to the vertices of the different meshes used.
                        Vector3[] vertices = textInfo.meshInfo[materialIndex].vertices;

                        // The midpoint of vertices 0 and 2 of the character's four vertices is its
                        // pivot: the quad is moved to the origin, scaled, and moved back.
                        Vector3 offset = (vertices[vertexIndex + 0] + vertices[vertexIndex + 2]) / 2;

                        // Reads come from textInfo.meshInfo, which this loop never writes, so each
                        // pass starts from the generated layout and the random changes do not
                        // build up.
                        copyOfVertices[materialIndex][vertexIndex + 0] = vertices[vertexIndex + 0] - offset;
                        copyOfVertices[materialIndex][vertexIndex + 1] = vertices[vertexIndex + 1] - offset;
                        copyOfVertices[materialIndex][vertexIndex + 2] = vertices[vertexIndex + 2] - offset;
                        copyOfVertices[materialIndex][vertexIndex + 3] = vertices[vertexIndex + 3] - offset;

                        // A factor of 1.05 turns a character 10 units wide into one 10.5 units
                        // wide, about its pivot.
                        float randomScale = Random.Range(0.95f, 1.05f);

                        Matrix4x4 matrix =  Matrix4x4.TRS(Vector3.one, Quaternion.identity, Vector3.one * randomScale);

                        copyOfVertices[materialIndex][vertexIndex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 0]);
                        copyOfVertices[materialIndex][vertexIndex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 1]);
                        copyOfVertices[materialIndex][vertexIndex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 2]);
                        copyOfVertices[materialIndex][vertexIndex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 3]);

                        copyOfVertices[materialIndex][vertexIndex + 0] += offset;
                        copyOfVertices[materialIndex][vertexIndex + 1] += offset;
                        copyOfVertices[materialIndex][vertexIndex + 2] += offset;
                        copyOfVertices[materialIndex][vertexIndex + 3] += offset;

                        // Same move, transform and move-back pattern, with the line center as
                        // pivot instead of the character's own.
                        copyOfVertices[materialIndex][vertexIndex + 0] -= quadCenter;
                        copyOfVertices[materialIndex][vertexIndex + 1] -= quadCenter;
                        copyOfVertices[materialIndex][vertexIndex + 2] -= quadCenter;
                        copyOfVertices[materialIndex][vertexIndex + 3] -= quadCenter;

                        matrix = Matrix4x4.TRS(Vector3.one, curveRotation, Vector3.one);

                        copyOfVertices[materialIndex][vertexIndex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 0]);
                        copyOfVertices[materialIndex][vertexIndex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 1]);
                        copyOfVertices[materialIndex][vertexIndex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 2]);
                        copyOfVertices[materialIndex][vertexIndex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[materialIndex][vertexIndex + 3]);

                        copyOfVertices[materialIndex][vertexIndex + 0] += quadCenter;
                        copyOfVertices[materialIndex][vertexIndex + 1] += quadCenter;
                        copyOfVertices[materialIndex][vertexIndex + 2] += quadCenter;
                        copyOfVertices[materialIndex][vertexIndex + 3] += quadCenter;
                    }
                }


                // Mesh index i matches copyOfVertices[i]; UpdateGeometry applies the changed mesh
                // for that index.
                for (int i = 0; i < textInfo.meshInfo.Length; i++)
                {
                    textInfo.meshInfo[i].mesh.vertices = copyOfVertices[i];
                    m_TextComponent.UpdateGeometry (textInfo.meshInfo[i].mesh, i);
                }

                // Waiting 0.1 seconds instead of one frame sets the shake rate at ten new poses
                // per second.
                yield return new WaitForSeconds(0.1f);
            }
        }
    }
}
