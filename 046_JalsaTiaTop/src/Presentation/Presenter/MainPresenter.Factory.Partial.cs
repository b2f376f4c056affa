/*
 * Builds a MainPresenter by assigning each use-case property an instance from that use case's own
 * factory, then runs the presenter's private Initialize. Because this factory is nested inside
 * MainPresenter, it can assign properties whose setters are private. Every presenter member that
 * reaches a use case depends on these assignments, so the presenter must be created through this
 * factory.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Academy.Application.Enumerate;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Download.Domain.UseCase;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Domain.UseCase;
using UnityEngine;

namespace JalsaTia.Top.Presentation.Presenter
{
    /// <summary>
    /// MainPresenter
    /// </summary>
    public partial class MainPresenter
    {
        /// <summary>
        /// Factory
        /// </summary>
        public class Factory : DefaultPresenterFactory<MainPresenter>
        {
            /// <summary>
			/// Constructor
			/// </summary>
            public Factory()
            {
                //NOP
            }

            /// <summary>
			/// Initialize
			/// </summary>
			/// <param name="instance">MainPresenter</param>
            protected override void Initialize(MainPresenter instance)
            {
                // The base factory setup runs before any use case is assigned.
                base.Initialize(instance);
                instance.PavilionUseCase = new PavilionUseCase.Factory().Create();
                // This is a second PavilionUseCase, built by PickupFactory and kept apart from the
                // main one, so the pickup list loads separately from the scrolling pavilion
                // banners.
                instance.PickupPavilionUseCase = new PavilionUseCase.PickupFactory().Create();
                instance.ZennoVikAppUseCase = new ZennoVikAppUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                // InformationUseCase gets its own BannerUseCase instance, separate from
                // BannerUseCase. The presenter loads it under the "top_information" key.
                instance.InformationUseCase = new BannerUseCase.Factory().Create();
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
                instance.NotificationUseCase = new NotificationUseCase.Factory().Create();
                // A generic state holder for ContentPosition. It is read and changed by
                // OnTapContentSlider and by Initialize.
                instance.ContentPositionUseCase = new GenericStateUseCase<ContentPosition>.Factory().Create();
                instance.DownloadEventUseCase = new DownloadEventUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                // This must come after the assignments, because the presenter's Initialize calls
                // ContentPositionUseCase and would hit a null reference if it ran any earlier.
                instance.Initialize();
            }
        }
    }
}
