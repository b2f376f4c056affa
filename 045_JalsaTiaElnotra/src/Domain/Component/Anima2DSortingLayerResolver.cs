/*
 * Extends SortingLayerResolver so that, after the base settings are applied, every Anima2D
 * SpriteMeshInstance on the same GameObject gets the same sorting layer name, ID and order.
 */
using Anima2D;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Elnotra.Domain.Component
{
    /// <summary>
    /// Anima2Dのソーティングレイヤー解決
    /// </summary>
    public class Anima2DSortingLayerResolver : SortingLayerResolver
    {
        /// <summary>
        /// アプライSortingLayer
        /// </summary>
        protected override void ApplySortingLayer()
        {
            base.ApplySortingLayer();
            
            // GetComponents looks only at this GameObject, not its children, so sprite meshes on
            // child objects keep their own sorting.
            foreach (var spriteMeshInstance in gameObject.GetComponents<SpriteMeshInstance>())
            {
                spriteMeshInstance.sortingLayerName = SortingLayerName;
                spriteMeshInstance.sortingLayerID   = SortingLayer.NameToID(SortingLayerName);
                spriteMeshInstance.sortingOrder     = SortingOrder;
            }
        }
    }
}
