// Stand-in for Unity's UnityEngine.Canvas (with RenderMode); a root camera canvas is fitted to the screen and its camera.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        private float scaleFactorValue = 1f;
        public float scaleFactor { get => scaleFactorValue; set { scaleFactorValue = value; Fit(); } }
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool overrideSorting { get; set; }
        public bool overridePixelPerfect { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;
        public Canvas rootCanvas
        {
            get
            {
                var root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() is Canvas c) root = c;
                return root;
            }
        }

        // A root Screen Space - Camera canvas takes the screen's size over its scale factor and is scaled to fill its
        // (orthographic) camera's view, facing it at planeDistance, so screen points and canvas positions meet.
        private void Fit()
        {
            if (!isRootCanvas || renderMode != RenderMode.ScreenSpaceCamera || worldCamera == null || !(transform is RectTransform rt)) return;
            rt.sizeDelta = new Vector2(Screen.width, Screen.height) / scaleFactorValue;
            rt.localScale = Vector3.one * (worldCamera.orthographicSize * 2f / rt.sizeDelta.y);
            var eye = worldCamera.transform;
            rt.rotation = eye.rotation;
            rt.position = eye.position + eye.forward * planeDistance;
        }
    }
}
