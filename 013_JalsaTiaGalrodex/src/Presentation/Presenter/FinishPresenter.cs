/*
 * Backs a finish screen. The factory creates the advertising, routing, transition and music use
 * cases and a key-value store bound to the temporary path, and then Initialize loads that store.
 * The screen can read back which game was just played from the temporary store. Its buttons hand
 * scene changes to the transition use case: replay goes to the menu and finish goes to the title.
 * The public use cases are the ones required by the advertising, parental-gate and music presenter
 * interfaces it implements.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.KeyValueStore.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    /// <summary>
    ///     Presenter of Finish.
    /// </summary>
    public class FinishPresenter :
        IFinishAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter,
        IMusicPresenter<MusicName>
    {
        #region Properties

        /// <summary>
        ///     Accessor for IFinishAdvertiseUseCase.
        /// </summary>
        public IFinishAdvertiseUseCase AdvertiseUseCase { get; private set; }

        /// <summary>
        ///     Accessor for IRoutingUseCase.
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>
        ///     Accessor for IMusicUseCase.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        /// <summary>
        /// These are private, unlike the interface-required use cases above, and only this
        /// presenter's own methods use them.
        /// </summary>
        private TransitionUseCase TransitionUseCase { get; set; }
        private DefaultKeyValueUseCase KeyValueUseCase { get; set; }

        #endregion

        #region Initialize

        /// <summary>
        ///     Initialize process.
        /// </summary>
        private void Initialize()
        {
            KeyValueUseCase.Load();
        }

        public string GetPlayedGame()
        {
            // Reads the PlayedGameEntity stored under the temporary key. It relies on the Load
            // that Initialize has already done; nothing in this method loads the store again.
            return KeyValueUseCase.GetEntity<PlayedGameEntity>(Constants.TempKeyValueKeys.Temporary).PlayedGame;
        }

        public void OnButtonReplayClick()
        {
            // Replay goes back to the menu scene, through the transition use case rather than by
            // loading the scene directly.
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void OnButtonFinishClick()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        /// <summary>The banner opens its link, as on the other finish screens.</summary>
        public void OnAdClick()
        {
            // OnClickBanner is not declared on this class. It resolves as an extension method on
            // one of the implemented presenter interfaces, which is why the call needs the
            // explicit this.
            this.OnClickBanner();
        }


        #endregion

        #region IPresenterFactory

        /// <summary>
        ///     IPresenterFactory's default implementation of FinishPresenter.
        /// </summary>
        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            #region Initialize

            /// <summary>
            ///     Initialize to the instance.
            /// </summary>
            /// <param name="instance">Instance.</param>
            protected override void Initialize(FinishPresenter instance)
            {
                // Initialize base.
                base.Initialize(instance);

                // Create each UseCase.
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                // Must be created before instance.Initialize below, because Initialize loads this
                // store.
                instance.KeyValueUseCase = new DefaultKeyValueUseCase.Factory().Create(Constants.KeyValueTemporaryPath);

                // Initialize process.
                instance.Initialize();
            }

            #endregion
        }

        #endregion
    }
}
