/*
 * Drives the result scene from the current score. StartScene logs the score to analytics, sizes
 * the avatar wait line and the heart list from it, and plays the Show timeline. A score of zero
 * moves to the Finish scene one second after Show stops. Otherwise Show's stop plays Hide, and
 * three seconds after OnDequeuLastAvatarAsObservable emits, ShowScore plays the Score or NewRecord
 * timeline, whose stop moves to Finish. The other members hand avatar, heart, score and digit
 * queries to use cases that the nested Factory creates, so instances must come from that Factory.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.UseCase;
using JalsaTia.Evreto.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Evreto.Presentation.Presenter
{
	using ITimelinePresenter = ITimelinePresenter<TimelineName.Result, TimelineEntity.Result>;

	public class ResultPresenter : IMusicPresenter<MusicName>
		, ITimelinePresenter
		, IFinishAdvertiseLoadablePresenter
		, IParentalGateControllablePresenter
	{
		public class Factory : DefaultPresenterFactory<ResultPresenter>
		{
			/// <summary>
			/// Every use case property is assigned here and nowhere else in this class, so an
			/// instance not built by this factory has null use cases and StartScene throws on its
			/// first ScoreUseCase call.
			/// </summary>
			protected override void Initialize(ResultPresenter instance)
			{
				base.Initialize(instance);

				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Result, TimelineEntity.Result>.Factory().Create();
				instance.AdvertiseUseCase = new FinishAdvertiseUseCase.Factory().Create();

				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

				instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
				// The avatar cap is set here, before StartScene later sets WaitLineSize from the
				// score.
				instance.AvatarUseCase.SetMaxAvatarCount(Constants.MAX_AVATAR_COUNT_FOR_RESULT);

				instance.ScoreUseCase = new ScoreUseCase.Factory().Create();

				instance.HeartUseCase = new HeartUseCase.Factory().Create();

				instance.BlackDigitUseCase = new BlackDigitUseCase.Factory().Create();
			}
		}

		public TransitionUseCase TransitionUseCase { get; set; }
		public IRoutingUseCase RoutingUseCase { get; set; }

		private BlackDigitUseCase BlackDigitUseCase { get; set; }

		private HeartUseCase HeartUseCase { get; set; }

		private ScoreUseCase ScoreUseCase { get; set; }

		private AvatarUseCase AvatarUseCase { get; set; }

		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		public ITimelineUseCase<TimelineName.Result, TimelineEntity.Result> TimelineUseCase { get; private set; }
		public IFinishAdvertiseUseCase AdvertiseUseCase { get; set; }

		public string AnalyticsSceneName => "result";

		public void StartScene()
		{
			// The raw score is logged under AnalyticsSceneName ("result") before any timeline
			// plays.
			FirebaseAnalytics.Instance.LogEventEvaluation<string>(AnalyticsSceneName, ScoreUseCase.GetScore());

			// The score is used directly as a count: a score of 5 gives a wait line of 5 and a
			// heart list built from 5.
			AvatarUseCase.WaitLineSize = ScoreUseCase.GetScore();
			HeartUseCase.SetHeartModelList(ScoreUseCase.GetScore());

			this.GetPlayableDirector(TimelineName.Result.Show).Play();

			// スコアが0の場合は即退散
			if (ScoreUseCase.GetScore() == 0)
			{
				// In this branch Hide never plays and the avatar and score subscriptions below are
				// never made, so this delayed call is the only route to Finish.
				OnFinishShow()
					.Delay(TimeSpan.FromSeconds(1f))
					.Subscribe(_ =>
					{
						MoveNextScene();
					});
				return;
			}

			OnFinishShow()
				.Subscribe(_ =>
					{
						// This subscription is made only for a nonzero score; Show's stop then
						// starts Hide.
						this.GetPlayableDirector(TimelineName.Result.Hide).Play();
					}
				);

			OnFinishAvatar().Subscribe(_ =>
				{
					// ShowScore runs once the delay in OnFinishAvatar has passed.
					ShowScore();
				}
			);

			// ShowScore plays only one of Score or NewRecord, so only one of these two handlers
			// normally leads to Finish.
			this.GetPlayableDirector(TimelineName.Result.Score).OnBehaviourStopAsObservable().Subscribe(_ =>
				{
					MoveNextScene();
				}
			);

			this.GetPlayableDirector(TimelineName.Result.NewRecord).OnBehaviourStopAsObservable().Subscribe(_ =>
				{
					MoveNextScene();
				}
			);
		}

		/// <summary>
		/// On the first play, a new record shows the plain Score timeline, yet the record is still
		/// saved; for example, a first play scoring 3 plays Score and then saves 3 as the record.
		/// </summary>
		private void ShowScore()
		{
			if (ScoreUseCase.IsNewRecord() && !ScoreUseCase.IsFirstPlay())
			{
				this.GetPlayableDirector(TimelineName.Result.NewRecord).Play();
			}
			else
			{
				this.GetPlayableDirector(TimelineName.Result.Score).Play();

			}

			// Saving happens after both IsNewRecord checks, so both checks see the same stored
			// record.
			if (ScoreUseCase.IsNewRecord())
			{
				ScoreUseCase.SaveNewRecord();
			}
		}


		public IObservable<IAvatarModel> OnFinishAvatar()
		{
			// The model from the last-dequeue signal is passed on unchanged, three seconds late.
			return OnDequeuLastAvatarAsObservable().Delay(TimeSpan.FromSeconds(3));
		}

		public IObservable<ObservablePlayableBehaviourTrigger.Information> OnFinishShow()
		{
			// Each call subscribes to a new stream on the Show director's stop event; StartScene
			// subscribes twice in the nonzero case.
			return this.GetPlayableDirector(TimelineName.Result.Show).OnBehaviourStopAsObservable();
		}

		public IObservable<ObservablePlayableBehaviourTrigger.Information> OnFinishHide()
		{
			return this.GetPlayableDirector(TimelineName.Result.Hide).OnBehaviourStopAsObservable();
		}

		public IAvatarModel GetAvatarModel()
		{
			return AvatarUseCase.GetAvatarModel();
		}

		public void SetWaitLine()
		{
			// This uses the size set in StartScene, so calling it before StartScene uses whatever
			// value WaitLineSize held before.
			AvatarUseCase.SetWaitLine(AvatarUseCase.WaitLineSize);
		}

		public IAvatarModel DequeueAvatar()
		{
			return AvatarUseCase.DequeueAvatar();
		}

		public IObservable<IAvatarModel> OnDequeueAvatarAsObservable()
		{
			return AvatarUseCase.OnDequeueAvatarAsObservable();
		}

		public int GetWaitLineSize()
		{
			return AvatarUseCase.WaitLineSize;
		}

		public int GetHighestScore()
		{
			return ScoreUseCase.GetHighestScore();
		}

		public List<IHeartModel> GetHeartModelList()
		{
			return HeartUseCase.GetHeartModelList();
		}

		public IObservable<IAvatarModel> OnDequeuLastAvatarAsObservable()
		{
			return AvatarUseCase.OnDequeuLastAvatarAsObservable();
		}

		public BlackDigitEntity GetBlackDigitEntity(int n)
		{
			return BlackDigitUseCase.GetBlackDigit(n);
		}

		public void OnClickButtonBanner()
		{
		}

		public void OnClickButtonReplay()
		{
			// Replay goes to the Counter scene, while End goes to Title.
			TransitionUseCase.Transition(SceneName.Counter.GetFullQualifiedSceneName());
		}

		public void OnClickButtonEnd()
		{
			TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
		}

		public int GetMovingHeartCount()
		{
			return HeartUseCase.GetMovingHeartCount();
		}

		public void IncrementMovingHeartCount()
		{
			HeartUseCase.IncrementMovingHeartCount();
		}

		public void MoveNextScene()
		{
			// Both the zero-score path and the Score/NewRecord stop handlers call this method.
			TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
		}
	}
}
