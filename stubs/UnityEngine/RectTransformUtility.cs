// Stand-in for Unity's UnityEngine.RectTransformUtility: screen points onto a rect's plane through an orthographic camera.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            var p = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
            worldPoint = new Vector3(p.x, p.y, rect.position.z);
            return true;
        }
    }
}
