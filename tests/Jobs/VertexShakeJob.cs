using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Casino.Tests.Jobs
{
    public class VertexShakeJob
    {
        /// <summary>
        /// Each written corner is its laid-out corner scaled by 0.95 to 1.05 about the character's
        /// middle, tilted by up to 0.25 degrees about the line's centre, and moved by (2, 2, 2):
        /// Vector3.one from each of the two matrices.
        /// </summary>
        private static void AssertShaken(TMP_TextInfo info, Vector3[] written)
        {
            Vector3[] laidOut = info.meshInfo[0].vertices;
            Assert.Equal(laidOut.Length, written.Length);
            float tilt = 0.25f * Mathf.Deg2Rad;
            for (int l = 0; l < info.lineCount; l++)
            {
                TMP_LineInfo line = info.lineInfo[l];
                Vector3 lineCentre = (info.characterInfo[line.firstCharacterIndex].bottomLeft + info.characterInfo[line.lastCharacterIndex].topRight) / 2;
                for (int c = line.firstCharacterIndex; c <= line.lastCharacterIndex; c++)
                {
                    if (!info.characterInfo[c].isVisible)
                        continue;
                    int first = info.characterInfo[c].vertexIndex;
                    // Corners first and first+2 are opposite corners of the character's quad, so
                    // their average is its middle.
                    Vector3 middle = (laidOut[first] + laidOut[first + 2]) / 2;
                    for (int v = first; v < first + 4; v++)
                    {
                        Vector3 fromMiddle = laidOut[v] - middle;
                        // Scaling by up to 5% moves a corner at most 0.05 of its distance from the
                        // middle. The tilt then moves it at most the angle in radians times its
                        // distance from the line centre, which is at most 1.05 times that distance
                        // plus the shifted middle's distance. The 0.001 absorbs float error.
                        float bound = 0.05f * fromMiddle.magnitude + tilt * (1.05f * fromMiddle.magnitude + (middle + Vector3.one - lineCentre).magnitude) + 0.001f;
                        Assert.NotEqual(laidOut[v], written[v]);
                        Assert.True((written[v] - laidOut[v] - 2 * Vector3.one).magnitude <= bound, "corner " + v + " moved too far");
                    }
                }
            }
        }

        [Fact]
        public void ShakesEachVisibleCharacterEveryTenthOfASecondAndFollowsTheText()
        {
            GameObject go = new GameObject("Shaken Text");
            TextMeshProUGUI text = go.AddComponent<TextMeshProUGUI>();
            text.text = "ab c\nde";
            go.AddComponent<VertexShakeB>();
            Player.Step();

            TMP_TextInfo info = text.textInfo;
            // Five visible characters (a, b, c, d, e; the space and the newline draw nothing),
            // four corners each.
            Assert.Equal(5 * 4, info.meshInfo[0].vertices.Length);
            Vector3[] firstTick = (Vector3[])info.meshInfo[0].mesh.vertices.Clone();
            AssertShaken(info, firstTick);

            // 0.15 seconds covers at least one more tenth-of-a-second tick, so the corners must
            // differ from the first snapshot.
            Player.Run(0.15f);
            Vector3[] secondTick = info.meshInfo[0].mesh.vertices;
            AssertShaken(info, secondTick);
            Assert.NotEqual(firstTick, secondTick);

            text.text = "shake\nmore text";
            Player.Run(0.15f);
            // The new text has 13 visible characters (shake, more, text), so the checks run on the
            // new layout rather than the old one.
            Assert.Equal(13 * 4, info.meshInfo[0].vertices.Length);
            AssertShaken(info, info.meshInfo[0].mesh.vertices);
            Object.Destroy(go);
            Player.Step();
        }
    }
}
