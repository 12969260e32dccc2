using UnityEngine;

/// <summary>
/// All games that uses dice or straight probability are resolved in the dice game
/// </summary>
public abstract class DiceGame : Game
{

	#region Constructors

	protected DiceGame () : base ()
	{
	}

	#endregion

	/// <summary>
	/// Use this for instant rolling dice. Returns a random integer from 1 to 6
	/// </summary>
	/// <returns>The roll.</returns>
	public int DiceRoll ()
	{
		
		// The upper bound of the integer Random.Range is exclusive, so results are 1 through 6.
		return Random.Range (1, 7);

	}

    /// <summary>
    /// Use this method if you need to animate a dice 3D object
    /// This method automatically injects torque and force on the dice provided. 
    /// Uses lastpos as an interpolation node
    /// </summary>
    /// <param name="die">Die.</param>
    /// <param name="lastPos">Last position.</param>
    public void DiceThrow (Die die, Vector3 lastPos)
	{
		Vector3 initPos = die.InitPos;
		// A random start orientation varies the outcome of each physics throw.
		die.DieObject.transform.rotation = Quaternion.Euler (
			Random.Range (0, 180),
			Random.Range (0, 180),
			Random.Range (0, 180)
		);
		// Torque axis is the cross product of the two positions; when they are parallel or either
		// is zero it is zero and the die gets no spin.
		die.RigidBody.AddTorque (Vector3.Cross (lastPos, initPos), ForceMode.Impulse);
		// Force grows with throw distance and mass, so dice of any mass travel alike; identical
		// positions give no push.
		die.RigidBody.AddForce ((lastPos - initPos).normalized * Vector3.Distance (lastPos, initPos) * 25f * die.RigidBody.mass);
	}

	/// <summary>
	/// Generates a die game object in the position and add it as a child of the said parent
	/// </summary>
	/// <returns>The die.</returns>
	/// <param name="initPos">Initial position.</param>
	/// <param name="parent">Parent.</param>
	public Die GenerateDie (Vector3 initPos, GameObject parent)
	{

		Die die = new Die ();
		die.DieObject = (GameObject)MonoBehaviour.Instantiate (Resources.Load ("Prefabs/dice"));
		die.DieObject.transform.parent = parent.transform;
		// InitPos is always zero, matching the local position set below, so throws are measured
		// from the parent origin.
		die.InitPos = Vector3.zero;
		die.DieObject.transform.localPosition = Vector3.zero;
		die.RigidBody = die.DieObject.GetComponentInChildren<Rigidbody>();
		return die;

	}

	/// <summary>
	/// Uses some logic of checking a dice if its stable or not. The rigidbody velocity is checked for a 
	/// definite outcome. Throttle it
	/// </summary>
	/// <returns>The recognition update.</returns>
	/// <param name="die">Die.</param>
	public int DiceRecognitionUpdate (Die die)
	{
		
		// Zero means no result yet: the die is still moving or no face points clearly up.
		int result = 0;

		// GetComponentInChildren includes the object itself, so this can be the root transform.
		Transform dieTransform = die.DieObject.GetComponentInChildren<Transform> ();

		// Call repeatedly until a nonzero value arrives; a die still moving faster than 0.05 is
		// not read.
		if (die.RigidBody.velocity.magnitude <= 0.05f) {

			// check rotation. Since the die sits flat we check its relative up-vector if it's close to one.

			if (Vector3.Dot (dieTransform.forward, Vector3.up) > 0.6f) {
				result = 5;
			}


			if (Vector3.Dot (-dieTransform.forward, Vector3.up) > 0.6f) {
				result = 2;
			}


			if (Vector3.Dot (dieTransform.up, Vector3.up) > 0.6f) {
				result = 3;
			}


			if (Vector3.Dot (-dieTransform.up, Vector3.up) > 0.6f) {
				result = 4;
			}


			if (Vector3.Dot (dieTransform.right, Vector3.up) > 0.6f) {
				result = 6;
			}


			if (Vector3.Dot (-dieTransform.right, Vector3.up) > 0.6f) {
				result = 1;
			}

		}

		return result;
	}

	#region Data Structures

	public class Die
	{
		public Vector3 InitPos;
		public GameObject DieObject;
		public Rigidbody RigidBody;
	}

	#endregion

}
