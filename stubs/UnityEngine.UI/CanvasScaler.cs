// Stand-in for Unity's UnityEngine.UI.CanvasScaler: it sets its root canvas's scale factor each frame.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
        public enum Unit { Centimeters, Millimeters, Inches, Points, Picas }

        public ScaleMode uiScaleMode { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }

        protected override void OnEnable() { base.OnEnable(); Handle(); }
        protected virtual void Update() => Handle();

        // As Unity's, each frame: the root canvas's scale factor, from the screen against the reference resolution.
        protected virtual void Handle()
        {
            var canvas = GetComponent<Canvas>();
            // World-space canvases are left alone here; Unity's sets their scale factor from
            // dynamicPixelsPerUnit.
            if (canvas == null || !canvas.isRootCanvas || canvas.renderMode == RenderMode.WorldSpace) return;
            // ConstantPhysicalSize is treated as ConstantPixelSize here; Unity's scales by screen
            // DPI.
            if (uiScaleMode != ScaleMode.ScaleWithScreenSize) { canvas.scaleFactor = scaleFactor; return; }
            float w = Screen.width / referenceResolution.x, h = Screen.height / referenceResolution.y;
            canvas.scaleFactor = screenMatchMode == ScreenMatchMode.Expand ? Mathf.Min(w, h)
                : screenMatchMode == ScreenMatchMode.Shrink ? Mathf.Max(w, h)
                : Mathf.Pow(2f, Mathf.Lerp(Mathf.Log(w, 2f), Mathf.Log(h, 2f), matchWidthOrHeight));
        }
    }
}
