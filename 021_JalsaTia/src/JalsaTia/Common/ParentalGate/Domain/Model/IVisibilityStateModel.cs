/*
 * Holds the gate's current visibility stage as a reactive property that observers can follow.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public interface IVisibilityStateModel : IModel
    {
        ReactiveProperty<VisibilityState> VisibilityState { get; }
    }
}
