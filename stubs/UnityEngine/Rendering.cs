// Stand-in for Unity's rendering objects (no Unity here): Shader, Material, Texture, Texture2D,
// RenderTexture, ComputeShader, ComputeBuffer, Sprite, the Renderer family, Mesh, Light,
// TextMesh, Font, Graphics.
// They keep only state; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Shader : Object
    {
        internal Shader(string name) { this.name = name; }
        /// <summary>Any name gives a shader of that name (the stand-in has every shader).</summary>
        public static Shader Find(string name) { return name == null ? null : new Shader(name); }
    }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public string[] shaderKeywords { get; set; } = new string[0];

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            foreach (var kv in source.props) props[kv.Key] = kv.Value;
            shaderKeywords = (string[])source.shaderKeywords.Clone();
        }
        /// <summary>Stand-in only: a named material (Unity makes them as assets).</summary>
        public Material(string name) { this.name = name; shader = Shader.Find("Standard"); }
        Material() { }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        T Get<T>(string key, T fallback) { return props.TryGetValue(key, out object v) && v is T t ? t : fallback; }
        public void SetColor(string name, Color value) { props[name] = value; }
        public Color GetColor(string name) { return Get(name, name == "_Color" ? Color.white : new Color(0, 0, 0, 0)); }
        public void SetFloat(string name, float value) { props[name] = value; }
    }

    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, RGBAFloat = 20 }

    public partial class Texture : Object
    {
        protected int w, h;
        public virtual int width { get { return w; } set { w = value; } }
        public virtual int height { get { return h; } set { h = value; } }
        public TextureWrapMode wrapMode { get; set; }
    }

    public partial class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public int applyCount { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            w = width; h = height; format = textureFormat;
            // The mipChain argument is ignored here and only one level of pixels is kept, whereas
            // Unity allocates mip levels when it is true.
            pixels = new Color[Math.Max(0, width) * Math.Max(0, height)];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color(1f, 1f, 1f, 1f);
        }
        Texture2D() : this(2, 2) { }

        int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Repeat) { x = ((x % w) + w) % w; y = ((y % h) + h) % h; }
            else { x = Mathf.Clamp(x, 0, w - 1); y = Mathf.Clamp(y, 0, h - 1); }
            return y * w + x;
        }
        public Color GetPixel(int x, int y) { return pixels.Length == 0 ? Color.clear : pixels[Index(x, y)]; }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
        /// <summary>
        /// Only counts calls in this stub; Unity uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { applyCount++; }
    }

    public partial class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { w = width; h = height; this.depth = depth; }
        RenderTexture() { }
        public int depth { get; set; }
    }

    public static partial class Graphics
    {
        /// <summary>
        /// Only records the three arguments in this stub; Unity draws source into dest through the
        /// material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { lastBlit = (source, dest, mat); }
    }

    /// <summary>No GPU here: kernels are named, parameters kept, Dispatch only counts.</summary>
    public partial class ComputeShader : Object
    {
        readonly List<string> kernels = new List<string>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<(int, string), ComputeBuffer> buffers = new Dictionary<(int, string), ComputeBuffer>();
        int dispatchedKernel = -1;
        ComputeShader() { }
        /// <summary>Stand-in only: a compute shader with these kernels.</summary>
        public ComputeShader(string name, params string[] kernelNames) { this.name = name; kernels.AddRange(kernelNames); }
        public int dispatchCount { get; private set; }
        /// <summary>
        /// An unknown name is added as a new kernel and its index returned, whereas Unity throws an
        /// ArgumentException for a kernel the shader does not have.
        /// </summary>
        public int FindKernel(string name) { int i = kernels.IndexOf(name); if (i < 0) { kernels.Add(name); i = kernels.Count - 1; } return i; }
        public void SetFloat(string name, float val) { values[name] = val; }
        public void SetInt(string name, int val) { values[name] = val; }
        public void SetVector(string name, Vector4 val) { values[name] = val; }
        /// <summary>Stand-in only: a value last set by name.</summary>
        public object GetValue(string name) { return values.TryGetValue(name, out object v) ? v : null; }
        public void SetBuffer(int kernelIndex, string name, ComputeBuffer buffer) { buffers[(kernelIndex, name)] = buffer; }
        /// <summary>Stand-in only: the buffer bound under this name to the kernel dispatched last.</summary>
        public ComputeBuffer GetBuffer(string name) { return buffers.TryGetValue((dispatchedKernel, name), out ComputeBuffer b) ? b : null; }
        /// <summary>No kernel runs (that is the GPU's part): the bound buffers keep what was set on them.</summary>
        public void Dispatch(int kernelIndex, int threadGroupsX, int threadGroupsY, int threadGroupsZ) { dispatchCount++; dispatchedKernel = kernelIndex; }
    }

    public partial class ComputeBuffer
    {
        /// <summary>
        /// The stride is ignored here and no memory is sized from it; Unity allocates count times
        /// stride bytes for the buffer.
        /// </summary>
        public ComputeBuffer(int count, int stride) { this.count = count; }
        public int count { get; private set; }
        /// <summary>Stand-in only: a copy of what SetData put in; null once released.</summary>
        public Array data { get; private set; }
        public void SetData(Array data) { this.data = (Array)data.Clone(); }
        public void GetData(Array data) { if (this.data != null) Array.Copy(this.data, data, Math.Min(this.data.Length, data.Length)); }
        public void Release() { data = null; }
    }

    public partial class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        Sprite() { }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "Sprite" };
        }
    }

    public partial class Renderer : Component
    {
        Material[] shared = new Material[0];
        [NonSerialized] Material owned;
        bool enabledFlag = true;
        public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; }
        }

        /// <summary>As in Unity: the first read makes this renderer's own copy "&lt;name&gt; (Instance)".</summary>
        public Material material
        {
            get
            {
                Material m = sharedMaterial;
                if (m != null && ReferenceEquals(m, owned)) return m;
                if (m == null) m = new Material(Shader.Find("Standard")) { name = "Default-Material" };
                owned = new Material(m) { name = m.name + " (Instance)" };
                sharedMaterial = owned;
                return owned;
            }
            set { sharedMaterial = value; }
        }
    }

    public partial class MeshRenderer : Renderer { }
    public partial class SpriteRenderer : Renderer
    {
    }
    public partial class TrailRenderer : Renderer
    {
        public bool autodestruct { get; set; }
    }

    public partial class Mesh : Object
    {
        public Mesh() { name = ""; }
        public Bounds bounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);
    }

    public partial class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public partial class TextMesh : Component
    {
        public string text { get; set; } = "Hello World";
    }
}
