/*
 * Stores the dialog's visibility phase in a reactive property that starts at Hidden.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Dialog.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Common.Dialog.Domain.Model
{
    public class VisibilityStateModel : IVisibilityStateModel
    {
        public VisibilityStateModel()
        {
            // New subscribers get this current value replayed immediately.
            VisibilityState = new ReactiveProperty<VisibilityState>(Enumerates.VisibilityState.Hidden);
        }

        public ReactiveProperty<VisibilityState> VisibilityState { get; }
    }
}
