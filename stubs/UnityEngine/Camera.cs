// Stand-in for Unity's Camera (no Unity here): keeps its settings and projects points with its
// field of view (or orthographic size) and the Screen size, as Unity does. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public partial class Camera : Behaviour
    {
        public enum MonoOrStereoscopicEye { Left, Right, Mono }

        static readonly List<Camera> enabledCameras = new List<Camera>();
        static Camera()
        {
            Host.ResetHooks += () => { enabledCameras.Clear(); current = null; };
        }

        internal override void OnEnableInternal() { if (!enabledCameras.Contains(this)) enabledCameras.Add(this); }
        internal override void OnDisableInternal() { enabledCameras.Remove(this); }

        static IEnumerable<Camera> Live()
        {
            enabledCameras.RemoveAll(c => c.destroyed);
            return enabledCameras.Where(c => c.isActiveAndEnabled).ToArray();
        }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main { get { return Live().FirstOrDefault(c => c.CompareTag("MainCamera")); } }
        public static Camera current { get; internal set; }
        public static Camera[] allCameras { get { return Live().OrderBy(c => c.depth).ToArray(); } }
        public static int allCamerasCount { get { return Live().Count(); } }
        public static int GetAllCameras(Camera[] cameras)
        {
            Camera[] all = allCameras;
            int n = Math.Min(all.Length, cameras.Length);
            Array.Copy(all, cameras, n);
            return n;
        }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public bool allowHDR { get; set; }
        public bool allowMSAA { get; set; } = true;
        public bool useOcclusionCulling { get; set; } = true;
        /// <summary>Normalized viewport rectangle on the screen (0,0,1,1 by default).</summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        float targetW { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        float targetH { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * targetW, r.y * targetH, r.width * targetW, r.height * targetH); }
            set { rect = new Rect(value.x / targetW, value.y / targetH, value.width / targetW, value.height / targetH); }
        }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        public int scaledPixelWidth { get { return pixelWidth; } }
        public int scaledPixelHeight { get { return pixelHeight; } }

        float? aspectOverride;
        public float aspect
        {
            get { if (aspectOverride.HasValue) return aspectOverride.Value; Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
            set { aspectOverride = value; }
        }
        public void ResetAspect() { aspectOverride = null; }

        public Matrix4x4 worldToCameraMatrix { get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; } }
        public Matrix4x4 cameraToWorldMatrix { get { return worldToCameraMatrix.inverse; } }
        public Matrix4x4 projectionMatrix
        {
            get
            {
                return orthographic
                    ? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane)
                    : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
            set { }
        }

        // ---- projection (camera space here: +z forward, as the transform sees it) ----
        float HalfH(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

        Vector3 ViewportToLocal(Vector3 v)
        {
            float hh = HalfH(v.z), hw = hh * aspect;
            return new Vector3((v.x * 2f - 1f) * hw, (v.y * 2f - 1f) * hh, v.z);
        }
        Vector3 ToWorld(Vector3 local) { return transform.position + transform.rotation * local; }
        Vector3 ToLocal(Vector3 world) { return Quaternion.Inverse(transform.rotation) * (world - transform.position); }

        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            Rect r = pixelRect;
            return new Vector3(r.width != 0f ? (p.x - r.x) / r.width : 0f, r.height != 0f ? (p.y - r.y) / r.height : 0f, p.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 v)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
        }
        /// <summary>z is the distance in front of the camera, in world units.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 v) { return ToWorld(ViewportToLocal(v)); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = ToLocal(p);
            float hh = HalfH(l.z), hw = hh * aspect;
            if (Math.Abs(hh) < 1e-12f) return new Vector3(0.5f, 0.5f, l.z);
            return new Vector3(l.x / hw * 0.5f + 0.5f, l.y / hh * 0.5f + 0.5f, l.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
        public Vector3 WorldToViewportPoint(Vector3 p, MonoOrStereoscopicEye eye) { return WorldToViewportPoint(p); }
        public Vector3 WorldToScreenPoint(Vector3 p, MonoOrStereoscopicEye eye) { return WorldToScreenPoint(p); }

        /// <summary>As Unity: the ray starts on the near plane and goes through the point.</summary>
        public Ray ViewportPointToRay(Vector3 v)
        {
            if (orthographic)
            {
                Vector3 o = ToWorld(ViewportToLocal(new Vector3(v.x, v.y, nearClipPlane)));
                return new Ray(o, transform.rotation * Vector3.forward);
            }
            Vector3 near = ToWorld(ViewportToLocal(new Vector3(v.x, v.y, nearClipPlane)));
            return new Ray(near, near - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
        public Ray ScreenPointToRay(Vector3 p, MonoOrStereoscopicEye eye) { return ScreenPointToRay(p); }

        public void Render() { }
        public void ResetProjectionMatrix() { }
        public void ResetWorldToCameraMatrix() { }
    }
}
