using UnityEngine;

/// <summary>
/// Sits on a placed item's root object, where the click ray hits its collider, and leads back to
/// the item.
/// </summary>
public class ItemPointer : MonoBehaviour
{
    public PlaceableItem Pointer;
}
