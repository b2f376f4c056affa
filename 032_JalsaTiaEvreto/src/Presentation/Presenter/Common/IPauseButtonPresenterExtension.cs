/*
 * Lets a pause-button presenter observe the unloading of the "Common_Dialog" scene through its
 * RoutingUseCase, with each event mapped to Unit.
 */
using System;
using UniRx;

namespace JalsaTia.Evreto.Presentation.Presenter.Common
{
    public static class IPauseButtonPresenterExtension
    {
        public static IObservable<Unit> OnUnloadCommonDialogSceneAsObservable(this IPauseButtonPresenter presenter)
        {
            return presenter.RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }
    }
}
