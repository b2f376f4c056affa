/*
 * Extension methods that route an IMashButtonPresenter's taps, auto mode and gauge events to its
 * MashButtonUseCase. The presenter keeps no state of its own here.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.Model;
using JalsaTia.Renbevia.Domain.UseCase;
using JalsaTia.Renbevia.Application.Enumerates;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    public static class IMashButtonPresenterExtension
    {
        public static void Tap(this IMashButtonPresenter presenter, MashButtonType mashButtonType)
        {
            presenter.MashButtonUseCase.Tap(mashButtonType);
        }

        /// <summary>
        /// StartAuto and StopAuto map to the use case's Start and Stop methods.
        /// </summary>
        public static void StartAuto(this IMashButtonPresenter presenter)
        {
            presenter.MashButtonUseCase.Start();
        }

        public static void StopAuto(this IMashButtonPresenter presenter)
        {
            presenter.MashButtonUseCase.Stop();
        }

        /// <summary>
        /// Reads the use case's OnChangeGauseAsObservable property, which yields IMashButtonModel
        /// values.
        /// </summary>
        public static IObservable<IMashButtonModel> OnChangeGaugeAsObservable(this IMashButtonPresenter presenter)
        {
            return presenter.MashButtonUseCase.OnChangeGauseAsObservable;
        }

        /// <summary>
        /// The max-gauge, tap and no-tap streams carry Unit, so subscribers learn only that the
        /// event happened.
        /// </summary>
        public static IObservable<Unit> OnReachMaxGaugeAsObservable(this IMashButtonPresenter presenter)
        {
            return presenter.MashButtonUseCase.OnReachMaxGaugeAsObservable;
        }

        public static IObservable<Unit> OnTapButtonAsObservable(this IMashButtonPresenter presenter)
        {
            return presenter.MashButtonUseCase.OnTapButtonAsObservable;
        }

        public static IObservable<Unit> OnNotTapButtonAsObservable(this IMashButtonPresenter presenter)
        {
            return presenter.MashButtonUseCase.OnNotTapButtonAsObservable;
        }
    }
}
