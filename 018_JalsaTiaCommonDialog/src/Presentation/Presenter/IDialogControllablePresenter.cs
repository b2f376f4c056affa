/*
 * Extends the presenter contract with a read-only routing use case accessor.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;

namespace JalsaTia.Common.Dialog.Presentation.Presenter
{
    public interface IDialogControllablePresenter : IPresenter
    {
        IRoutingUseCase RoutingUseCase { get; }
    }
}
