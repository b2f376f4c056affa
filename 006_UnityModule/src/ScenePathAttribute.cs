/*
 * Declares a second empty PropertyAttribute subclass, a field marker with no members or stored
 * values.
 */
using UnityEngine;

namespace UnityModule
{
    public class ScenePathAttribute : PropertyAttribute { }
}
