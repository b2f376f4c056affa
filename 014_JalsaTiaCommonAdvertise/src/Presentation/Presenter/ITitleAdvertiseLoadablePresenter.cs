/*
 * Lists what a presenter for the title advertise scene must expose: routing, banner loading and
 * the title advertise use case. Unlike the finish variant, it includes banner loading.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Advertise.Data.Entity;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.Enumerates;
using JalsaTia.Common.Advertise.Utility;

namespace JalsaTia.Common.Advertise.Presentation.Presenter
{
    public interface ITitleAdvertiseLoadablePresenter : IPresenter
    {
        IRoutingUseCase RoutingUseCase { get; }

        IBannerUseCase BannerUseCase { get; }

        ITitleAdvertiseUseCase AdvertiseUseCase { get; }
    }
}
