/*
 * Shows the centrifugation result. It multiplies the saved soybean screening and centrifugation
 * points into a total, stores that total and signals whether it beats the saved total high score.
 * It then plays one of three Show timelines, picked by score thresholds. When that timeline stops,
 * NextScene logs the total as an analytics score event and transitions to the Eat scene. An
 * optional countdown GameObject passed to StartScene is bound into the timeline's control track
 * before playback. The Factory loads every point use case first, because TotalScore and the
 * new-record check read their Point values.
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
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Timeline;
using System.Linq;
using static CAFU.Core.Utility.Factory;
using static CAFU.Timeline.Presentation.Presenter.TimelinePresenterExtension;

namespace JalsaTia.Norterel.Presentation.Presenter.Centrifugation
{
	public class ResultCentrifugationPresenter :
		IButtonTransitionPresenter, INewRecordPresenter,IMusicPresenter<MusicName>,
		IAnalyticsPresenter, ITimelinePresenter<TimelineName.ResultCentrifugation, ResultCentrifugation>
	{
		/// <summary>
		/// Plain Subject: values sent before a listener subscribes are lost. OnChangeNewRecord must
		/// therefore be subscribed before StartScene, which emits through SetScore.
		/// </summary>
		public Subject<bool> NewRecordSubject { get; set; } = new Subject<bool>();

		/// <summary>
		/// Set by StartScene; when it is null, PlayTimeline leaves the control track bindings
		/// untouched.
		/// </summary>
		GameObject CountTimeline;

		public ResultCentrifugationPresenter()
		{
		}

		public TransitionUseCase TransitionUseCase { get; private set; }
		public ITimelineUseCase<TimelineName.ResultCentrifugation, ResultCentrifugation> TimelineUseCase { get; private set; }
		IPointUseCase SoybeanScreeningPointUseCase { get; set; }
		IPointUseCase CentrifugationPointUseCase { get; set; }
		public IPointUseCase TotalHighScoreUseCase { get; set; }
		public IPointUseCase PointUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		public IObservable<int> OnChangeSoybeanScreeningPointAsObservable => SoybeanScreeningPointUseCase.PointAsObservable;
		public IObservable<int> OnChangeCentrifugationPointAsObservable => CentrifugationPointUseCase.PointAsObservable;
		public IObservable<bool> OnChangeNewRecord => NewRecordSubject;

		/// <summary>
		/// Order matters: the score is stored and compared before the timeline is chosen, and
		/// ShowTimelineName recomputes the same total from the loaded points.
		/// </summary>
		public void StartScene(GameObject countTimeline)
		{
			CountTimeline = countTimeline;
			this.SetScore();
			PlayTimeline(ShowTimelineName(), NextScene);
		}

		void NextScene()
		{
			FirebaseAnalytics.Instance.LogEventScore(
				AnalyticsSceneName,
				TotalScore());
			TransitionUseCase.Transition(SceneName.Eat.GetFullQualifiedSceneName());
		}

		void PlayTimeline(TimelineName.ResultCentrifugation timeline, Action action = null)
		{
			var playableDirector = this.GetPlayableDirector(timeline);

			// Binds the countdown object into the timeline. It finds the first output track named
			// Control Track and that track's first clip whose display name is
			// ControlPlayableAsset, then points the clip's sourceGameObject exposed reference at
			// CountTimeline. First throws if the track or the clip is absent.
			if (CountTimeline != null)
			{
				var track = (playableDirector.playableAsset as TimelineAsset).GetOutputTracks().First(c => c.name.Equals("Control Track"));
				var asset = track.GetClips().First(c => c.displayName == "ControlPlayableAsset").asset as ControlPlayableAsset;
				playableDirector.SetReferenceValue(asset.sourceGameObject.exposedName, CountTimeline);
			}

			playableDirector
				.OnBehaviourStopAsObservable()
				.Where(_ => action != null)
				.Subscribe(_ =>
				{
					action();
				});

			playableDirector.Stop();
			playableDirector.Play();
		}


		public int TotalScore()
		{
			// The 1f factors make the arithmetic float, so the ratio can be fractional and the
			// product is not computed in int. The cast truncates toward zero: points 3 and 4 with
			// a ratio of 0.5 give 6, and a result of 2.9 would become 2.
			return (int)((SoybeanScreeningPointUseCase.Point * 1f) * (CentrifugationPointUseCase.Point * 1f) * Constants.TotalPointRaito);
		}

		TimelineName.ResultCentrifugation ShowTimelineName()
		{
			// Show1 is the default below the Middle threshold. High is tested first, so a total
			// that meets both thresholds gets Show3.
			var target = TimelineName.ResultCentrifugation.Show1;

			if (TotalScore() >= Constants.Centrifugation.TotalScoreThreshold_High)
			{
				target = TimelineName.ResultCentrifugation.Show3;
			}
			else if (TotalScore() >= Constants.Centrifugation.TotalScoreThreshold_Middle)
			{
				target = TimelineName.ResultCentrifugation.Show2;
			}



			return target;
		}

		public string AnalyticsSceneName => "result_centrifugation";

		public class Factory : DefaultPresenterFactory<ResultCentrifugationPresenter>
		{
			protected override void Initialize(ResultCentrifugationPresenter instance)
			{
				base.Initialize(instance);
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.ResultCentrifugation, ResultCentrifugation>.Factory().Create();
				instance.SoybeanScreeningPointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "SoybeanScreeningResult");
				instance.SoybeanScreeningPointUseCase.Load();
				instance.CentrifugationPointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "Centrifugation");
				instance.CentrifugationPointUseCase.Load();
				instance.TotalHighScoreUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "CentrifugationTotalHighScore");
				instance.TotalHighScoreUseCase.Load();
				instance.PointUseCase = new PointUseCase.Factory().Create(Constants.KeyValueSavePath, "CentrifugationTotal");
				instance.LoadPoint();
			}
		}
	}
}
