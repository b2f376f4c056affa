/*
 * Extension methods that let an IPauseButtonPresenter watch the Common_Dialog scene being loaded
 * and unloaded through its RoutingUseCase.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Dialog.Presentation.Presenter;
using JalsaTia.Renbevia.Domain.UseCase;
using UniRx;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
    /// <summary>
    /// These extensions reach the routing use case through IDialogControllablePresenter, which
    /// IPauseButtonPresenter extends.
    /// </summary>
    public static class IPauseButtonPresenterExtension
    {
        /// <summary>
        /// AsUnitObservable drops whatever the routing stream emits, so subscribers receive only a
        /// Unit for each unload. The scene name string has to match the dialog scene exactly.
        /// </summary>
        public static IObservable<Unit> OnUnloadCommonDialogSceneAsObservable(this IPauseButtonPresenter presenter)
        {
            return presenter.RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }

        public static IObservable<Unit> OnLoadCommonDialogSceneAsObservable(this IPauseButtonPresenter presenter)
        {
            return presenter.RoutingUseCase.OnLoadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }
    }
}
