/*
 * Plays the reward performance for the stamp count saved by StampPresenter.FinishStamp, then moves
 * to the Message scene. Start reads the count from PlayerPrefs, asks the reward use case whether
 * it is the first, half or last milestone, checked in that order, and plays the matching
 * timelines; any other count skips straight to FinishScene.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;
using JalsaTia.Soltadex.Domain.UseCase;
using JalsaTia.Soltadex.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;
using JalsaTia.Common.Dialog.Application;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
	/// <summary>
	/// The Presenter of StampReward.
	/// </summary>
	public partial class StampRewardPresenter<T, U> : IButtonTransitionPresenter, IAnalyticsPresenter, ITimelinePresenter<T, U>
		where T : struct
		where U : CAFU.Timeline.Data.Entity.ITimelineEntity<T>
	{
		private StampRewardUseCase StampRewardUseCase { get; set; }

		/// <summary>
		/// Gets the instance of the TransitionUseCase.
		/// </summary>
		public TransitionUseCase TransitionUseCase { get; private set; }

		/// <summary>
		/// Gets the instance of the TimelineUseCase.
		/// </summary>
		public ITimelineUseCase<T, U> TimelineUseCase { get; private set; }

		/// <summary>
		/// Gets the analytics scene name.
		/// </summary>
		public string AnalyticsSceneName { get => "stamp_reward"; }

		/// <summary>
		/// Start this instance.
		/// </summary>
		public void Start(List<T> timelineNames)
		{
			FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
			// PlayerPrefs.GetInt returns 0 when the key was never written.
			int currentStampCount = PlayerPrefs.GetInt(Constants.CurrentStampCountSavePath);
			FirebaseAnalytics.Instance.LogEventEvaluation(AnalyticsSceneName, currentStampCount);
			if (this.StampRewardUseCase.IsFirst(currentStampCount))
			{
				// timelineNames must hold at least two entries for these branches and five for the
				// last one; index 0 is the first milestone, 1 the half.
				PlayableDirector director = this.GetPlayableDirector<T, U>(timelineNames[0]);
				// The handler is attached before Play and Take(1) runs it once, so the scene
				// finishes a single time.
				director.OnBehaviourStopAsObservable().Take(1)
					.Subscribe(info => { this.FinishScene(); });
				director.Play();
			}
			else if (this.StampRewardUseCase.IsHalf(currentStampCount))
			{
				PlayableDirector director = this.GetPlayableDirector<T, U>(timelineNames[1]);
				director.OnBehaviourStopAsObservable().Take(1)
					.Subscribe(info => { this.FinishScene(); });
				director.Play();
			}
			else if (this.StampRewardUseCase.IsLast(currentStampCount))
			{
				// Three timelines run as a chain: each stop notification starts the next and the
				// third ends the scene, e.g. names[2] stops, names[3] plays, then names[4], then
				// FinishScene.
				PlayableDirector firstDirector = this.GetPlayableDirector<T, U>(timelineNames[2]);
				PlayableDirector secondDirector = this.GetPlayableDirector<T, U>(timelineNames[3]);
				PlayableDirector thirdDirector = this.GetPlayableDirector<T, U>(timelineNames[4]);

				firstDirector.OnBehaviourStopAsObservable().Take(1)
					.Subscribe(info => { secondDirector.Play(); });
				secondDirector.OnBehaviourStopAsObservable().Take(1)
					.Subscribe(info => { thirdDirector.Play(); });
				thirdDirector.OnBehaviourStopAsObservable().Take(1)
					.Subscribe(info => { this.FinishScene(); });

				// Only the first director is started here; the others wait for their predecessor.
				firstDirector.Play();
			}
			else
			{
				this.FinishScene();
			}
		}

		#region private functions

		/// <summary>
		/// Finish the scene.
		/// </summary>
		private void FinishScene()
		{
			this.TransitionUseCase.Transition(SceneName.Message.GetFullQualifiedSceneName());
		}

		#endregion
	}
}
