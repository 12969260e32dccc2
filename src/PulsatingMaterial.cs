/*
 * Makes a renderer's emission glow on and off in a loop: off for DurationOfStay, ramp up over
 * DurationOfPulse, on for DurationOfStay, ramp down, repeat. A random start delay keeps several
 * objects from pulsing in step. Linear chooses whether the ramp value is used raw or
 * gamma-converted before it multiplies BaseColor.
 */
using UnityEngine;

public class PulsatingMaterial : MonoBehaviour {
    private Renderer m_Renderer;
    private Material m_Material;

    public Color BaseColor = Color.white;
    public float DurationOfPulse = 1f;
    public float DurationOfStay;
    public bool Linear = true;

    enum State
    {
        On,
        GoingOff,
        Off,
        GoingOn
    }
    private State m_CurrentState;
    
    private float m_Timer;
    private float m_Offset;

    private void Awake()
    {
        m_Renderer = GetComponent<Renderer>();
        // Reading material gives this renderer its own copy, so changing emission does not affect
        // other objects sharing the asset.
        m_Material = m_Renderer.material;
        // Adds up to 1.8 seconds of one-time delay, during which Update returns before touching
        // the material.
        m_Offset += Random.Range(0f, 1.8f);
        m_CurrentState = State.Off;
    }

    private void OnEnable()
    {
        // Each enable resumes in Off, and the start delay is not applied again.
        m_CurrentState = State.Off;
        m_Material = m_Renderer.material;
    }

    private void OnDestroy()
    {
        // The renderer's own material instance goes with it.
        Destroy(m_Material);
    }

    private void Update()
    {
        if (m_Offset > 0)
        {
            m_Offset -= Time.deltaTime;
            return;
        }

        float amount = 0f;
        switch(m_CurrentState)
        {            
            case State.On:
                {
                    amount = 1f;

                    // With DurationOfStay at its default of 0, the clamp yields 0 at once, so On
                    // and Off each last a single frame.
                    m_Timer = Mathf.Min(DurationOfStay, m_Timer + Time.deltaTime);
                    if (m_Timer == DurationOfStay)
                    {
                        m_Timer = 0f;
                        m_CurrentState = State.GoingOff;
                    }
                    break;
                }
            case State.GoingOff:
                {
                    m_Timer = Mathf.Min(DurationOfPulse, m_Timer + Time.deltaTime);
                    amount = 1f - (m_Timer/DurationOfPulse);
                    if (m_Timer == DurationOfPulse)
                    {
                        m_Timer = 0f;
                        m_CurrentState = State.Off;
                    }
                    break;
                }
            case State.Off:
                {
                    m_Timer = Mathf.Min(DurationOfStay, m_Timer + Time.deltaTime);
                    if (m_Timer == DurationOfStay)
                    {
                        m_Timer = 0f;
                        m_CurrentState = State.GoingOn;
                    }
                    amount = 0;
                    break;
                }
            case State.GoingOn:
                {
                    m_Timer = Mathf.Min(DurationOfPulse, m_Timer + Time.deltaTime);
                    amount = m_Timer/DurationOfPulse;
                    if (m_Timer == DurationOfPulse)
                    {
                        m_Timer = 0;
                        m_CurrentState = State.On;
                    }
                    break;
                }
        }

        // At amount 0.5, Linear gives half of BaseColor, while LinearToGammaSpace raises it to
        // about 0.73, so the ramp brightens sooner.
        Color emissionColor = BaseColor * (Linear ? amount : Mathf.LinearToGammaSpace(amount));

        m_Material.SetColor("_EmissionColor", emissionColor);
    }
}
