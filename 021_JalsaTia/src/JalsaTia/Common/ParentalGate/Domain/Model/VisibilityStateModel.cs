/*
 * Reactive visibility state of the gate, starting at Hidden. The use case's Show, Shown, Hide and
 * Hidden methods overwrite it.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public class VisibilityStateModel : IVisibilityStateModel
    {
        public VisibilityStateModel()
        {
            VisibilityState = new ReactiveProperty<VisibilityState>(Enumerates.VisibilityState.Hidden);
        }

        public ReactiveProperty<VisibilityState> VisibilityState { get; }
    }
}
