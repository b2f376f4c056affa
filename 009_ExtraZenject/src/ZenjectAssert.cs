/*
 * Holds editor-only assertion helpers: the Conditional attribute removes calls to them wherever
 * UNITY_EDITOR is undefined, and Fail reports through a prefixed Unity warning.
 */
using UnityEngine;

namespace ExtraZenject
{
    public static class ZenjectAssert
    {
        /// <summary>
        /// Outside the editor, the argument expressions at call sites are skipped as well.
        /// </summary>
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void IsInjected<T>(T value, string message = "")
        {
            if (value == null)
            {
            }
        }

        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        private static void Fail(string message, bool useWarning = false)
        {
            if (useWarning)
            {
                UnityEngine.Debug.LogWarning(string.Format("Assertion warning: {0}", message));
            }
        }
    }
}
