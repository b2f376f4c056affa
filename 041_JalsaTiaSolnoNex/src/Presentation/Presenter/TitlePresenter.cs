using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Domain.Enumerates;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
    /// <summary>
    /// Presenter of Title
    /// </summary>
    public class TitlePresenter : IMusicPresenter<MusicName>, ITitleAdvertiseLoadablePresenter, IParentalGateControllablePresenter
    {
        /// <summary>
        /// Getter and Setter of UseCase of Transition
        /// </summary>
        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Getter of UseCase of MusicUseCase
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// Getter of UseCase of RoutingUseCase
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        /// Getter of UseCase of BannerUseCase
        /// </summary>
        public IBannerUseCase BannerUseCase { get; private set; }

        /// <summary>
        /// Getter of UseCase of TitleAdvertiseUseCase
        /// </summary>
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }

        /// <summary>
        /// Getter and Setter of UseCase of PavilionLoaderUseCase
        /// </summary>
        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        /// <summary>
        /// Called at clicking button start
        /// </summary>
        public void OnClickButtonStart()
        {
            // Going to the menu leaves the music playing, unlike opening a pavilion.
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// Called at clicking button pavilion
        /// </summary>
        public void OnClickButtonPavilion()
        {
            // Stop music
            this.StopMusic();

            // Open common pavilion selection
            PavilionLoaderUseCase.Load(ProjectName.FamiFami);
        }

        /// <summary>
        /// Has loaded additive scene or not
        /// </summary>
        /// <returns>Boolean value that indicates has loaded additive scene or not</returns>
        public bool LoadedAdditiveScene()
        {
            // The name is a literal, not a SceneName entry, because the advertise scene belongs to
            // the common project; it must match that scene's name exactly or the check always
            // returns false.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }

        /// <summary>
        /// Factory of TitlePresenter
        /// </summary>
        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            // Called at initializing
            protected override void Initialize(TitlePresenter instance)
            {
                base.Initialize(instance);

                // Initialize instance
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                // Unlike the other presenters there is no Initialize call here; everything the
                // title needs is done by the use cases and the interfaces the class implements.
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
            }
        }
    }
}
