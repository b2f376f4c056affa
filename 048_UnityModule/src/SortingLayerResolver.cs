namespace UnityModule
{
    using UnityEngine;

    /// A generic component you can attach to an arbitrary object to hold its sorting layer and order.
    /// Then it will destroy itself after applying.
    public partial class SortingLayerResolver : MonoBehaviour {
        /// <summary>
        /// Must be set before Awake runs.
        /// </summary>
        public string SortingLayerName {
            get { return sortingLayerName; }
            set { sortingLayerName = value; }
        }

        public int SortingOrder {
            get { return sortingOrder; }
            set { sortingOrder = value; }
        }

        private void Awake() {
            ApplySortingLayer();
            // Destroy is deferred to the end of the frame, so the component lingers briefly; the
            // settings already written to renderers and canvases stay.
            Destroy(this);
        }

        protected virtual void ApplySortingLayer() {
            // Only components on this same object are affected, not children; with none present,
            // nothing changes.
            foreach (Renderer renderer in gameObject.GetComponents<Renderer>()) {
                renderer.sortingLayerName = SortingLayerName;
                renderer.sortingLayerID = SortingLayer.NameToID(SortingLayerName);
                renderer.sortingOrder = SortingOrder;
            }
            foreach (Canvas canvas in gameObject.GetComponents<Canvas>()) {
                canvas.sortingLayerName = SortingLayerName;
                canvas.sortingLayerID = SortingLayer.NameToID(SortingLayerName);
                canvas.sortingOrder = SortingOrder;
            }
        }
    }
}
