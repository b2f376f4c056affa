/*
 * Relays between the transition views and the transition use case. Views report finished show and
 * hide animations and character clicks through its methods, and they receive the ready-to-show,
 * ready-to-hide and gimmick streams through its observables. Its only state is the use case
 * reference, which its factory fills in.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using UniRx;

namespace JalsaTia.Common.Transition.Presentation.Presenter
{
    public class TransitionPresenter : IPresenter
    {
        /// <summary>
        /// Set only by the factory; every method dereferences it.
        /// </summary>
        ITransitionUseCase TransitionUseCase { get; set; }

        // --------------------------------------------------
        // Public Method
        // --------------------------------------------------

        /// <summary>
        /// Showアニメーションが完了した
        /// </summary>
        public void FinishShowAnimation() { TransitionUseCase.ReadyToToggleScene(); }

        /// <summary>
        /// Hideアニメーションが完了した
        /// </summary>
        public void FinishHideAnimation() { TransitionUseCase.ReadyToRemoveTransition(); }

        /// <summary>
        /// 表示の準備が完了した
        /// </summary>
        public IObservable<Unit> OnReadyToShowAsObservable() { return TransitionUseCase.OnReadyToShowAsObservable(); }

        /// <summary>
        /// 非表示の準備が完了した
        /// </summary>
        public IObservable<Unit> OnReadyToHideAsObservable() { return TransitionUseCase.OnReadyToHideAsObservable(); }

        /// <summary>
        /// キャラクターがクリックされた
        /// </summary>
        public void OnClickCharacter() { TransitionUseCase.PlayGimmickAnimation(); }

        /// <summary>
        /// ギミックの再生
        /// </summary>
        public IObservable<Unit> OnPlayGimmickAnimationAsObservable()
        {
            // The stream comes from the use case's current subject, so a subscription made before
            // a later Transition replaces that subject gets no further gimmick events.
            return TransitionUseCase.OnPlayGimmickAnimationAsObservable();
        }

        // --------------------------------------------------
        // Factory
        // --------------------------------------------------

        public class Factory : DefaultPresenterFactory<TransitionPresenter>
        {
            protected override void Initialize(TransitionPresenter instance)
            {
                base.Initialize(instance);
                // The use case comes from its own factory, which also sets up its routing and
                // scene tracking.
                instance.TransitionUseCase = new Domain.UseCase.TransitionUseCase.Factory().Create();
            }
        }
    }
}
