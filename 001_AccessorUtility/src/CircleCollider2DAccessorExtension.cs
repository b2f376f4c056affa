using UnityEngine;

namespace AccessorUtility
{
    /// <summary>
    /// Cached access to the CircleCollider2D on the accessor's own GameObject.
    /// </summary>
    public static class CircleCollider2DAccessorExtension
    {
        public static CircleCollider2D CircleCollider2D(this ICircleCollider2DAccessor self)
        {
            var mono = self as MonoBehaviour;
            if (mono == null)
                return null;
            if (!mono.PropertyExists<CircleCollider2D>())
                mono.PropertySet(mono.gameObject.GetComponent<CircleCollider2D>());
            return mono.PropertyGet<CircleCollider2D>();
        }
    }
}
