// Stand-in for the engine's coroutines and yield instructions: yield null, WaitForSeconds,
// WaitForEndOfFrame, WaitUntil/WaitWhile, custom instructions (WWW), nested routines and
// asynchronous operations.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Coroutine runs a stack of enumerators, so a yielded IEnumerator runs inside the same
    /// routine. It stops when its owner is destroyed or the routine throws, and its wait object is
    /// checked again each time Engine calls Resume.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !m_Predicate(); }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private object m_Waiting;
        private float m_WaitUntil;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Root = routine;
            m_Stack.Push(routine);
        }

        internal bool WantsEndOfFrame
        {
            get { return m_Waiting is WaitForEndOfFrame; }
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
        }

        private bool StillWaiting()
        {
            if (m_Waiting == null || m_Waiting is WaitForEndOfFrame)
                return false;
            if (m_Waiting is WaitForSeconds)
                return Time.time < m_WaitUntil;
            if (m_Waiting is Coroutine c)
                return !c.m_Done;
            if (m_Waiting is AsyncOperation op)
                return !op.isDone;
            if (m_Waiting is CustomYieldInstruction cy)
                return cy.keepWaiting;
            return false;
        }

        internal void Resume()
        {
            if (m_Done || StillWaiting())
                return;
            Step();
        }

        /// <summary>Runs the routine up to its next yield; the first step runs inside StartCoroutine.</summary>
        internal void Step()
        {
            while (!m_Done)
            {
                if (m_Owner.m_Destroyed)
                {
                    Stop();
                    return;
                }
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (m_Done)
                    return;
                if (!more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0)
                    {
                        Stop();
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_Waiting = current;
                if (current is WaitForSeconds w)
                    m_WaitUntil = Time.time + w.m_Seconds;
                if (current is CustomYieldInstruction cy)
                    Network.Settle(cy);
                return;
            }
        }
    }
}
