using UnityEngine;
using UnityEngine.Events;

public class UsesBuff : Buff
{
    // Number of uses before the buff expires
    private int m_MaxUses;

    // Current number of uses is ticked up on every use until it reaches max uses
    private int m_UseCounter;


    public UsesBuff(string name, UnityAction effect, string description, int uses) : base(name, effect, description)
    {
        m_MaxUses = uses;
    }

    public override void ActivateBuff()
    {
        IsActive = true;
        // Resetting the counter lets a reused instance get its full number of uses again.
        m_UseCounter = 0;
    }

    public override void UpdateBuff()
    {
        m_BuffEffect.Invoke();

        // Expiry is checked only here, so a buff that reaches its limit through UseBuff stays
        // active until its next update.
        if (m_UseCounter >= m_MaxUses)
        {
            IsActive = false;
        }
    }

    public void UseBuff()
    {
        m_UseCounter++;
    }
}
