/*
 * Helpers for pausable presenters. One transitions to the Title scene. The other emits a Unit each
 * time the routing use case reports that the "Common_Dialog" scene has unloaded.
 */
using JalsaTia.Soltadex.Application.Enumerates;
using System;
using UniRx;
namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public static class IPausablePresenterExtension
    {
        public static void TransitionToMenuScene(this IPausablePresenter presenter)
        {
            presenter.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// 共通ダイアログが閉じられたイベントを通知する
        /// </summary>
        /// <param name="presenter">該当のプレゼンタ</param>
        public static IObservable<Unit> OnUnloadCommonDialogSceneAsObservable(this IPausablePresenter presenter)
        {
            return presenter.RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }
    }
}
