/*
 * Base for a buff: holds a name, a description and an effect callback, and leaves to each subclass
 * how ActivateBuff starts it and how UpdateBuff runs the effect and clears IsActive.
 */
using UnityEngine;
using UnityEngine.Events;

public abstract class Buff
{
    protected string m_Name;

    protected string m_Description;

    protected UnityAction m_BuffEffect;

    public bool IsActive;

    public Buff(string name, UnityAction effect, string description)
    {
        m_Name = name;
        m_Description = description;
        m_BuffEffect = effect;
        IsActive = false;
    }

    public string Name
    {
        get { return m_Name; }
    }

    public string Description
    {
        get { return m_Description; }
    }

    public abstract void ActivateBuff();

    public abstract void UpdateBuff();
}
