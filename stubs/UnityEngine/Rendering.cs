// Stand-in for Unity's rendering objects (no Unity here): Shader, Material, Texture, Texture2D,
// RenderTexture, ComputeShader/ComputeBuffer, Sprite, the Renderer family, Mesh/MeshFilter, Light,
// TextMesh, Font, Graphics.
// They keep only state; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        internal Shader(string name) { this.name = name; }
        /// <summary>Any name gives a shader of that name (the stand-in has every shader).</summary>
        public static Shader Find(string name) { return name == null ? null : new Shader(name); }
        public static int PropertyToID(string name)
        {
            lock (ids) { if (!ids.TryGetValue(name, out int id)) { id = ids.Count + 1; ids[name] = id; } return id; }
        }
        internal static string NameOf(int id) { lock (ids) { foreach (var kv in ids) if (kv.Value == id) return kv.Key; } return "#" + id; }
        public bool isSupported { get { return true; } }
        public int renderQueue { get; set; } = 2000;
        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalColor(string name, Color value) { }
        public static void SetGlobalVector(string name, Vector4 value) { }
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
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { Vector4 v = GetVector("_MainTex_ST"); return new Vector2(v.z, v.w); } set { Vector4 v = GetVector("_MainTex_ST"); SetVector("_MainTex_ST", new Vector4(v.x, v.y, value.x, value.y)); } }
        public Vector2 mainTextureScale { get { Vector4 v = props.ContainsKey("_MainTex_ST") ? GetVector("_MainTex_ST") : new Vector4(1, 1, 0, 0); return new Vector2(v.x, v.y); } set { Vector4 v = GetVector("_MainTex_ST"); SetVector("_MainTex_ST", new Vector4(value.x, value.y, v.z, v.w)); } }

        T Get<T>(string key, T fallback) { return props.TryGetValue(key, out object v) && v is T t ? t : fallback; }
        public bool HasProperty(string name) { return props.ContainsKey(name) || name == "_Color" || name == "_MainTex"; }
        public bool HasProperty(int id) { return HasProperty(Shader.NameOf(id)); }
        public void SetColor(string name, Color value) { props[name] = value; }
        public void SetColor(int id, Color value) { SetColor(Shader.NameOf(id), value); }
        public Color GetColor(string name) { return Get(name, name == "_Color" ? Color.white : new Color(0, 0, 0, 0)); }
        public Color GetColor(int id) { return GetColor(Shader.NameOf(id)); }
        public void SetFloat(string name, float value) { props[name] = value; }
        public void SetFloat(int id, float value) { SetFloat(Shader.NameOf(id), value); }
        public float GetFloat(string name) { return props.TryGetValue(name, out object v) ? (v is int i ? i : v is float f ? f : 0f) : 0f; }
        public float GetFloat(int id) { return GetFloat(Shader.NameOf(id)); }
        public void SetInt(string name, int value) { props[name] = (float)value; }
        public void SetInt(int id, int value) { SetInt(Shader.NameOf(id), value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void SetVector(string name, Vector4 value) { props[name] = value; }
        public void SetVector(int id, Vector4 value) { SetVector(Shader.NameOf(id), value); }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public Vector4 GetVector(int id) { return GetVector(Shader.NameOf(id)); }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        public void SetTexture(int id, Texture value) { SetTexture(Shader.NameOf(id), value); }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public Texture GetTexture(int id) { return GetTexture(Shader.NameOf(id)); }
        public void SetFloatArray(string name, float[] values) { props[name] = values; }
        public void SetVectorArray(string name, Vector4[] values) { props[name] = values; }
        public void EnableKeyword(string keyword) { if (!shaderKeywords.Contains(keyword)) shaderKeywords = shaderKeywords.Concat(new[] { keyword }).ToArray(); }
        public void DisableKeyword(string keyword) { shaderKeywords = shaderKeywords.Where(k => k != keyword).ToArray(); }
        public bool IsKeywordEnabled(string keyword) { return shaderKeywords.Contains(keyword); }
        public void CopyPropertiesFromMaterial(Material mat) { foreach (var kv in mat.props) props[kv.Key] = kv.Value; }
    }

    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, RGBAFloat = 20 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7, ARGBFloat = 11 }

    public partial class Texture : Object
    {
        protected int w, h;
        public virtual int width { get { return w; } set { w = value; } }
        public virtual int height { get { return h; } set { h = value; } }
        public TextureWrapMode wrapMode { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public int anisoLevel { get; set; } = 1;
        public Vector2 texelSize { get { return new Vector2(w > 0 ? 1f / w : 0f, h > 0 ? 1f / h : 0f); } }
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
            pixels = new Color[Math.Max(0, width) * Math.Max(0, height)];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color(1f, 1f, 1f, 1f);
        }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain) { }
        Texture2D() : this(2, 2) { }

        public static Texture2D whiteTexture { get { return new Texture2D(4, 4) { name = "UnityWhite" }; } }
        public static Texture2D blackTexture { get { var t = new Texture2D(4, 4) { name = "UnityBlack" }; t.SetPixels(Enumerable.Repeat(new Color(0, 0, 0, 0), 16).ToArray()); return t; } }

        int Index(int x, int y)
        {
            if (wrapMode == TextureWrapMode.Repeat) { x = ((x % w) + w) % w; y = ((y % h) + h) % h; }
            else { x = Mathf.Clamp(x, 0, w - 1); y = Mathf.Clamp(y, 0, h - 1); }
            return y * w + x;
        }
        public Color GetPixel(int x, int y) { return pixels.Length == 0 ? Color.clear : pixels[Index(x, y)]; }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)Math.Floor(u * w), (int)Math.Floor(v * h)); }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
            return r;
        }
        public Color32[] GetPixels32() { return pixels.Select(c => (Color32)c).ToArray(); }
        public void SetPixels(Color[] colors)
        {
            if (colors.Length < pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, pixels, pixels.Length);
        }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        public void SetPixels32(Color32[] colors) { SetPixels(colors.Select(c => (Color)c).ToArray()); }
        public void Apply() { applyCount++; }
        public void Apply(bool updateMipmaps) { Apply(); }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { Apply(); }
        public bool Resize(int width, int height) { w = width; h = height; pixels = new Color[width * height]; return true; }
        public byte[] EncodeToPNG() { return new byte[0]; }
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
    }

    public partial class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { w = width; h = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        RenderTexture() { }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public static RenderTexture active { get; set; }
        public bool Create() { return true; }
        public void Release() { }
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depth) { return new RenderTexture(width, height, depth); }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public static partial class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { lastBlit = (source, dest, mat); }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public enum ComputeBufferType { Default = 0, Raw = 1, Append = 2, Counter = 4, Structured = 16 }

    /// <summary>No GPU here: kernels are named, parameters kept, Dispatch only counts.</summary>
    public partial class ComputeShader : Object
    {
        readonly List<string> kernels = new List<string>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        ComputeShader() { }
        /// <summary>Stand-in only: a compute shader with these kernels.</summary>
        public ComputeShader(string name, params string[] kernelNames) { this.name = name; kernels.AddRange(kernelNames); }
        public int dispatchCount { get; private set; }
        public int FindKernel(string name) { int i = kernels.IndexOf(name); if (i < 0) { kernels.Add(name); i = kernels.Count - 1; } return i; }
        public bool HasKernel(string name) { return kernels.Contains(name); }
        public void GetKernelThreadGroupSizes(int kernelIndex, out uint x, out uint y, out uint z) { x = 64; y = 1; z = 1; }
        public void SetFloat(string name, float val) { values[name] = val; }
        public void SetFloat(int id, float val) { values[Shader.NameOf(id)] = val; }
        public void SetFloats(string name, params float[] vals) { values[name] = vals; }
        public void SetInt(string name, int val) { values[name] = val; }
        public void SetInt(int id, int val) { values[Shader.NameOf(id)] = val; }
        public void SetBool(string name, bool val) { values[name] = val; }
        public void SetVector(string name, Vector4 val) { values[name] = val; }
        public void SetVector(int id, Vector4 val) { values[Shader.NameOf(id)] = val; }
        public void SetMatrix(string name, Matrix4x4 val) { values[name] = val; }
        public void SetTexture(int kernelIndex, string name, Texture texture) { values[name] = texture; }
        public void SetBuffer(int kernelIndex, string name, ComputeBuffer buffer) { values[name] = buffer; }
        public void SetBuffer(int kernelIndex, int id, ComputeBuffer buffer) { values[Shader.NameOf(id)] = buffer; }
        /// <summary>Stand-in only: a value last set by name.</summary>
        public object GetValue(string name) { return values.TryGetValue(name, out object v) ? v : null; }
        public void Dispatch(int kernelIndex, int threadGroupsX, int threadGroupsY, int threadGroupsZ) { dispatchCount++; }
    }

    public partial class ComputeBuffer : IDisposable
    {
        Array data;
        public ComputeBuffer(int count, int stride) : this(count, stride, ComputeBufferType.Default) { }
        public ComputeBuffer(int count, int stride, ComputeBufferType type) { this.count = count; this.stride = stride; }
        public int count { get; private set; }
        public int stride { get; private set; }
        public bool IsValid() { return count > 0; }
        public void SetData(Array source) { data = (Array)source.Clone(); }
        public void GetData(Array destination) { if (data != null) Array.Copy(data, destination, Math.Min(data.Length, destination.Length)); }
        public void Release() { count = 0; data = null; }
        public void Dispose() { Release(); }
    }

    public enum SpriteMeshType { FullRect, Tight }

    public partial class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }
        Sprite() { }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "Sprite" };
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) { return Create(texture, rect, pivot, pixelsPerUnit); }
        /// <summary>Stand-in only: a named sprite without a texture.</summary>
        public static Sprite Create(string name) { return new Sprite { name = name, rect = new Rect(0, 0, 100, 100), pivot = new Vector2(50, 50) }; }
    }

    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }

    public partial class Renderer : Component
    {
        Material[] shared = new Material[0];
        [NonSerialized] Material owned;
        bool enabledFlag = true;
        public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
        public bool isVisible { get { return enabledFlag && go != null && go.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public bool receiveShadows { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = value != null ? (Material[])value.Clone() : new Material[0]; } }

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
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < shared.Length; i++)
                    if (shared[i] != null && !shared[i].name.EndsWith(" (Instance)")) shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
                if (shared.Length > 0) owned = shared[0];
                return (Material[])shared.Clone();
            }
            set { sharedMaterials = value; }
        }

        /// <summary>World bounds: a unit cube at the transform's position scaled by its lossyScale.</summary>
        public virtual Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }
    public partial class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public int positionCount { get { return points.Length; } set { Array.Resize(ref points, value); } }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
        public void SetPositions(Vector3[] positions) { points = (Vector3[])positions.Clone(); }
    }
    public partial class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public bool emitting { get; set; } = true;
        public bool autodestruct { get; set; }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public int positionCount { get { return 0; } }
        public void Clear() { }
    }

    public partial class Mesh : Object
    {
        public Mesh() { name = ""; }
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Color[] colors { get; set; } = new Color[0];
        public int vertexCount { get { return vertices.Length; } }
        public Bounds bounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; normals = new Vector3[0]; colors = new Color[0]; }
        public void RecalculateNormals() { }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
    }
    public partial class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; } set { sharedMesh = value; } }
    }

    public enum LightType { Spot, Directional, Point, Area }
    public enum LightShadows { None, Hard, Soft }
    public partial class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public Color color { get; set; } = Color.white;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public LightType type { get; set; } = LightType.Point;
        public LightShadows shadows { get; set; }
    }

    public enum TextAlignment { Left, Center, Right }
    public partial class Font : Object
    {
        public Font() { name = "Arial"; }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public int fontSize { get; set; } = 14;
    }
    public partial class TextMesh : Component
    {
        public string text { get; set; } = "Hello World";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
        public float characterSize { get; set; } = 1f;
        public float lineSpacing { get; set; } = 1f;
        public FontStyle fontStyle { get; set; }
        public TextAnchor anchor { get; set; }
        public TextAlignment alignment { get; set; }
        public Font font { get; set; }
        public bool richText { get; set; } = true;
    }
}
