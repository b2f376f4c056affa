/*
 * Lists what a presenter for the finish advertise scene must expose: routing, and the finish
 * advertise use case that holds banner and button callbacks.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Advertise.Data.Entity;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Utility;

namespace JalsaTia.Common.Advertise.Presentation.Presenter
{
    public interface IFinishAdvertiseLoadablePresenter : IPresenter
    {
        IRoutingUseCase RoutingUseCase { get; }

        IFinishAdvertiseUseCase AdvertiseUseCase { get; }
    }
}
