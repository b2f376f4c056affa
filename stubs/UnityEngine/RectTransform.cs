// Stand-in for Unity's UnityEngine.RectTransform: anchored layout values over the Transform.

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public enum Edge { Left, Right, Top, Bottom }

        private Vector2 anchorMinValue = new Vector2(0.5f, 0.5f), anchorMaxValue = new Vector2(0.5f, 0.5f);
        // As in Unity, anchors set from a script keep the anchoredPosition: the rect moves with them.
        public Vector2 anchorMin { get => anchorMinValue; set { var p = anchoredPosition; anchorMinValue = value; anchoredPosition = p; } }
        public Vector2 anchorMax { get => anchorMaxValue; set { var p = anchoredPosition; anchorMaxValue = value; anchoredPosition = p; } }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        // The anchors' reference point in the parent's rect, which anchoredPosition (the pivot's place) is measured from:
        // for a point anchor, (anchor - parent pivot) x parent size.
        private Vector3 AnchorReference => parent is RectTransform p ? (Vector3)(p.rect.min + Vector2.Scale(anchorMin + Vector2.Scale(anchorMax - anchorMin, pivot), p.rect.size)) : Vector3.zero;
        public Vector2 anchoredPosition { get => anchoredPosition3D; set => anchoredPosition3D = new Vector3(value.x, value.y, localPosition.z); }
        public Vector3 anchoredPosition3D { get => localPosition - AnchorReference; set => localPosition = value + AnchorReference; }
        public Vector2 offsetMin { get => anchoredPosition - Vector2.Scale(sizeDelta, pivot); set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivot); } }
        public Vector2 offsetMax { get => anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); } }
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
    }
}
