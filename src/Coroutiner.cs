using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for classes that are not MonoBehaviours. They all run on one host object,
/// created on first use and kept for the whole session.
/// </summary>
public static class Coroutiner
{
    private static CoroutinerHost s_Host;

    public static Coroutine StartCoroutine(IEnumerator routine)
    {
        if (s_Host == null)
        {
            GameObject hostObj = new GameObject("Coroutiner");
            Object.DontDestroyOnLoad(hostObj);
            s_Host = hostObj.AddComponent<CoroutinerHost>();
        }

        return s_Host.StartCoroutine(routine);
    }

    /// <summary>
    /// The component that owns the coroutines; it has no behaviour of its own.
    /// </summary>
    private class CoroutinerHost : MonoBehaviour
    {
    }
}
