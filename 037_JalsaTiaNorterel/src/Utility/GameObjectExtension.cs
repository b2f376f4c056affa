/*
 * Returns the component of the given type already on the object and adds one only when none is
 * found, so repeated calls share one instance.
 */
using UnityEngine;

namespace JalsaTia.Norterel.Utility
{
    public static class GameObjectExtension
    {
        public static TComponent AddOrGetComponent<TComponent>(this GameObject gameObject) where TComponent : Component
        {
            var component = gameObject.GetComponent<TComponent>();

            if (component != null)
            {
                return component;
            }

            return gameObject.AddComponent<TComponent>();
        }
    }
}
