/*
 * Presenter contract that exposes a routing use case to whatever controls scene changes around the
 * gate.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;

namespace JalsaTia.Common.ParentalGate.Presentation.Presenter
{
    public interface IParentalGateControllablePresenter : IPresenter
    {
        IRoutingUseCase RoutingUseCase { get; }
    }
}
