// Stand-in for the pinball kit's physics settings, written from the game's calls.
using UnityEngine;

/// <summary>
/// Gives the physics the table's settings while the table exists; DefaultPhysics puts back the
/// settings that were in force before.
/// </summary>
public class Project_Settings : MonoBehaviour
{
    /// <summary>
    /// The pull the table plays with; a pinball table pulls harder than the default.
    /// </summary>
    public Vector3 Gravity = new Vector3(0f, -20f, 0f);

    private Vector3 m_DefaultGravity;

    private void Awake()
    {
        m_DefaultGravity = Physics.gravity;
        Physics.gravity = Gravity;
    }

    public void DefaultPhysics()
    {
        Physics.gravity = m_DefaultGravity;
    }
}
