/*
 * Extends the base sorting-layer resolver so that, after the base applies its sorting layer and
 * order, each SpriteMeshInstance on the same GameObject receives the same layer name, layer ID and
 * order.
 */
using UnityEngine;
using Anima2D;
using UnityModule;

namespace JalsaTia.Belterel.Domain.Component
{
    // インスペクタ以外から sortingOrder を変更したい
    public class Anima2DSortingLayerResolver : SortingLayerResolver
    {
        protected override void ApplySortingLayer()
        {
            // The base step runs first, and the loop below reuses its SortingLayerName and
            // SortingOrder values.
            base.ApplySortingLayer();

            // Anima2D のレイヤーも変更する
            var anima2dArray = gameObject.GetComponents<SpriteMeshInstance>();
            foreach (var anima2d in anima2dArray)
            {
                anima2d.sortingLayerName = SortingLayerName;
                // The ID is looked up from the same name so that the two layer fields agree.
                anima2d.sortingLayerID = SortingLayer.NameToID(SortingLayerName);
                anima2d.sortingOrder = SortingOrder;
            }
        }
    }
}
