/*
 * Reactive unlock result, starting at None. The use case sets it to Succeed or Failure from the
 * star tap counts.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public class UnlockStateModel : IUnlockStateModel
    {
        public ReactiveProperty<UnlockState> UnlockState { get; } = new ReactiveProperty<UnlockState>(Enumerates.UnlockState.None);
    }
}
