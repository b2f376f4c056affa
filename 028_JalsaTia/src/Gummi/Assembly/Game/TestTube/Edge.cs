/*
 * Declares an empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace JalsaTia.Gummi.Assembly.Game.TestTube
{
    public class Edge : MonoBehaviour
    {
    }
}
