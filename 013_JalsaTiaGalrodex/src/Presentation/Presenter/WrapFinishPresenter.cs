/*
 * Backs a second finish screen. Replay returns to the menu and finish goes to the title through
 * the transition use case, as in FinishPresenter. It has no music or key-value store, so it has no
 * played-game lookup. It exposes the finish advertisement and routing use cases for the
 * advertising and parental-gate presenter interfaces. Its factory still calls an empty Initialize
 * after creating them.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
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
    public class WrapFinishPresenter :
        IFinishAdvertiseLoadablePresenter,
        IParentalGateControllablePresenter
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
        /// Private and set only by the factory. Both button handlers depend on it.
        /// </summary>
        private TransitionUseCase TransitionUseCase { get; set; }

        #endregion

        #region Initialize

        /// <summary>
        ///     Initialize process.
        /// </summary>
        private void Initialize()
        {
            
        }

        /// <summary>
        /// Goes back to the menu, where the game buttons are, rather than reloading a game scene
        /// directly.
        /// </summary>
        public void OnButtonReplayClick()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void OnButtonFinishClick()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }


        #endregion

        #region IPresenterFactory

        /// <summary>
        ///     IPresenterFactory's default implementation of WrapFinishPresenter.
        /// </summary>
        public class Factory : DefaultPresenterFactory<WrapFinishPresenter>
        {
            #region Initialize

            /// <summary>
            ///     Initialize to the instance.
            /// </summary>
            /// <param name="instance">Instance.</param>
            protected override void Initialize(WrapFinishPresenter instance)
            {
                // Initialize base.
                base.Initialize(instance);

                // Create each UseCase.
                instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                // Created before the Initialize call below, although Initialize uses none of these
                // use cases.
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                // Initialize process.
                instance.Initialize();
            }

            #endregion
        }

        #endregion
    }
}
