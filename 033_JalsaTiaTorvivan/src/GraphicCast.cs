/*
 * A UI Graphic that draws no mesh but can still be hit by UI raycasts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicCast : Graphic
{
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        base.OnPopulateMesh(vh);
        vh.Clear();
    }
}
