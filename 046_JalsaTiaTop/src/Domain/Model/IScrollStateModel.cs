/*
 * A scroll state contract with an observable current index, a settable element count and initial
 * position, and a threshold calculation.
 */
namespace JalsaTia.Top.Domain.Model
{
    using UniRx;

    using UnityEngine;

    using CAFU.Core.Domain.Model;

    public interface IScrollStateModel : IModel
    {
        IntReactiveProperty CurrentIndex { get; }

        int ElementCount { get; set; }

        Vector2 InitialPosition { get; set; }

        Vector2 CalculateThreshold();
    }
}
