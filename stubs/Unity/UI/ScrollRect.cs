// Stand-in for Unity UI's UnityEngine.UI.ScrollRect, ICanvasElement and CanvasUpdateRegistry (engine not available here).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Elements queued in CanvasUpdateRegistry go through three layout steps, and ScrollRect uses
    /// only the last one to copy the scroll position its scrollbars stored back onto them. Unlike
    /// Unity, no content is ever moved here, and ICanvasElement declares only Rebuild, without
    /// LayoutComplete or GraphicUpdateComplete.
    /// </summary>
    public enum CanvasUpdate { Prelayout, Layout, PostLayout, PreRender, LatePreRender }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
    }

    // Elements queued for a layout rebuild are rebuilt when the canvas is next drawn (TextScreen.Render).
    public class CanvasUpdateRegistry
    {
        static readonly List<ICanvasElement> s_Layout = new List<ICanvasElement>();

        public static bool RegisterCanvasElementForLayoutRebuild(ICanvasElement element)
        {
            if (element == null || s_Layout.Contains(element)) return false;
            s_Layout.Add(element);
            return true;
        }

        internal static void PerformUpdate()
        {
            var queue = s_Layout.ToArray();
            s_Layout.Clear();
            // Elements are rebuilt in the order they were queued, whereas Unity first sorts the
            // queue by hierarchy depth.
            foreach (var step in new[] { CanvasUpdate.Prelayout, CanvasUpdate.Layout, CanvasUpdate.PostLayout })
                foreach (var e in queue) if (!(e is Object o) || o != null) e.Rebuild(step);
        }
    }

    // The text screen shows all of the content, so scrolling is kept only as the scrollbars' values.
    public class ScrollRect : UIBehaviour, ICanvasElement
    {
        [SerializeField] RectTransform m_Content;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] Scrollbar m_HorizontalScrollbar;
        [SerializeField] Scrollbar m_VerticalScrollbar;
        Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public Scrollbar horizontalScrollbar
        {
            get { return m_HorizontalScrollbar; }
            set { Hook(m_HorizontalScrollbar, value, OnHorizontal); m_HorizontalScrollbar = value; }
        }
        public Scrollbar verticalScrollbar
        {
            get { return m_VerticalScrollbar; }
            set { Hook(m_VerticalScrollbar, value, OnVertical); m_VerticalScrollbar = value; }
        }

        void Hook(Scrollbar old, Scrollbar bar, Events.UnityAction<float> call)
        {
            if (old != null) old.onValueChanged.RemoveListener(call);
            if (bar != null) { bar.onValueChanged.RemoveListener(call); bar.onValueChanged.AddListener(call); }
        }
        // A loaded or copied scroll view follows its scrollbars once it wakes.
        void Awake() { Hook(null, m_HorizontalScrollbar, OnHorizontal); Hook(null, m_VerticalScrollbar, OnVertical); }
        void OnHorizontal(float v) { m_NormalizedPosition = new Vector2(v, m_NormalizedPosition.y); }
        void OnVertical(float v) { m_NormalizedPosition = new Vector2(m_NormalizedPosition.x, v); }

        // After layout the scrollbars follow the scroll position.
        public virtual void Rebuild(CanvasUpdate executing)
        {
            if (executing != CanvasUpdate.PostLayout) return;
            if (m_Horizontal && m_HorizontalScrollbar != null) m_HorizontalScrollbar.value = m_NormalizedPosition.x;
            if (m_Vertical && m_VerticalScrollbar != null) m_VerticalScrollbar.value = m_NormalizedPosition.y;
        }
    }
}
