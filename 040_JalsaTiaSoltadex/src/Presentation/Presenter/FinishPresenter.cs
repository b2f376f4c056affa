/*
 * Holds only a TransitionUseCase for button-driven scene transitions, with no load, start or
 * analytics logic. The nested Factory creates the presenter and assigns that single use case.
 */
using UniRx;
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Soltadex.Util;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// FinishPresenter
    /// </summary>
    public class FinishPresenter : IButtonTransitionPresenter, IPresenter
    {
        /// <summary>
        /// TransitionUseCase
        /// </summary>
        public TransitionUseCase TransitionUseCase { get; private set; }

        /// <summary>
        /// Factory
        /// </summary>
        public class Factory : DefaultPresenterFactory<FinishPresenter>
        {
            /// <summary>
            /// Factory
            /// </summary>
            public Factory() {}

            protected override void Initialize(FinishPresenter instance)
            {
                // Base setup runs before the transition use case is assigned, the only dependency
                // this presenter has.
                base.Initialize(instance);
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }
    }
}
