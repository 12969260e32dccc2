/*
 * Checks that Yacht.DiceRecognitionUpdate reads a die's top face only while it lies flat and
 * still, and returns 0 otherwise.
 */
using UnityEngine;
using Xunit;

namespace Casino.Tests.Rules
{
    public class YachtKenoWheelRules
    {
        [Fact]
        public void ADieAtRestReadsTheFaceTurnedUpAndNoneWhileTiltedOrMoving()
        {
            GameObject cube = new GameObject("die", typeof(Rigidbody));
            DiceGame.Die die = new DiceGame.Die { DieObject = cube, RigidBody = cube.GetComponent<Rigidbody>() };
            // Rotation turns[i] turns face i + 1 upward, so turns[0] shows 1 and turns[5] shows 6.
            Vector3[] turns = { new Vector3(0, 0, -90), new Vector3(90, 0, 0), new Vector3(0, 0, 0), new Vector3(180, 0, 0), new Vector3(-90, 0, 0), new Vector3(0, 0, 90) };
            for (int face = 1; face <= 6; face++)
            {
                cube.transform.rotation = Quaternion.Euler(turns[face - 1]);
                Assert.Equal(face, Yacht.Instance.DiceRecognitionUpdate(die));
            }

            die.RigidBody.velocity = Vector3.up;
            Assert.Equal(0, Yacht.Instance.DiceRecognitionUpdate(die));
            die.RigidBody.velocity = Vector3.zero;
            // A tilt of 35 and 45 degrees leaves no face clearly up, so the result is 0.
            cube.transform.rotation = Quaternion.Euler(35, 0, 45);
            Assert.Equal(0, Yacht.Instance.DiceRecognitionUpdate(die));
        }
    }
}
