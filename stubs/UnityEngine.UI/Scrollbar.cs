// Stand-in for Unity's UnityEngine.UI.Scrollbar.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        [Serializable] public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] float m_Value, m_Size = 0.2f;
        [SerializeField] int m_NumberOfSteps;
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        public RectTransform handleRect { get; set; }
        public Direction direction { get; set; }
        public float size { get => m_Size; set => m_Size = Mathf.Clamp01(value); }

        // With more than one step the value snaps to the nearest of them.
        public float value
        {
            get => m_NumberOfSteps > 1 ? Mathf.Round(m_Value * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1) : m_Value;
            set => Set(value, true);
        }

        public virtual void SetValueWithoutNotify(float input) => Set(input, false);

        void Set(float input, bool sendCallback)
        {
            var before = value;
            // The handle is not moved here; Unity's repositions handleRect to match the value.
            m_Value = Mathf.Clamp01(input);
            if (before != value && sendCallback) onValueChanged.Invoke(value);
        }
    }
}
