using UnityEngine;

namespace ZennoVik
{
    public static class GameObjectExtension
    {
        public static bool HasComponent<T>(this GameObject gameObject) where T : Component
        {
            return null != gameObject.GetComponent<T>();
        }

        // Adds T only when the object has none yet; either way returns the object's T.
        public static T AddComponentOnce<T>(this GameObject gameObject) where T : Component
        {
            return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
        }

        public static void RemoveComponent<T>(this GameObject gameObject) where T : Component
        {
            foreach (var component in gameObject.GetComponents<T>()) Object.Destroy(component);
        }
    }
}
