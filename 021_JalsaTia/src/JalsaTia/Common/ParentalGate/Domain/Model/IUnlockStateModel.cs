/*
 * Holds the current unlock outcome as a reactive property so observers see each change.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.ParentalGate.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Common.ParentalGate.Domain.Model
{
    public interface IUnlockStateModel : IModel
    {
        ReactiveProperty<UnlockState> UnlockState { get; }
    }
}
