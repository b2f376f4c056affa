using UnityEngine;

namespace ZennoVik
{
    public static class GameObjectPositionExtension
    {
        // The object's position in the local space of the top of its hierarchy (the scene's root).
        public static Vector3 GetLocalPositionFromRoot(this GameObject gameObject)
        {
            return gameObject.transform.root.InverseTransformPoint(gameObject.transform.position);
        }
    }
}
