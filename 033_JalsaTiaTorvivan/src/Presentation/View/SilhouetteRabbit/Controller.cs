/*
 * Drives the silhouette rabbit scene. On start it logs the show event, plays the main music and
 * plays the current step's timeline. Each Next plays the new current timeline. Each play points a
 * single stop subscription at that director, which reports the finished timeline to the presenter
 * so the buttons can react. When the last director stops, the result is logged and the next scene
 * is loaded. ViewExtension lets every view reach this scene's presenter.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torvivan.Presentation.View.SilhouetteRabbit
{
	public class Controller : Controller<Controller, SilhouetteRabbitPresenter, SilhouetteRabbitPresenter.Factory>
	{
		/// <summary>
		/// Holds the stop subscription for the director last started by PlayAnimation.
		/// </summary>
		private IDisposable FinishAnimationDisposable { get; set; }

		protected override void OnStart()
		{
			base.OnStart();
			FirebaseAnalytics.Instance.LogEventShow("silhouette_rabbit");
			
			this.GetPresenter().PlayMusic(MusicName.Main);
			
			PlayAnimation();
			
			this.GetPresenter()
				.OnNextAsObservable()
				.Select(presenter => this.GetPresenter())
				.Subscribe(presenter =>
				{
					PlayAnimation();
				})
				.AddTo(this);
			
			this.GetPresenter().GetLastPlayableDirector()
				.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					FirebaseAnalytics.Instance.LogEventResult("silhouette_rabbit", true);
					this.GetPresenter().TransitionToNextScene();
				})
				.AddTo(this);
		}

		private void PlayAnimation()
		{
			this.GetPresenter().GetCurrentPlayableDirector().Play();
			
			// Disposing the old subscription first means only the director just started reports
			// FinishAnimation; without it, earlier directors would keep reporting.
			FinishAnimationDisposable?.Dispose();
			FinishAnimationDisposable =
				this.GetPresenter().GetCurrentPlayableDirector()
					.OnBehaviourStopAsObservable()
					.Select(_ => this.GetPresenter().GetCurrentTimelineName())
					.Subscribe(timelineName =>
					{
						this.GetPresenter().FinishAnimation(timelineName);
					})
					.AddTo(this);
		}
	}
	public static class ViewExtension
	{
		public static SilhouetteRabbitPresenter GetPresenter(this IView view)
		{
			// The view argument is ignored; every caller gets the presenter of the single
			// Controller instance.
			return Controller.Instance.Presenter;
		}
	}
}
