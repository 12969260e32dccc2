// Stand-in for UnityEngine.UI.Mask (engine UI clipping); nothing is drawn, so it holds nothing.
namespace UnityEngine.UI
{
    public class Mask : MonoBehaviour
    {
    }
}
