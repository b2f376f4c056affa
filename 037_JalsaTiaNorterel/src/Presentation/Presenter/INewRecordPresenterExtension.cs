/*
 * Shared new-record handling for result presenters. SetScore stores the computed total and reports
 * whether it beats the saved high score; SetHighScore overwrites the high score and saves it.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Norterel.Application;
using static JalsaTia.Norterel.Data.Entity.TimelineEntity;
using JalsaTia.Norterel.Domain.View;
using JalsaTia.Norterel.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using static CAFU.Core.Utility.Factory;
using static CAFU.Timeline.Presentation.Presenter.TimelinePresenterExtension;



namespace JalsaTia.Norterel.Presentation.Presenter
{
	public static class INewRecordPresenterExtension
	{
		public static void NotifyNewRecord(this INewRecordPresenter presenter)
		{
			// The comparison is strict: a total equal to the saved high score emits false.
			presenter.NewRecordSubject.OnNext(presenter.TotalHighScoreUseCase.Point < presenter.GetPoint());
		}

		public static void SetHighScore(this INewRecordPresenter presenter)
		{
			// No comparison happens here, so if this is called, a lower total replaces a higher
			// one.
			presenter.TotalHighScoreUseCase.Point = presenter.GetPoint();
			presenter.TotalHighScoreUseCase.Save();
		}

		public static void SetScore(this INewRecordPresenter presenter)
		{
			// SetPoint must come first, because NotifyNewRecord compares GetPoint against the high
			// score.
			presenter.SetPoint(presenter.TotalScore());
			presenter.NotifyNewRecord();
		}
	}
}
