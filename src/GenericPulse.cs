/*
 * Fades a UI Outline's alpha back and forth between 1 and 0 while keeping its original RGB,
 * starting downward from full alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPulse : MonoBehaviour
{
    public float PulseRate;
    private Outline m_Outline;
    private Color m_OriginalCol;
    private float m_Alpha;
    private bool m_Increasing = false;

    // Use this for initialization
    public void Start()
    {
        m_Outline = gameObject.GetComponent<Outline>();
        m_OriginalCol = m_Outline.effectColor;
        m_Alpha = 1f;
        m_Increasing = false;
    }

    // Update is called once per frame
    public void Update()
    {
        if (!m_Outline.enabled)
        {
            // Disabling the outline pauses the fade at its current alpha and direction.
            return;
        }

        if (m_Increasing)
        {
            // PulseRate is added once per frame, not scaled by time, so at 0.02 a full fade takes
            // 50 frames.
            m_Alpha += PulseRate;
            // Clamping makes the exact comparison below succeed, which flips direction at each
            // bound.
            m_Alpha = Mathf.Min(m_Alpha, 1f);
            if (m_Alpha == 1)
            {
                m_Increasing = false;
            }
        }
        else
        {
            m_Alpha -= PulseRate;
            m_Alpha = Mathf.Max(m_Alpha, 0f);
            if (m_Alpha == 0)
            {
                m_Increasing = true;
            }
        }

        m_Outline.effectColor = new Color(
            m_OriginalCol.r,
            m_OriginalCol.g,
            m_OriginalCol.b,
            m_Alpha);
    }
}
