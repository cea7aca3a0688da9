// Stand-in for Unity UI's UnityEngine.UI.Slider and Scrollbar (engine not available here).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Slider and Scrollbar keep Unity's value rules. The value is clamped, rounded for whole
    /// numbers, and onValueChanged fires only on a real change, so 1.7 in [0, 1] stores and reports
    /// 1. Unlike Unity, setting a value moves no fill or handle rectangle.
    /// </summary>
    public class Slider : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        public class SliderEvent : UnityEvent<float> { }
        [SerializeField] Direction m_Direction;
        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public Direction direction { get { return m_Direction; } set { m_Direction = value; } }
        public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }
        public bool wholeNumbers { get { return m_WholeNumbers; } set { m_WholeNumbers = value; Set(m_Value); } }
        public float value { get { return m_WholeNumbers ? (float)System.Math.Round(m_Value) : m_Value; } set { Set(value); } }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        // Clamps to [minValue, maxValue] (rounded for whole numbers); fires onValueChanged on a change.
        void Set(float input)
        {
            float v = System.Math.Min(System.Math.Max(input, m_MinValue), m_MaxValue);
            if (m_WholeNumbers) v = (float)System.Math.Round(v);
            if (m_Value == v) return;
            m_Value = v;
            m_OnValueChanged.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        public class ScrollEvent : UnityEvent<float> { }
        [SerializeField] Direction m_Direction;
        [SerializeField] float m_Value;
        [SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();

        public Direction direction { get { return m_Direction; } set { m_Direction = value; } }
        public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        // Clamps to [0, 1]; fires onValueChanged on a change.
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = System.Math.Min(System.Math.Max(value, 0f), 1f);
                if (m_Value == v) return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }
}
