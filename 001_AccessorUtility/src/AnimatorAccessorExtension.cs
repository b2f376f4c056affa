/*
 * Returns the Animator on the GameObject of an accessor that is a MonoBehaviour, storing it with
 * PropertySet on first use and reading it back with PropertyGet.
 */
using UnityEngine;

namespace AccessorUtility
{
    public static class AnimatorAccessorExtension
    {
        public static Animator Animator(this IAnimatorAccessor self)
        {
            var ta = self as MonoBehaviour;
            
            // An accessor that isn't a MonoBehaviour has no GameObject to search, so it gets null.
            if (ta == null)
                return null;
            
            if (ta.PropertyExists<Animator>() == false)
            {
                var value = ta.gameObject.GetComponent<Animator>();
                ta.PropertySet(value);
            }

            return ta.PropertyGet<Animator>();
        }
    }
}
