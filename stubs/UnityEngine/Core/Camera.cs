// Stand-in for UnityEngine.Camera (engine): the projection maths of a camera that looks along its
// +Z, over Screen.width x Screen.height; Camera.main is the enabled camera tagged "MainCamera".
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, aspect cannot be set and is always Screen.width / Screen.height, so the
    /// projection maths covers the whole screen with no viewport rectangle.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public bool orthographic { get; set; }

        public float orthographicSize { get; set; } = 5f;

        public float nearClipPlane { get; set; } = 0.3f;

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        public static Camera main
        {
            get
            {
                return Engine.FindActiveObjects(typeof(Camera)).Cast<Camera>()
                    .FirstOrDefault(c => c.enabled && c.gameObject.CompareTag("MainCamera"));
            }
        }

        private float HalfHeightAt(float depth)
        {
            return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        /// <summary>Screen pixels to a point at distance z in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeightAt(position.z);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * halfWidth, (position.y / Screen.height * 2f - 1f) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeightAt(local.z);
            if (Mathf.Abs(halfHeight) < 1e-9f)
                halfHeight = 1e-9f;
            float halfWidth = halfHeight * aspect;
            return new Vector3((local.x / halfWidth * 0.5f + 0.5f) * Screen.width, (local.y / halfHeight * 0.5f + 0.5f) * Screen.height, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 start = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
                return new Ray(start, transform.forward);
            }
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, near - transform.position);
        }
    }
}
