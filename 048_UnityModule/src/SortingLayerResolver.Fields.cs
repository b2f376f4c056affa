/*
 * Holds the serialized sorting layer name, picked through the SortingLayerName attribute, and the
 * sorting order.
 */
namespace UnityModule
{
    using UnityEngine;

    public partial class SortingLayerResolver
    {
        [SerializeField, SortingLayerName]
        string sortingLayerName;

        [SerializeField]
        int sortingOrder;
    }
}
