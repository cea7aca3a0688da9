// Stand-in for Unity's UnityEngine.RectTransform (engine not available here): the UI rectangle values.
// No layout pass runs: anchoredPosition is the x/y of localPosition.
namespace UnityEngine
{
    /// <summary>
    /// Holds sizeDelta, anchors and pivot as plain values. Unity's offset formulas are kept: pivot
    /// (0.5, 0.5), sizeDelta (100, 40) and anchoredPosition (0, 0) give offsetMin (-50, -20).
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set
            {
                Vector2 d = value - offsetMin;
                sizeDelta = sizeDelta - d;
                anchoredPosition = anchoredPosition + Vector2.Scale(d, Vector2.one - pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
            set
            {
                Vector2 d = value - offsetMax;
                sizeDelta = sizeDelta + d;
                anchoredPosition = anchoredPosition + Vector2.Scale(d, pivot);
            }
        }

        internal override void CopyValues(Transform other)
        {
            base.CopyValues(other);
            var r = other as RectTransform;
            if (r == null) return;
            sizeDelta = r.sizeDelta; anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot;
        }
    }
}
