/*
 * Buff that reapplies its effect on every update and turns itself off after a set number of
 * seconds.
 */
using UnityEngine;
using UnityEngine.Events;

public class TimedBuff : Buff
{
    private float m_BuffTimer;

    // Buff length in seconds

    private int m_BuffLength;

    
    public TimedBuff(string name, UnityAction effect, string description, int length) : base (name, effect, description)
    {
        m_BuffLength = length;
    }

    public override void ActivateBuff()
    {
        IsActive = true;
        m_BuffTimer = 0;
    }

    public override void UpdateBuff()
    {
        m_BuffEffect.Invoke();

        m_BuffTimer += Time.deltaTime;

        // Strictly greater: with a length of 300, the buff ends on the first update after the
        // summed frame times pass 300 seconds.
        if(m_BuffTimer > m_BuffLength)
        {
            IsActive = false;
        }
    }




}
