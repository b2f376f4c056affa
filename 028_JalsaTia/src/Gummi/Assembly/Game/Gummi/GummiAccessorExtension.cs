/*
 * Resolves the Gummi on the same GameObject as an IGummiAccessor MonoBehaviour, storing it through
 * PropertySet on the first call; returns null when self is no MonoBehaviour.
 */
using AccessorUtility;
using UnityEngine;

namespace JalsaTia.Gummi.Assembly.Game.Gummi
{
    public static class GummiAccessorExtension
    {
        public static Gummi Gummi(this IGummiAccessor self)
        {
            var mono = self as MonoBehaviour;

            if (mono == null)
            {
                return null;
            }

            if (!mono.PropertyExists<Gummi>())
            {
                var component = mono.gameObject.GetComponent<Gummi>();
                mono.PropertySet(component);
            }
            return mono.PropertyGet<Gummi>();
        }
    }
}
