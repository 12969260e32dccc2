// Stand-in for TMPro.TMPro_EventManager (TextMesh Pro events), written from the game's calls.
using System;
using UnityEngine.Events;

namespace TMPro
{
    public static class TMPro_EventManager
    {
        /// <summary>Raised with the text component after its text has changed and been laid out again.</summary>
        public static readonly TextChangedEvent TEXT_CHANGED_EVENT = new TextChangedEvent();
    }

    /// <summary>A list of handlers of a changed text, invoked from a snapshot so a handler may remove itself.</summary>
    public class TextChangedEvent : UnityEventBase
    {
        public void Add(Action<UnityEngine.Object> handler)
        {
            AddCall(handler);
        }

        public void Remove(Action<UnityEngine.Object> handler)
        {
            RemoveCall(handler);
        }

        internal void Call(UnityEngine.Object obj)
        {
            foreach (Delegate handler in GetCalls())
                ((Action<UnityEngine.Object>)handler)(obj);
        }
    }
}
