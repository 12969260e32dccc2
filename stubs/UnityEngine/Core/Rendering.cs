// Stand-in for the engine's rendering, audio and animation components (renderers, mesh filter,
// sprite renderer, text mesh, light, audio source, animator, particle system): they hold their
// values and do not draw, play or animate.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] m_SharedMaterials = new Material[0];
        private bool m_InstancedMaterials;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_SharedMaterials.Length > 0 ? m_SharedMaterials[0] : null; }
            set
            {
                if (m_SharedMaterials.Length == 0)
                    m_SharedMaterials = new Material[1];
                m_SharedMaterials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_SharedMaterials.Clone(); }
            set { m_SharedMaterials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        /// <summary>The first use makes the renderer's own copies of its materials, as the engine does.</summary>
        public Material material
        {
            get
            {
                InstanceMaterials();
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                m_InstancedMaterials = true;
            }
        }

        public Material[] materials
        {
            get
            {
                InstanceMaterials();
                return sharedMaterials;
            }
            set
            {
                sharedMaterials = value;
                m_InstancedMaterials = true;
            }
        }

        private void InstanceMaterials()
        {
            if (m_InstancedMaterials)
                return;
            m_InstancedMaterials = true;
            for (int i = 0; i < m_SharedMaterials.Length; i++)
                if (m_SharedMaterials[i] != null)
                    m_SharedMaterials[i] = new Material(m_SharedMaterials[i]) { name = m_SharedMaterials[i].name + " (Instance)" };
        }

        public Bounds bounds
        {
            get
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                // Without a mesh the local box is a unit cube, and a sprite renderer's sprite is
                // ignored here, whereas Unity sizes its bounds from the sprite.
                Bounds local = filter != null && filter.sharedMesh != null ? filter.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one);
                return Physics.WorldBounds(transform, local.center, local.size);
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;
    }

    public class MeshFilter : Component
    {
        private Mesh m_Mesh;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }

        public Mesh mesh
        {
            // Returns the shared mesh itself; Unity's mesh getter instead makes the filter its own
            // copy on first use.
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";

        public Color color { get; set; } = Color.white;

        public int fontSize { get; set; }
    }

    public enum LightType
    {
        Spot,
        Directional,
        Point,
        Area
    }

    public class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;

        public Color color { get; set; } = Color.white;

        public float range { get; set; } = 10f;
    }

    public class AudioListener : Behaviour
    {
    }

    /// <summary>No sound: a source plays for its clip's length (or until stopped when it loops).</summary>
    public class AudioSource : Behaviour
    {
        private bool m_Playing;
        private float m_StartedAt;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public float spatialBlend { get; set; }

        public float time
        {
            get { return m_Playing ? Time.time - m_StartedAt : 0f; }
            set { m_StartedAt = Time.time - value; }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing)
                    return false;
                float length = clip == null ? 0f : clip.length;
                if (!loop && Time.time - m_StartedAt >= length)
                    m_Playing = false;
                return m_Playing;
            }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartedAt = Time.time;
        }

        public void Stop()
        {
            m_Playing = false;
        }

        public void Pause()
        {
            // Pause works as Stop here, so time then reads 0; Unity keeps the playback position.
            m_Playing = false;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string m_Name;

        public float normalizedTime { get; internal set; }

        public int fullPathHash
        {
            get { return Animator.StringToHash(m_Name); }
        }

        public bool IsName(string name)
        {
            return m_Name == name;
        }
    }

    /// <summary>Holds its parameters; a trigger or Play names the current state.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        private string m_State = "";

        public float speed { get; set; } = 1f;

        public void SetTrigger(string name)
        {
            m_Parameters[name] = true;
            m_State = name;
        }

        public void ResetTrigger(string name)
        {
            m_Parameters.Remove(name);
        }

        public void SetBool(string name, bool value)
        {
            m_Parameters[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            m_Parameters[name] = value;
        }

        public void Play(string stateName)
        {
            m_State = stateName;
        }

        public void Play(string stateName, int layer)
        {
            m_State = stateName;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = stateName;
        }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            // Only hashes made earlier by StringToHash are known; others leave the state as it is,
            // whereas Unity accepts any state hash.
            if (s_Hashes.ContainsKey(stateNameHash))
                m_State = s_Hashes[stateNameHash];
        }

        private static readonly Dictionary<int, string> s_Hashes = new Dictionary<int, string>();

        public static int StringToHash(string name)
        {
            // A 31-multiplier string hash whose numbers differ from Unity's, so hashes saved from
            // the engine will not match.
            int hash = 0;
            foreach (char c in name ?? "")
                hash = unchecked(hash * 31 + c);
            s_Hashes[hash] = name ?? "";
            return hash;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // The layer is ignored and normalizedTime is fixed at 1, unlike Unity, which reports
            // the state's progress.
            return new AnimatorStateInfo { m_Name = m_State, normalizedTime = 1f };
        }
    }

    public class ParticleSystem : Component
    {
        private bool m_Playing;

        public Color startColor { get; set; } = Color.white;

        public bool isPlaying
        {
            get { return m_Playing; }
        }

        public void Play()
        {
            m_Playing = true;
        }

        public void Stop()
        {
            m_Playing = false;
        }

        public void Pause()
        {
            m_Playing = false;
        }
    }
}
