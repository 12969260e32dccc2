// Stand-in for the engine's physics: colliders and bodies hold their values and do not simulate;
// Physics.Raycast and Collider.Raycast test rays against active BoxColliders (nearest hit).
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5,
        Impulse = 1,
        VelocityChange = 2
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Vector3 normal { get; set; }

        public float distance { get; set; }

        public Collider collider { get; set; }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }

        public Rigidbody rigidbody
        {
            get { return collider == null ? null : collider.GetComponent<Rigidbody>(); }
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public virtual Bounds bounds
        {
            // A collider that is not a BoxCollider reports a zero-size box at its position, unlike
            // Unity's bounds around the shape.
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            BoxCollider box = this as BoxCollider;
            // Only a BoxCollider can be hit here, while Unity tests each collider type's own
            // shape.
            return box != null && box.Intersect(ray, maxDistance, out hitInfo);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;

        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get { return Physics.WorldBounds(transform, center, size); }
        }

        /// <summary>The ray in the box's own space against its box, scaled and rotated with it.</summary>
        internal bool Intersect(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Matrix4x4 toLocal = transform.worldToLocalMatrix;
            Vector3 origin = toLocal.MultiplyPoint3x4(ray.origin);
            Vector3 direction = toLocal.MultiplyVector(ray.direction);
            Vector3 min = center - size * 0.5f;
            Vector3 max = center + size * 0.5f;
            float tMin = float.NegativeInfinity;
            float tMax = float.PositiveInfinity;
            int hitAxis = 0;
            for (int axis = 0; axis < 3; axis++)
            {
                if (Mathf.Abs(direction[axis]) < 1e-9f)
                {
                    if (origin[axis] < min[axis] || origin[axis] > max[axis])
                        return false;
                    continue;
                }
                float t1 = (min[axis] - origin[axis]) / direction[axis];
                float t2 = (max[axis] - origin[axis]) / direction[axis];
                if (t1 > t2)
                {
                    float swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                if (t1 > tMin)
                {
                    tMin = t1;
                    hitAxis = axis;
                }
                tMax = Mathf.Min(tMax, t2);
                if (tMin > tMax)
                    return false;
            }
            // A ray starting inside the box reports its exit face at tMax, while Unity does not
            // hit a collider the ray starts inside.
            float t = tMin >= 0f ? tMin : tMax;
            if (t < 0f)
                return false;
            Vector3 point = transform.localToWorldMatrix.MultiplyPoint3x4(origin + direction * t);
            float distance = Vector3.Distance(ray.origin, point);
            if (distance > maxDistance)
                return false;
            Vector3 localNormal = Vector3.zero;
            localNormal[hitAxis] = direction[hitAxis] > 0f ? -1f : 1f;
            hit = new RaycastHit { point = point, distance = distance, collider = this, normal = transform.TransformDirection(localNormal).normalized };
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public float mass { get; set; } = 1f;

        public float drag { get; set; }

        public bool isKinematic { get; set; }

        public bool useGravity { get; set; } = true;

        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // Velocity changes at once here, not at the next physics step as in Unity, and
            // Acceleration mode does nothing.
            if (mode == ForceMode.Impulse)
                velocity += force / mass;
            else if (mode == ForceMode.Force)
                velocity += force * Time.fixedDeltaTime / mass;
            else if (mode == ForceMode.VelocityChange)
                velocity += force;
        }

        public void AddTorque(Vector3 torque)
        {
            AddTorque(torque, ForceMode.Force);
        }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            // Force and Acceleration torques are ignored, and Impulse adds the torque straight to
            // angularVelocity, while Unity scales it by inertia.
            if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange)
                angularVelocity += torque;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public float angularVelocity { get; set; }

        public float gravityScale { get; set; } = 1f;

        public float mass { get; set; } = 1f;

        public bool simulated { get; set; } = true;

        public bool isKinematic { get; set; }

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Only Impulse changes velocity here, while Unity also applies ForceMode2D.Force.
            if (mode == ForceMode2D.Impulse)
                velocity += force / mass;
        }
    }

    /// <summary>What a 2D collision handler receives; tests build one to call the game's handlers.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; private set; }

        public GameObject gameObject
        {
            get { return collider == null ? null : collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static float bounceThreshold { get; set; } = 2f;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            // Only BoxColliders are tested, while Unity also hits spheres, capsules, meshes and
            // other colliders.
            foreach (BoxCollider box in Engine.FindActiveObjects(typeof(BoxCollider)).Cast<BoxCollider>())
            {
                RaycastHit hit;
                if (box.enabled && box.Intersect(ray, maxDistance, out hit) && (!found || hit.distance < hitInfo.distance))
                {
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            // The layer mask is ignored here, so every layer can be hit.
            return Raycast(ray, out hitInfo, maxDistance);
        }

        internal static Bounds WorldBounds(Transform t, Vector3 center, Vector3 size)
        {
            Matrix4x4 m = t.localToWorldMatrix;
            Bounds b = new Bounds(m.MultiplyPoint3x4(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                b.Encapsulate(m.MultiplyPoint3x4(corner));
            }
            return b;
        }
    }
}
