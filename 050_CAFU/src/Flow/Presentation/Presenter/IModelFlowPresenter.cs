/*
 * Gives any presenter that exposes a single model flow use case direct Load, Start, Stop, Pause,
 * Resume and observe calls that forward to that use case. Each extension only forwards, so the use
 * case's rules apply unchanged: load before start to get models, and StopFlow also clears a pause.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Flow.Domain.UseCase;

namespace CAFU.Flow.Presentation.Presenter
{
    public interface IModelFlowPresenter<TModel> : IPresenter
    {
        IModelFlowUseCase<TModel> ModelFlowUseCase { get; }
    }

    public static class ModelFlowPresenterExtension
    {
        public static void LoadFlow<TModel>(this IModelFlowPresenter<TModel> presenter) => presenter.ModelFlowUseCase.Load();

        public static void StartFlow<TModel>(this IModelFlowPresenter<TModel> presenter) => presenter.ModelFlowUseCase.Start();

        public static void StopFlow<TModel>(this IModelFlowPresenter<TModel> presenter) => presenter.ModelFlowUseCase.Stop();

        public static void PauseFlow<TModel>(this IModelFlowPresenter<TModel> presenter) => presenter.ModelFlowUseCase.Pause();

        public static void ResumeFlow<TModel>(this IModelFlowPresenter<TModel> presenter) => presenter.ModelFlowUseCase.Resume();

        public static IObservable<TModel> GetModelFlowAsObservable<TModel>(this IModelFlowPresenter<TModel> presenter) =>
            presenter.ModelFlowUseCase.ModelFlowAsObservable;
    }
}
