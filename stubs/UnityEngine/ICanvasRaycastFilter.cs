// Stand-in for Unity's UnityEngine.ICanvasRaycastFilter.
namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}
