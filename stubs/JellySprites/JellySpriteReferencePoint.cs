// Stand-in for the JellySprites asset's JellySpriteReferencePoint, the marker on each reference point object.
using UnityEngine;

public class JellySpriteReferencePoint : MonoBehaviour { }
