/*
 * Caches one component per type for each MonoBehaviour. Accessor extensions such as
 * CircleCollider2D() ask PropertyExists, fill the entry once with PropertySet, and then read it
 * with PropertyGet. The weak table does not keep the behaviour alive.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace AccessorUtility
{
    /// <summary>
    /// A per-object cache of one value per type, kept as long as the object lives.
    /// </summary>
    public static class PropertyExtension
    {
        /// <summary>
        /// Each behaviour's dictionary is made on first use by GetOrCreateValue and goes away with
        /// its key.
        /// </summary>
        static readonly ConditionalWeakTable<MonoBehaviour, Dictionary<Type, object>> Properties = new ConditionalWeakTable<MonoBehaviour, Dictionary<Type, object>>();

        /// <summary>
        /// Returns true even when the stored value is null, so a lookup that found nothing is not
        /// repeated.
        /// </summary>
        public static bool PropertyExists<T>(this MonoBehaviour self) where T : Component =>
            Properties.GetOrCreateValue(self).ContainsKey(typeof(T));

        /// <summary>
        /// Gives null when nothing was set for T.
        /// </summary>
        public static T PropertyGet<T>(this MonoBehaviour self) where T : Component =>
            Properties.GetOrCreateValue(self).TryGetValue(typeof(T), out var value) ? (T)value : null;

        /// <summary>
        /// Replaces any earlier value for the same type.
        /// </summary>
        public static void PropertySet<T>(this MonoBehaviour self, T value) where T : Component =>
            Properties.GetOrCreateValue(self)[typeof(T)] = value;
    }
}
