using UnityEngine;
using TMPro;

/// <summary>
/// A text style in one value: DataBinder.TMProDescriptor copies every field onto a TextMeshPro text.
/// </summary>
[System.Serializable]
public class FontDescriptor {
	public TMP_FontAsset font;
	public float fontSize = 36.0f;
	public Color color = Color.white;
	// Left null to keep the text's current material.
	public Material fontSharedMaterial;
	public TextAlignmentOptions alignment = TextAlignmentOptions.Left;
	public float lineSpacing;
	public TextOverflowModes overflowMode = TextOverflowModes.Overflow;
	public bool enableAutoSizing;
	public bool enableWordWrapping = true;
}
