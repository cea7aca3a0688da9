// Stand-in for TextMesh Pro's TMPro.TMP_Text and TextMeshProUGUI (old TMP API: OverflowMode) (TextMesh Pro not available here).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] string m_text = "";
        /// <summary>
        /// Setting text here only stores it; TextMesh Pro also marks the text so its mesh is
        /// rebuilt, and no mesh is ever built here.
        /// </summary>
        public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
        public TMP_FontAsset font;
        public Material fontSharedMaterial;
        public Material fontMaterial;
        public float fontSize = 36f, fontSizeMin = 18f, fontSizeMax = 72f, fontScale = 1f;
        public FontStyles fontStyle;
        public TextAlignmentOptions alignment = TextAlignmentOptions.TopLeft;
        public bool enableAutoSizing, enableKerning, enableVertexGradient, extraPadding, overrideColorTags, anchorDampening;
        public bool enableWordWrapping = true, richText = true;
        public VertexGradient colorGradient;
        public Color faceColor = new Color(1f, 1f, 1f, 1f), outlineColor = new Color(0f, 0f, 0f, 1f);
        public float outlineWidth, lineSpacing, paragraphSpacing;
        public Vector4 margin, maskOffset;
        public int maxVisibleCharacters = 99999, maxVisibleLines = 99999;
        public TextOverflowModes OverflowMode;
        public TextRenderFlags renderMode = TextRenderFlags.Render;
        public TextureMappingOptions horizontalMapping, verticalMapping;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_FontAsset : Object { }

    public class TMP_SpriteAsset : Object { }

    // Draws a text's inline sprites through a child object named "Inline Graphic", made when it wakes.
    public class InlineGraphicManager : MonoBehaviour
    {
        public TMP_SpriteAsset spriteAsset;
        void Awake()
        {
            if (transform.Find("Inline Graphic") != null) return;
            var child = new GameObject("Inline Graphic");
            child.AddComponent<RectTransform>();
            child.transform.SetParent(transform, false);
        }
    }

    [System.Flags]
    public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64, Superscript = 128, Subscript = 256, Highlight = 512 }
    public enum MaskingTypes { MaskOff = 0, MaskHard = 1, MaskSoft = 2 }
    public enum TextAlignmentOptions
    {
        TopLeft, Top, TopRight, TopJustified, Left, Center, Right, Justified, BottomLeft, Bottom, BottomRight, BottomJustified,
        BaselineLeft, Baseline, BaselineRight, BaselineJustified, MidlineLeft, Midline, MidlineRight, MidlineJustified
    }
    public enum TextOverflowModes { Overflow, Ellipsis, Masking, Truncate, ScrollRect, Page }
    public enum TextRenderFlags { DontRender = 0x0, Render = 0xFF }
    public enum TextureMappingOptions { Character, Line, Paragraph, MatchAspect }

    public struct VertexGradient
    {
        public Color topLeft, topRight, bottomLeft, bottomRight;
        public VertexGradient(Color color) { topLeft = topRight = bottomLeft = bottomRight = color; }
        public VertexGradient(Color color0, Color color1, Color color2, Color color3) { topLeft = color0; topRight = color1; bottomLeft = color2; bottomRight = color3; }
    }
}
