/*
 * Shows or hides the area's Image according to `show`, applying it once in `Awake`, and can move
 * the area into one quarter of its parent. `ApplyVisibility` and `RefreshVisibility` do the same
 * thing. `PlaceAtCorner` sets the size to half the parent's width and height, anchors it to the
 * chosen corner, and then shifts it inward by half its own size. It needs an `Image` on the same
 * GameObject and a `RectTransform` on the parent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public partial class ETCArea : MonoBehaviour
{
	/// <summary>
	/// If true, the area image is visible.
	/// </summary>
	public bool show = true;

    public void Awake()
    {
		ApplyVisibility();
    }

    /// <summary>
    /// Shows or hides the area.
    /// </summary>
    public void ApplyVisibility()
	{
		// Needs an `Image` component on this GameObject.
		gameObject.GetComponent<Image>().enabled = show;
	}

    public void PlaceAtCorner(AreaCorner corner)
    {
		// The parent must carry a `RectTransform`, because each case reads its rect width and
		// height.
		RectTransform parentRect = transform.parent.GetComponent<RectTransform>();
		switch(corner)
        {
			case ETCArea.AreaCorner.TopRight:
				RectExtensions.GetRectTransform(this).anchoredPosition = new Vector2(parentRect.rect.width / 4, parentRect.rect.height / 4);
				// The size is half the parent on each axis. For example, an 800x600 parent gives a
				// 400x300 area.
				RectExtensions.GetRectTransform(this).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parentRect.rect.width / 2);
				RectExtensions.GetRectTransform(this).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, parentRect.rect.height / 2);
				// Min and max anchors are the same point, so the area is pinned to that corner
				// rather than stretched.
				RectExtensions.GetRectTransform(this).anchorMin = new Vector2(1, 1);
				RectExtensions.GetRectTransform(this).anchorMax = new Vector2(1, 1);
				// Offsets the area from the corner by half of `sizeDelta`, pointing inward. With a
				// centered pivot and a 400x300 area this gives (-200,-150), which sits the area
				// flush in the top-right corner.
				RectExtensions.GetRectTransform(this).anchoredPosition = new Vector2(-RectExtensions.GetRectTransform(this).sizeDelta.x / 2, -RectExtensions.GetRectTransform(this).sizeDelta.y / 2);
				break;
			case ETCArea.AreaCorner.TopLeft:
				RectExtensions.GetRectTransform(this).anchoredPosition = new Vector2(-parentRect.rect.width / 4, parentRect.rect.height / 4);
				RectExtensions.GetRectTransform(this).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parentRect.rect.width / 2);
				RectExtensions.GetRectTransform(this).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, parentRect.rect.height / 2);
				RectExtensions.GetRectTransform(this).anchorMin = new Vector2(0, 1);
				RectExtensions.GetRectTransform(this).anchorMax = new Vector2(0, 1);
				// Mirrors the top-right case on X: a positive X offset moves the area right, away
				// from the left edge.
				RectExtensions.GetRectTransform(this).anchoredPosition = new Vector2(RectExtensions.GetRectTransform(this).sizeDelta.x / 2, -RectExtensions.GetRectTransform(this).sizeDelta.y / 2);
				break;

			case ETCArea.AreaCorner.BottomRight:
				RectExtensions.GetRectTransform(this).anchoredPosition = new Vector2(parentRect.rect.width / 4, -parentRect.rect.height / 4);
				RectExtensions.GetRectTransform(this).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parentRect.rect.width / 2);
				RectExtensions.GetRectTransform(this).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, parentRect.rect.height / 2);
				RectExtensions.GetRectTransform(this).anchorMin = new Vector2(1, 0);
				RectExtensions.GetRectTransform(this).anchorMax = new Vector2(1, 0);
				// A positive Y offset lifts the area up from the bottom edge.
				RectExtensions.GetRectTransform(this).anchoredPosition = new Vector2(-RectExtensions.GetRectTransform(this).sizeDelta.x / 2, RectExtensions.GetRectTransform(this).sizeDelta.y / 2);
				break;

			case ETCArea.AreaCorner.BottomLeft:
				RectExtensions.GetRectTransform(this).anchoredPosition = new Vector2(-parentRect.rect.width / 4, -parentRect.rect.height / 4);
				RectExtensions.GetRectTransform(this).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, parentRect.rect.width / 2);
				RectExtensions.GetRectTransform(this).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, parentRect.rect.height / 2);
				RectExtensions.GetRectTransform(this).anchorMin = new Vector2(0, 0);
				RectExtensions.GetRectTransform(this).anchorMax = new Vector2(0, 0);
				// Both offsets are positive, moving the area inward from the bottom-left corner.
				RectExtensions.GetRectTransform(this).anchoredPosition = new Vector2(RectExtensions.GetRectTransform(this).sizeDelta.x / 2, RectExtensions.GetRectTransform(this).sizeDelta.y / 2);
				break;
		}
    }
    /// <summary>
    /// Does the same as `ApplyVisibility`. Call either one after changing `show`, because the field
    /// alone does not update the Image.
    /// </summary>
    public void RefreshVisibility()
    {
        gameObject.GetComponent<Image>().enabled = show;
    }
}
