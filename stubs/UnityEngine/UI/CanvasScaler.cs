// Stand-in for UnityEngine.UI.CanvasScaler (engine UI scaling); nothing is drawn, so it holds nothing.
namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
    }
}
