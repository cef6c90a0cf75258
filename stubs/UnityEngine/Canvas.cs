// Stand-in for Unity's canvas types in UnityEngine (no Unity here): Canvas, CanvasGroup,
// CanvasRenderer, RenderMode and RectTransformUtility. Nothing is drawn. The UI canvas is screen
// space: a RectTransform's world position is in screen pixels, and its world rectangle is its
// position plus its `rect` scaled by lossyScale (rotation ignored).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public partial class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public bool isRootCanvas { get { Transform p = transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent) { Canvas c = t.GetComponent<Canvas>(); if (c != null) root = c; }
                return root;
            }
        }
        /// <summary>A root screen-space canvas covers the screen: its rect is the screen, in pixels.</summary>
        internal override void OnAddedInternal()
        {
            RectTransform rt = gameObject.AddComponent<RectTransform>();
            if (!isRootCanvas || renderMode == RenderMode.WorldSpace) return;
            rt.sizeDelta = new Vector2(Screen.width, Screen.height);
            rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        }
    }

    public partial class CanvasGroup : Behaviour
    {
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }

        /// <summary>Walks up from a transform through the enabled CanvasGroups (until one ignores its parents).</summary>
        internal static bool AllowAll(Transform t, Func<CanvasGroup, bool> test)
        {
            for (; t != null; t = t.parent)
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!test(g)) return false;
                    if (g.ignoreParentGroups) return true;
                }
            return true;
        }
    }

    public partial class CanvasRenderer : Component
    {
        float alphaValue = 1f;
        public void SetAlpha(float alpha) { alphaValue = alpha; }
    }

    public static partial class RectTransformUtility
    {
        /// <summary>The world rectangle of a RectTransform: position + rect scaled by lossyScale (no rotation).</summary>
        internal static Rect WorldRect(RectTransform rt)
        {
            Rect r = rt.rect;
            Vector3 p = rt.position, s = rt.lossyScale;
            float x0 = p.x + r.xMin * s.x, x1 = p.x + r.xMax * s.x, y0 = p.y + r.yMin * s.y, y1 = p.y + r.yMax * s.y;
            return Rect.MinMaxRect(Math.Min(x0, x1), Math.Min(y0, y1), Math.Max(x0, x1), Math.Max(y0, y1));
        }

        /// <summary>True when the screen point must go through the camera: a camera is given and the
        /// rect is not on a screen-space-overlay canvas.</summary>
        static bool ThroughCamera(RectTransform rt, Camera cam)
        {
            if (cam == null) return false;
            Canvas c = rt.GetComponentInParent<Canvas>();
            return c == null || c.rootCanvas.renderMode != RenderMode.ScreenSpaceOverlay;
        }

        static bool PlanePoint(RectTransform rt, Vector2 screenPoint, Camera cam, out Vector3 world)
        {
            Ray ray = cam.ScreenPointToRay(screenPoint);
            var plane = new Plane(rt.rotation * Vector3.back, rt.position);
            if (plane.Raycast(ray, out float enter)) { world = ray.GetPoint(enter); return true; }
            world = Vector3.zero;
            return false;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (rect == null) return false;
            if (!ThroughCamera(rect, cam)) return WorldRect(rect).Contains(screenPoint);
            if (!PlanePoint(rect, screenPoint, cam, out Vector3 w)) return false;
            return rect.rect.Contains((Vector2)rect.InverseTransformPoint(w));
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            if (!ThroughCamera(rect, cam)) { worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z); return true; }
            return PlanePoint(rect, screenPoint, cam, out worldPoint);
        }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            if (ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 w)) { localPoint = rect.InverseTransformPoint(w); return true; }
            localPoint = Vector2.zero;
            return false;
        }
    }
}
