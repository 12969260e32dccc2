/*
 * Drives the 3D wheel presentation for a given result. Start caches the camera, the camera anchor
 * transforms and the wheel and ball animators, and Play needs them. Play moves the camera to a
 * random anchor, turns the wheel by the distance between the winning pocket and an offset pocket,
 * and starts both animators. Stop clears their Start flags.
 */
using UnityEngine;

public class RouletteWheel : MonoBehaviour
{
    public GameObject CameraPositions;
    public GameObject Wheel;

    private Transform[] m_CameraPositions;
    private Camera m_Camera;
    private Animator m_WheelAnimator;
    private Animator m_BallAnimator;

    private readonly int[] m_AnimationOffsets = { 19, 26, 16 };

    /// <summary>
    /// Pocket order around the wheel; Play finds both the winning number and the offset value by
    /// their index here.
    /// </summary>
    private readonly int[] m_WheelPositions =
    {
        0, 32, 15, 19, 4, 21, 2, 25, 17, 34, 6, 27, 13, 36, 11, 30, 8, 23, 10, 5, 24, 16,
        33, 1, 20, 14, 31, 9, 22, 18, 29, 7, 28, 12, 35, 3, 26
    };

    private void Start()
    {
        m_Camera = GetComponentInChildren<Camera>();
        // GetComponentsInChildren includes CameraPositions itself at index 0, so Play draws
        // anchors from index 1 upward.
        m_CameraPositions = CameraPositions.GetComponentsInChildren<Transform>();
        Animator[] anims = GetComponentsInChildren<Animator>();
        for (int i = 0; i < anims.Length; i++)
        {
            if (anims[i].name == "Wheel")
            {
                m_WheelAnimator = anims[i];
            }
            else
            {
                // Any animator not named Wheel is taken as the ball; if several exist, the last
                // one found is kept.
                m_BallAnimator = anims[i];
            }
        }
    }

    public void Play(int number)
    {
        int newCamPosition = Random.Range(1, m_CameraPositions.Length);
        m_Camera.transform.localPosition = m_CameraPositions[newCamPosition].localPosition;
        m_Camera.transform.localEulerAngles = m_CameraPositions[newCamPosition].localEulerAngles;

        int rand = 0;
        int offset = m_AnimationOffsets[rand];
        int index = 0;
        int offsetIndex = 0;
        for (int i = 0; i < m_WheelPositions.Length; i++)
        {
            if (m_WheelPositions[i] == number)
            {
                index = i;
            }
            if (m_WheelPositions[i] == offset)
            {
                offsetIndex = i;
            }
        }

        // With number 0 (index 0) and offset 19 (index 3), diff is 3 and the wheel's Y angle
        // becomes 3 × 9.66 = 28.98.
        int diff = offsetIndex - index;
        Wheel.transform.eulerAngles = new Vector3(0, diff * 9.66f, 0);

        // Blend gets the same index that selected the offset, so both come from one choice.
        m_BallAnimator.SetFloat("Blend", rand);
        m_BallAnimator.SetBool("Start", true);
        m_WheelAnimator.SetBool("Start", true);
        m_WheelAnimator.Play("Roulette Rotate", -1, 0);
    }

    public void Stop()
    {
        m_WheelAnimator.SetBool("Start", false);
        m_BallAnimator.SetBool("Start", false);
    }
}
