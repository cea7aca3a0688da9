using UnityEngine;

/// <summary>
/// Sets a RectTransform's anchors, pivot and offsets. The presets work like the anchor presets of
/// the editor with pivot and position set too: the element sits at the anchor point, and a stretched
/// axis fills the parent.
/// </summary>
public class RectTransformer {

	protected RectTransform rt;

	public RectTransformer(RectTransform rt) {
		this.rt = rt;
	}

	public void SetAnchoredPosition(Vector2 v) { rt.anchoredPosition = v; }
	public void SetAnchorMin(Vector2 v) { rt.anchorMin = v; }
	public void SetAnchorMax(Vector2 v) { rt.anchorMax = v; }
	public void SetOffsetMin(Vector2 v) { rt.offsetMin = v; }
	public void SetOffsetMax(Vector2 v) { rt.offsetMax = v; }
	public void SetPivot(Vector2 v) { rt.pivot = v; }

	public void TopLeft() { Preset(0f, 0f, 1f, 1f); }
	public void TopCenter() { Preset(0.5f, 0.5f, 1f, 1f); }
	public void TopRight() { Preset(1f, 1f, 1f, 1f); }
	public void TopStretch() { Preset(0f, 1f, 1f, 1f); }
	public void MiddleLeft() { Preset(0f, 0f, 0.5f, 0.5f); }
	public void MiddleCenter() { Preset(0.5f, 0.5f, 0.5f, 0.5f); }
	public void MiddleRight() { Preset(1f, 1f, 0.5f, 0.5f); }
	public void MiddleStretch() { Preset(0f, 1f, 0.5f, 0.5f); }
	public void BottomLeft() { Preset(0f, 0f, 0f, 0f); }
	public void BottomCenter() { Preset(0.5f, 0.5f, 0f, 0f); }
	public void BottomRight() { Preset(1f, 1f, 0f, 0f); }
	public void BottomStretch() { Preset(0f, 1f, 0f, 0f); }
	public void StretchLeft() { Preset(0f, 0f, 0f, 1f); }
	public void StretchCenter() { Preset(0.5f, 0.5f, 0f, 1f); }
	public void StretchRight() { Preset(1f, 1f, 0f, 1f); }
	public void StretchStretch() { Preset(0f, 1f, 0f, 1f); }

	/// <summary>
	/// x runs left to right and y bottom to top. On a stretched axis the pivot is centred and the
	/// size matches the parent's; on a pinned axis the pivot is the anchor.
	/// </summary>
	protected void Preset(float minX, float maxX, float minY, float maxY) {
		Vector2 size = rt.sizeDelta;
		rt.anchorMin = new Vector2(minX, minY);
		rt.anchorMax = new Vector2(maxX, maxY);
		rt.pivot = new Vector2(minX == maxX ? minX : 0.5f, minY == maxY ? minY : 0.5f);
		rt.sizeDelta = new Vector2(minX == maxX ? size.x : 0f, minY == maxY ? size.y : 0f);
		rt.anchoredPosition = Vector2.zero;
	}
}
