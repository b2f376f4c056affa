/*
 * Lets a presenter read the rotator's speed stream and its count of whole turns from its rotator
 * use case.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Rotator.Domain.UseCase;

namespace CAFU.Rotator.Presentation.Presenter
{
    public interface IRotatorPresenter : IPresenter
    {
        IRotatorUseCase RotatorUseCase { get; }
    }

    public static class RotatorPresenterExtension
    {
        public static IObservable<float> GetRotationSpeedAsObservable(this IRotatorPresenter presenter) => presenter.RotatorUseCase.RotationSpeedAsObservable;

        /// <summary>
        /// With RotatorUseCase, this is a snapshot that is never below zero; call it again to get a
        /// later value.
        /// </summary>
        public static int GetTotalRotationCount(this IRotatorPresenter presenter) => presenter.RotatorUseCase.TotalRotationCount;
    }
}
