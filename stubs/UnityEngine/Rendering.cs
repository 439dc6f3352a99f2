// Part of the stand-in for the Unity engine: Camera (screen/world mapping over Screen 1136x640), renderers, materials, textures, sprites, fonts, TextMesh and Animator, as plain data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds camera, renderer, material, texture, text and animator settings as plain fields, and
    /// draws nothing. Camera maps between screen pixels and world points from the Screen size, its
    /// orthographic size or field of view, and its transform. Renderer swaps a shared material for
    /// its own copy the first time material or materials is read, and remembers which slots are
    /// copies. Animator only stores parameters and the last state played on each layer.
    /// </summary>
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        static readonly List<Camera> all = new List<Camera>();
        [SerializeField] bool m_Orthographic;
        [SerializeField] float m_OrthographicSize = 5f;
        [SerializeField] float m_FieldOfView = 60f;
        [SerializeField] float m_NearClipPlane = 0.3f;
        [SerializeField] float m_Depth;
        [SerializeField] int m_CullingMask = -1;
        [SerializeField] CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;

        public Camera() { lock (all) all.Add(this); }

        static IEnumerable<Camera> Live()
        {
            lock (all)
            {
                all.RemoveAll(c => c.destroyed);
                return all.Where(c => c.gameObject != null && !c.gameObject.isAsset && c.isActiveAndEnabled).ToArray();
            }
        }
        /// The first active and enabled camera tagged "MainCamera".
        public static Camera main { get { return Live().FirstOrDefault(c => c.gameObject.CompareTag("MainCamera")); } }

        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public float depth { get { return m_Depth; } set { m_Depth = value; } }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// Half the view's height at a distance along the camera's forward axis.
        float HalfHeight(float distance) { return m_Orthographic ? m_OrthographicSize : distance * (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad); }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            var local = new Vector3((position.x / Screen.width * 2f - 1f) * h * aspect, (position.y / Screen.height * 2f - 1f) * h, position.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            if (h == 0f) h = float.Epsilon;
            return new Vector3((local.x / (h * aspect) + 1f) * 0.5f * Screen.width, (local.y / h + 1f) * 0.5f * Screen.height, local.z);
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
            if (m_Orthographic) return new Ray(near, transform.forward);
            return new Ray(near, near - transform.position);
        }
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material[] m_Materials = new Material[0];
        [SerializeField] string m_SortingLayerName = "Default";
        [SerializeField] int m_SortingOrder;
        [NonSerialized] bool[] _instanced = new bool[0];

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value ?? "Default"; } }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; Instanced(0, false); }
        }
        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])(value ?? new Material[0]).Clone(); _instanced = new bool[m_Materials.Length]; } }
        /// The renderer's own copy of its first material, made on first use (as the engine does).
        public Material material
        {
            get { return m_Materials.Length > 0 ? Instance(0) : null; }
            set { sharedMaterial = value; Instanced(0, true); }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < m_Materials.Length; i++) Instance(i); return (Material[])m_Materials.Clone(); }
            set { sharedMaterials = value; for (int i = 0; i < m_Materials.Length; i++) Instanced(i, true); }
        }
        Material Instance(int i)
        {
            if (m_Materials[i] != null && !(i < _instanced.Length && _instanced[i]))
            {
                m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
                Instanced(i, true);
            }
            return m_Materials[i];
        }
        void Instanced(int i, bool value)
        {
            if (_instanced.Length < m_Materials.Length) Array.Resize(ref _instanced, m_Materials.Length);
            _instanced[i] = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        Shader() { }
        /// No shader files here: any name gives a shader of that name.
        public static Shader Find(string name)
        {
            // Unlike Unity, whose Shader.Find gives null for a name it cannot find, this never
            // fails, and it gives the same shader for a name on every call.
            lock (found)
            {
                if (!found.TryGetValue(name, out Shader s) || s == null) found[name] = s = new Shader { name = name };
                return s;
            }
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> _properties = new Dictionary<string, object>();
        Material() { shader = Shader.Find("Standard"); }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            foreach (var p in source._properties) _properties[p.Key] = p.Value;
        }

        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return _properties.TryGetValue("_MainTex", out object v) ? v as Texture : null; } set { _properties["_MainTex"] = value; } }

        public void SetColor(string name, Color value) { _properties[name] = value; }
        public Color GetColor(string name) { return _properties.TryGetValue(name, out object v) && v is Color c ? c : Color.white; }
        public void SetFloat(string name, float value) { _properties[name] = value; }
        public float GetFloat(string name) { return _properties.TryGetValue(name, out object v) && v is float f ? f : 0f; }
    }


    public class Texture : Object
    {
        protected int m_Width, m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    /// Pixels kept in memory (rows bottom to top, as in the engine); no GPU upload.
    public sealed class Texture2D : Texture
    {
        Color32[] _pixels;
        Texture2D() : this(0, 0) { }
        public Texture2D(int width, int height)
        {
            m_Width = width; m_Height = height;
            _pixels = new Color32[width * height];
        }
        public override int width { get { return m_Width; } set { throw new NotSupportedException("Texture2D.width can't be set"); } }
        public override int height { get { return m_Height; } set { throw new NotSupportedException("Texture2D.height can't be set"); } }

        public Color32[] GetPixels32() { return (Color32[])_pixels.Clone(); }
        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length != _pixels.Length) throw new ArgumentException("Texture2D.SetPixels32: array size " + colors?.Length + " does not match " + m_Width + "x" + m_Height);
            Array.Copy(colors, _pixels, colors.Length);
        }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public byte[] EncodeToJPG() { return EncodeToJPG(75); }
        public byte[] EncodeToJPG(int quality) { return ImageFiles.Jpeg(_pixels, m_Width, m_Height, quality); }
    }

    public sealed class Sprite : Object
    {
        Sprite() { }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
    }

    /// A 3D text: the text and how it is laid out (nothing is drawn).
    public sealed class TextMesh : Component
    {
        [SerializeField] string m_Text = "";
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize;
        [SerializeField] TextAnchor m_Anchor;
        [SerializeField] Color m_Color = Color.white;
        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public Font font { get { return m_Font; } set { m_Font = value; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public TextAnchor anchor { get { return m_Anchor; } set { m_Anchor = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public bool IsName(string name) { return this.name == name || (this.name != null && this.name.EndsWith("." + name)); }
        /// <summary>
        /// Always 0 here, where in Unity it tells how far the state has played.
        /// </summary>
        public float normalizedTime { get { return 0f; } }
    }

    /// Keeps what it is told (parameters, the state last played, speed); there are no clips or transitions.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        readonly Dictionary<int, string> _states = new Dictionary<int, string>();
        [SerializeField] float m_Speed = 1f;
        public float speed { get { return m_Speed; } set { m_Speed = value; } }

        public void SetBool(string name, bool value) { _parameters[name] = value; }
        public bool GetBool(string name) { return _parameters.TryGetValue(name, out object v) && v is bool b && b; }
        /// <summary>
        /// The trigger stays true until ResetTrigger is called, since no transition consumes it
        /// here; in Unity a transition that fires on it resets it.
        /// </summary>
        public void SetTrigger(string name) { _parameters[name] = true; }
        public void ResetTrigger(string name) { _parameters[name] = false; }
        public void SetInteger(string name, int value) { _parameters[name] = value; }
        public int GetInteger(string name) { return _parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { _parameters[name] = value; }
        public float GetFloat(string name) { return _parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void Play(string stateName) { Play(stateName, -1); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { _states[Math.Max(layer, 0)] = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { name = _states.TryGetValue(layerIndex, out string s) ? s : null };
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Does nothing here, where Unity wakes a sleeping body.
        /// </summary>
        public void WakeUp() { }
    }
}
