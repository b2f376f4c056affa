/*
 * Exposes the dialog's current animation phase as an observable, settable reactive property.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Common.Dialog.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Common.Dialog.Domain.Model
{
    public interface IVisibilityStateModel : IModel
    {
        ReactiveProperty<VisibilityState> VisibilityState { get; }
    }
}
