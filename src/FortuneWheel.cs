using UnityEngine;

/// <summary>
/// Marks the root of the wheel of fortune model; WheelOfFortune reaches its "Slots" and "Camera"
/// children through it.
/// </summary>
public class FortuneWheel : MonoBehaviour
{
}
