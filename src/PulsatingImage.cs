/*
 * Fades a UI Image's alpha between 1 and 0 at a time-based rate while keeping its original RGB.
 * The first Update starts fading down from full alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class PulsatingImage : MonoBehaviour
{
    public float PulseRate;
    private Image m_Image;
    private Color m_OriginalCol;
    private float m_Alpha;
    private bool m_Increasing = false;

    // Use this for initialization
    public void Start()
    {
        m_Image = gameObject.GetComponent<Image>();
        m_OriginalCol = m_Image.color;
        m_Alpha = 1f;
        m_Increasing = false;
    }

    // Update is called once per frame
    public void Update()
    {
        // A disabled image keeps its alpha and direction until it is enabled again.
        if(!m_Image.enabled)
        {
            return;
        }

        if (m_Increasing)
        {
            // PulseRate is alpha per second: at 0.5 each direction takes 2 seconds, so a full
            // cycle lasts 4.
            m_Alpha += Time.deltaTime * PulseRate;
            m_Alpha = Mathf.Min(m_Alpha, 1f);
            if (m_Alpha == 1)
            {
                m_Increasing = false;
            }
        }
        else
        {
            m_Alpha -= Time.deltaTime * PulseRate;
            m_Alpha = Mathf.Max(m_Alpha, 0f);
            if (m_Alpha == 0)
            {
                m_Increasing = true;
            }
        }
        
        m_Image.color = new Color(
            m_OriginalCol.r,
            m_OriginalCol.g,
            m_OriginalCol.b,
            m_Alpha);
    }
}
