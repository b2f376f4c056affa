/*
 * Marks serialized fields with a Unity PropertyAttribute that carries no data.
 */
using UnityEngine;

namespace UnityModule {
    public class SortingLayerNameAttribute : PropertyAttribute {

        public SortingLayerNameAttribute() : base() { }
    }
}
