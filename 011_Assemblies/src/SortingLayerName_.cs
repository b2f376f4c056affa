/*
 * Declares an empty attribute type derived from Unity's PropertyAttribute, with no members.
 */
using UnityEngine;

class SortingLayerName_ : PropertyAttribute
{

}
