/*
 * Pause helpers: they split PauseSubject into pause and resume streams, expose the Common_Dialog
 * unload event and return to the title scene.
 */
using CAFU.Core.Presentation.Presenter;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Norterel.Application;
using static CAFU.Core.Utility.Factory;

namespace JalsaTia.Norterel.Presentation.Presenter
{
	public static class IPausablePresenterExtension
	{
		public static void TransitionToTitle(this IPausablePresenter presenter)
		{
			// Time.timeScale is global and survives scene loads, so it is reset to 1 before going
			// to the title.
			Time.timeScale = 1;
			presenter.TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		public static IObservable<bool> OnPauseAsObservable(this IPausablePresenter presenter)
		{
			// A true value means pause and a false value means resume.
			return presenter.PauseSubject.Where(x => x);
		}

		public static IObservable<bool> OnResumeAsObservable(this IPausablePresenter presenter)
		{
			return presenter.PauseSubject.Where(x => !x);
		}

		public static IObservable<Unit> OnUnloadCommonDialogSceneAsObservable(this IPausablePresenter presenter)
		{
			return presenter.RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
		}
	}
}
