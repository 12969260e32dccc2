/*
 * Shared base for quest tasks: a completion flag and a progress fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class CasinoTask
{
    public bool IsComplete;
    public float CompletionPercentage = 0.0f;
}
