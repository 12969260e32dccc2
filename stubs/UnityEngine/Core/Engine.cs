// Stand-in for the engine's scene and player loop: the objects in the scene, the message order
// (Awake, OnEnable, Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end of frame,
// destroys) and the deferred Destroy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Behaviours join s_Behaviours when first woken and leave it when destroyed, so only woken
    /// ones get frame messages. Each list is copied before it is walked, so messages can add or
    /// destroy objects mid-frame. Queued destroys are carried out at the end of a frame, with
    /// OnDisable and OnDestroy sent down the hierarchy.
    /// </summary>
    internal static class Engine
    {
        internal sealed class PendingInvoke
        {
            public readonly string MethodName;
            public float Due;
            public readonly float Repeat;

            public PendingInvoke(string methodName, float due, float repeat)
            {
                MethodName = methodName;
                Due = due;
                Repeat = repeat;
            }
        }

        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();

        internal static bool QuitRequested;
        private static bool s_HasQuit;

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return s_Objects.Where(g => !g.m_Destroyed);
        }

        internal static IEnumerable<GameObject> Roots()
        {
            return SceneObjects().Where(g => g.m_Transform.m_Parent == null).ToList();
        }

        internal static int RootIndex(Transform t)
        {
            return Roots().ToList().IndexOf(t.m_GameObject);
        }

        /// <summary>Active scene objects and enabled-or-not components on active objects, of a type.</summary>
        internal static IEnumerable<Object> FindActiveObjects(Type type)
        {
            foreach (GameObject go in SceneObjects().ToList())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    yield return go;
                foreach (Component c in go.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c))
                        yield return c;
            }
        }

        // ---- activation and messages ----

        /// <summary>A component added to an active object: Awake, then OnEnable.</summary>
        internal static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
                return;
            if (!s_Behaviours.Contains(mb))
                s_Behaviours.Add(mb);
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Send(mb, "Awake");
            }
            if (mb.enabled && !mb.m_OnEnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_OnEnableCalled = true;
                Messages.Send(mb, "OnEnable");
            }
        }

        /// <summary>An object became active in the hierarchy: wake it and its active children.</summary>
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!go.activeInHierarchy)
                    return;
                if (!c.m_Destroyed)
                    Wake(c);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf)
                    Activate(child.m_GameObject);
        }

        /// <summary>An object left the active hierarchy: OnDisable and stop its coroutines.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null)
                    continue;
                mb.StopAllCoroutines();
                if (mb.m_OnEnableCalled)
                {
                    mb.m_OnEnableCalled = false;
                    Messages.Send(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                if (child.m_GameObject.m_ActiveSelf)
                    Deactivate(child.m_GameObject);
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null)
                return;
            if (enabled)
            {
                Wake(mb);
            }
            else if (mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Messages.Send(mb, "OnDisable");
            }
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
                return;
            if (obj is GameObject go)
            {
                DestroyGameObject(go);
                if (go.m_Transform.m_Parent != null)
                    go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
                go.m_Transform.m_Parent = null;
            }
            else if (obj is Transform t)
            {
                DestroyNow(t.m_GameObject);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                if (c.m_GameObject != null)
                    c.m_GameObject.m_Components.Remove(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && active && mb.m_OnEnableCalled)
                {
                    mb.m_OnEnableCalled = false;
                    Messages.Send(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
                DestroyGameObject(child.m_GameObject);
            foreach (Component c in go.m_Components.ToArray())
                DestroyComponent(c);
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed)
                return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.m_OnEnableCalled)
                {
                    mb.m_OnEnableCalled = false;
                    Messages.Send(mb, "OnDisable");
                }
                if (mb.m_Awoken)
                    Messages.Send(mb, "OnDestroy");
                mb.StopAllCoroutines();
                mb.CancelInvoke();
                s_Behaviours.Remove(mb);
            }
            c.m_Destroyed = true;
        }

        private static void ProcessDestroys()
        {
            List<KeyValuePair<Object, float>> due = s_DestroyQueue.Where(p => p.Value <= Time.time).ToList();
            foreach (KeyValuePair<Object, float> p in due)
                s_DestroyQueue.Remove(p);
            foreach (KeyValuePair<Object, float> p in due)
                DestroyNow(p.Key);
        }

        // ---- the frame ----

        private static List<MonoBehaviour> LiveBehaviours()
        {
            return s_Behaviours.Where(b => !b.m_Destroyed && b.isActiveAndEnabled).ToList();
        }

        private static void StartIfNeeded(MonoBehaviour mb)
        {
            if (mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled)
                return;
            mb.m_Started = true;
            Messages.Send(mb, "Start");
        }

        internal static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            foreach (MonoBehaviour mb in LiveBehaviours())
                StartIfNeeded(mb);
            // FixedUpdate is sent exactly once per frame, before Update, unlike Unity, which runs
            // it on a fixed timestep zero or more times per frame.
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.m_Started)
                    Messages.Send(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                StartIfNeeded(mb);
                if (!mb.m_Destroyed && mb.isActiveAndEnabled)
                    Messages.Send(mb, "Update");
            }
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.m_Started)
                    Messages.Send(mb, "LateUpdate");
            RunCoroutines(true);
            ProcessDestroys();
        }

        private static void RunInvokes()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToList())
            {
                if (mb.m_Destroyed || mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy)
                    continue;
                foreach (PendingInvoke inv in mb.m_Invokes.ToList())
                {
                    if (inv.Due > Time.time || !mb.m_Invokes.Contains(inv))
                        continue;
                    if (inv.Repeat > 0f)
                        inv.Due += inv.Repeat;
                    else
                        mb.m_Invokes.Remove(inv);
                    Messages.Call(mb, inv.MethodName);
                }
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToList())
            {
                if (mb.m_Destroyed)
                    continue;
                foreach (Coroutine c in mb.m_Coroutines.ToList())
                    if (!c.m_Done && c.WantsEndOfFrame == endOfFrame)
                        c.Resume();
            }
        }

        /// <summary>Application.Quit: OnApplicationQuit on every behaviour, then PlayerPrefs are kept.</summary>
        internal static void Quit()
        {
            if (s_HasQuit)
                return;
            s_HasQuit = true;
            foreach (MonoBehaviour mb in s_Behaviours.Where(b => !b.m_Destroyed).ToList())
                Messages.Send(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}
