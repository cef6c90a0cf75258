// Stand-in for UnityEngine.UI (no Unity here): Graphic, MaskableGraphic, Image, RawImage, Text,
// GraphicRaycaster. Nothing is drawn; the components keep their state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract partial class Graphic : UIBehaviour
    {
        [SerializeField] protected Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        /// <summary>
        /// Gives null here, while Unity's Graphic gives the white texture by default.
        /// </summary>
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

        /// <summary>Whether the point counts as a hit once it is inside the rect (Unity's Graphic.Raycast).</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return isActiveAndEnabled; }

        public virtual void SetNativeSize() { }
    }

    public abstract partial class MaskableGraphic : Graphic
    {
    }

    public partial class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [NonSerialized] Sprite m_OverrideSprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        public override Texture mainTexture { get { Sprite s = overrideSprite; return s != null ? s.texture : null; } }
        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            // Takes the sprite's pixel size as it is, while Unity divides it by the image's
            // pixelsPerUnit.
            if (s != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
        }
    }

    public partial class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
        public override Texture mainTexture { get { return m_Texture; } }
        public override void SetNativeSize() { if (m_Texture != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(m_Texture.width, m_Texture.height); }
    }

    public partial class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";
        public Text() { m_Color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f); }

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public override string ToString() { return m_Text; }
    }

    public partial class GraphicRaycaster : BaseRaycaster
    {
        public override Camera eventCamera
        {
            // A world-space canvas with no worldCamera gives null here, while Unity falls back to
            // Camera.main.
            get { Canvas c = GetComponent<Canvas>(); return c == null || c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera; }
        }
        public override int sortOrderPriority { get { Canvas c = GetComponent<Canvas>(); return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : base.sortOrderPriority; } }
        /// <summary>The UI hits of this raycaster's canvas, topmost first.</summary>
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var all = new List<RaycastResult>();
            UIRaycast.Raycast(eventData.position, all);
            Canvas mine = GetComponent<Canvas>();
            resultAppendList.AddRange(all.Where(r => r.gameObject != null && r.gameObject.GetComponentInParent<Canvas>()?.rootCanvas == mine));
        }
    }
}

