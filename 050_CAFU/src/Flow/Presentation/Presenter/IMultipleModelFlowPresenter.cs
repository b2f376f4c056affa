/*
 * Gives any presenter that exposes a multiple model flow use case keyed Load, Start, Pause and
 * Resume calls that forward to it. Model loading and observing go through the
 * MultipleModelFlowUseCase property itself. LoadMultipleFlow ends every running flow, so keys must
 * be started again after it.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Flow.Domain.UseCase;

namespace CAFU.Flow.Presentation.Presenter
{
    public interface IMultipleModelFlowPresenter : IPresenter
    {
        IMultipleModelFlowUseCase MultipleModelFlowUseCase { get; }
    }

    public static class MultipleModelFlowPresenterExtension
    {
        public static void LoadMultipleFlow(this IMultipleModelFlowPresenter presenter) => presenter.MultipleModelFlowUseCase.Load();

        public static void StartMultipleFlow(this IMultipleModelFlowPresenter presenter, string key) => presenter.MultipleModelFlowUseCase.Start(key);

        public static void PauseMultipleFlow(this IMultipleModelFlowPresenter presenter, string key) => presenter.MultipleModelFlowUseCase.Pause(key);

        public static void ResumeMultipleFlow(this IMultipleModelFlowPresenter presenter, string key) => presenter.MultipleModelFlowUseCase.Resume(key);
    }
}
