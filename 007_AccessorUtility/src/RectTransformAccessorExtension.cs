/*
 * Returns the RectTransform of an accessor that is a MonoBehaviour, calling GetComponent only when
 * PropertyExists reports none stored, then reading it back with PropertyGet.
 */
using UnityEngine;

namespace AccessorUtility
{
    public static class RectTransformAccessorExtension
    {
        public static RectTransform RectTransform(this IRectTransformAccessor self)
        {
            var mono = self as MonoBehaviour;
            // Accessors that are not MonoBehaviours return null here.
            if (mono == null)
            {
                return null;
            }

            if (mono?.PropertyExists<RectTransform>() == false)
            {
                var component = mono.gameObject.GetComponent<RectTransform>();
                mono?.PropertySet(component);
            }

            return mono?.PropertyGet<RectTransform>();
        }
    }
}
