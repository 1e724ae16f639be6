// Stand-in for the Unity engine's built-in components and assets (physics, rendering, audio, textures):
// only the members the mod uses. Rigidbody forces change its velocity; nothing is drawn or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public float mass = 1f;

        public Vector3 position { get => transform.position; set => transform.position = value; }

        /// <summary>
        /// Here the position argument is ignored and the velocity changes at once. In Unity, a
        /// force off the centre of mass also spins the body, and forces take effect at the next
        /// physics step.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.VelocityChange: velocity += force; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
                default: velocity += force * (Time.deltaTime / mass); break;
            }
        }
    }

    public class Joint : Component { }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, unlike Unity, which returns null when no shader of
        /// that name exists.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly HashSet<string> keywords = new HashSet<string>();

        public Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader) => this.shader = shader;

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            keywords = new HashSet<string>(source.keywords);
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public Color GetColor(string name) => colors.TryGetValue(name, out var value) ? value : Color.white;

        public void SetColor(string name, Color value) => colors[name] = value;

        public void SetFloat(string name, float value) => floats[name] = value;

        public void SetInt(string name, int value) => floats[name] = value;

        public void EnableKeyword(string keyword) => keywords.Add(keyword);
    }

    public enum MotionVectorGenerationMode { Camera, Object, ForceNoMotion }

    public enum LineAlignment { View, TransformZ }

    public class Renderer : Component
    {
        [SerializeField] private Material m_Material;
        [NonSerialized] private bool ownMaterial;

        public bool enabled = true;
        public bool receiveShadows = true;
        public bool allowOcclusionWhenDynamic = true;
        public MotionVectorGenerationMode motionVectorGenerationMode;
        public int rendererPriority;

        // A renderer's own: a copied renderer reads a copy of the material it shares; none if it has none.
        public Material material
        {
            get
            {
                if (!ownMaterial && m_Material) m_Material = new Material(m_Material);
                ownMaterial = m_Material;
                return m_Material;
            }
            set
            {
                m_Material = value;
                ownMaterial = true;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        public float startWidth = 1f, endWidth = 1f;
    }

    public class TrailRenderer : Renderer
    {
        public bool autodestruct, emitting = true;
        public float time = 5f, startWidth = 1f, endWidth = 1f, minVertexDistance = 0.1f, shadowBias;
        public Color startColor = Color.white, endColor = Color.white;
        public LineAlignment alignment;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Does nothing here, unlike Unity, which starts the system emitting.
        /// </summary>
        public void Play() { }
    }

    public class AudioSource : Behaviour { }

    public class AudioLowPassFilter : Behaviour { }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }

        // Reads the image's size from a PNG's header; the pixels are not decoded.
        public bool LoadImage(byte[] data)
        {
            // Only PNG data passes this check, unlike Unity, whose LoadImage also accepts JPG
            // data.
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }
}

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent { }
}
