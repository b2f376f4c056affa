/*
 * Gives every IPunctualBandPresenter the use case's twelve operations as extension methods, so
 * implementers only have to supply the PunctualBandUseCase property. Each method forwards to that
 * property with no logic of its own. A null presenter, or a null property, makes every method
 * throw NullReferenceException.
 */
namespace JalsaTia.Common.PunctualBand.Presentation.Presenter
{
    using System;
    using JalsaTia.Common.PunctualBand.Domain.UseCase;
    using UniRx;
    using UnityEngine;

    public static class PunctualBandPresenterExtension
    {
        public static GameObject GetBandStartPrefab(this IPunctualBandPresenter presenter)
        {
            return presenter.PunctualBandUseCase.GetBandStartPrefab();
        }

        public static GameObject GetBandFinishPrefab(this IPunctualBandPresenter presenter)
        {
            return presenter.PunctualBandUseCase.GetBandFinishPrefab();
        }

        public static GameObject GetLabelStartPrefab(this IPunctualBandPresenter presenter)
        {
            return presenter.PunctualBandUseCase.GetLabelStartPrefab();
        }

        public static GameObject GetLabelFinishPrefab(this IPunctualBandPresenter presenter)
        {
            return presenter.PunctualBandUseCase.GetLabelFinishPrefab();
        }

        /// <summary>
        /// Forwards the signal to the use case, whose subject then notifies whoever has already
        /// subscribed through OnBeginStartAsObservable. Views fire these methods, and other
        /// listeners consume the matching observables.
        /// </summary>
        public static void OnBeginStart(this IPunctualBandPresenter presenter)
        {
            presenter.PunctualBandUseCase.OnBeginStart();
        }

        public static void OnEndStart(this IPunctualBandPresenter presenter)
        {
            presenter.PunctualBandUseCase.OnEndStart();
        }

        public static void OnBeginFinish(this IPunctualBandPresenter presenter)
        {
            presenter.PunctualBandUseCase.OnBeginFinish();
        }

        public static void OnEndFinish(this IPunctualBandPresenter presenter)
        {
            presenter.PunctualBandUseCase.OnEndFinish();
        }
        /// <summary>
        /// Returns the use case's subject for this event. Subscribing here and subscribing on the
        /// use case directly therefore attach to the same stream, as long as the presenter keeps
        /// returning the same use case.
        /// </summary>
        public static IObservable<Unit> OnBeginStartAsObservable(this IPunctualBandPresenter presenter)
        {
            return presenter.PunctualBandUseCase.OnBeginStartAsObservable();
        }

        public static IObservable<Unit> OnEndStartAsObservable(this IPunctualBandPresenter presenter)
        {
            return presenter.PunctualBandUseCase.OnEndStartAsObservable();
        }

        public static IObservable<Unit> OnBeginFinishAsObservable(this IPunctualBandPresenter presenter)
        {
            return presenter.PunctualBandUseCase.OnBeginFinishAsObservable();
        }

        public static IObservable<Unit> OnEndFinishAsObservable(this IPunctualBandPresenter presenter)
        {
            return presenter.PunctualBandUseCase.OnEndFinishAsObservable();
        }
    }
}
