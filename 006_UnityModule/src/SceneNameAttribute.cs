/*
 * Declares an empty PropertyAttribute subclass that marks serialized fields and carries no data of
 * its own.
 */
using UnityEngine;

namespace UnityModule
{
    public class SceneNameAttribute : PropertyAttribute { }
}
