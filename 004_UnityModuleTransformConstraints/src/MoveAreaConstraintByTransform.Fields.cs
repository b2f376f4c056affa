/*
 * Fields of MoveAreaConstraintByTransform: an area Transform and a Renderer.
 */
namespace UnityModule.TransformConstraints
{
    using UnityEngine;

    public partial class MoveAreaConstraintByTransform
    {
        public Transform AreaTransform;

        Renderer Renderer { get; set; }
    }
}
