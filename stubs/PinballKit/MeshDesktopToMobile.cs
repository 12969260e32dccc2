// Stand-in for the pinball kit's desktop-to-mobile mesh switch, written from the game's calls.
using UnityEngine;

/// <summary>
/// The game only holds a field of this type; the table keeps its desktop meshes here.
/// </summary>
public class MeshDesktopToMobile : MonoBehaviour
{
}
