/*
 * Drives the evaluation scene as a chain of timelines. On start it plays the evaluation music and
 * subscribes to timeline events. When the result timeline stops, the transmission-gas star
 * timeline plays. When that stops, the transport-gas star timeline plays, and when that stops, the
 * background and post-result timelines play. When the post-result timeline starts, a result voice
 * and an effect timeline chosen by the result summary play. Three seconds after it stops, the
 * finish advertise scene loads. OnStart only registers these listeners, so ShowResult has to be
 * played elsewhere for the chain to run.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.View;
using CAFU.Music.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Renbevia.Utility;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using TimelineName = JalsaTia.Renbevia.Application.Enumerates.TimelineName.Evaluation;

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.Evaluation
{
	/// <summary>
	/// Scene controller whose presenter is reached through ViewExtension.GetPresenter below.
	/// </summary>
	public class Controller : CAFU.Core.Presentation.View.Controller<Controller, EvaluationPresenter, EvaluationPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			this.GetPresenter().PlayMusic(MusicName.Evaluation, true, true);

			var timeline = this.GetPresenter().GetPlayableDirector(TimelineName.ShowResult);

			// 結果演出再生後、送出されたガスの星獲得演出開始
			timeline.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					// The star type is read again at stop time and used as a map key, so a value
					// without an entry in the map throws KeyNotFoundException.
					var timelineStar = this.GetPresenter().GetPlayableDirector(TIMELINE_NAME_MAP_TRANSMISSIONGAS[this.GetPresenter().GetStartTransmissionGas()]);
					timelineStar.Play();
				});

			// 送出されたガスの星獲得演出終了
			var timelineTransmissionGas = this.GetPresenter().GetPlayableDirector(TIMELINE_NAME_MAP_TRANSMISSIONGAS[this.GetPresenter().GetStartTransmissionGas()]);
			// This listener is attached to the timeline chosen from the star value read during
			// OnStart. The chain only continues if the timeline played above is that same
			// director.
			timelineTransmissionGas.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					// The transport-gas star timeline is chosen the same way, from
					// GetStarTransportGas at the moment the previous timeline stops.
					var timelineGasStar = this.GetPresenter().GetPlayableDirector(TIMELINE_NAME_MAP_TRANSPORTGAS[this.GetPresenter().GetStarTransportGas()]);
					timelineGasStar.Play();
				});

			// 移送されたガスの星獲得演出終了
			var timelineTransportGas = this.GetPresenter().GetPlayableDirector(TIMELINE_NAME_MAP_TRANSPORTGAS[this.GetPresenter().GetStarTransportGas()]);
			// As with the transmission-gas timeline, the listener sits on the director chosen from
			// the star value read now.
			timelineTransportGas.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					// 「評価結果-参照：評価結果②」タイムラインを開始（結果リザルトBG、ユーザー総合評価モーション他）
					var timelineBG = this.GetPresenter().GetPlayableDirector(TimelineName.ShowBG);
					// ShowBG and ShowResultPost are started together. Playing ShowResultPost also
					// fires the voice and effect handler registered below.
					timelineBG.Play();

					var timelineResultPost = this.GetPresenter().GetPlayableDirector(TimelineName.ShowResultPost);
					timelineResultPost.Play();
				});

			// 演出終了
			this.GetPresenter().GetPlayableDirector(TimelineName.ShowResultPost).OnBehaviourStopAsObservable().Delay(TimeSpan.FromSeconds(3)).Subscribe(_ =>
				{
					// Fires three seconds after every stop of ShowResultPost.
					this.GetPresenter().LoadFinishAdvertiseScene();
				});

			// 後演出の演出のブロック開始、演出結果に応じた音声再生
			var timelinePost = this.GetPresenter().GetPlayableDirector(TimelineName.ShowResultPost);
			// Runs on each play of ShowResultPost, so the voice and effect are restarted whenever
			// that timeline starts.
			timelinePost.OnBehaviourPlayAsObservable().Subscribe(_ =>
				{
					// 演出結果に応じた音声再生
					var audioSource = this.GetComponent<AudioSource>();
					// The AudioSource must be on the same GameObject as this controller, because
					// GetComponent looks only there.
					audioSource.clip = this.GetPresenter().GetResultVoice();
					audioSource.Play();

					// 後演出の演出のブロック開始、演出結果に応じた演出
					var timelineEffect = this.GetPresenter().GetPlayableDirector(TIMELINE_NAME_MAP_EVALUATION[this.GetPresenter().GetResultSummary()]);
					// The result summary picks the effect: 2 gives Effect1, 3 and 4 give Effect2,
					// and 5 and 6 give Effect3. Any other summary throws KeyNotFoundException.
					timelineEffect.Play();
				});

			// 終了広告のアクションを登録する
			var presenter = this.GetPresenter();
			// The replay and finish callbacks close over the presenter captured just above. The
			// first callback is left empty.
			this.GetPresenter().RegisterAdvertiseAction(
				"renbevia_finish",
				() =>
				{
				},
				()=>
				{
					// リプレイボタン押下時の処理（演出シーンに遷移する）
					presenter.OnButtonReplayClick();
				},
				() =>
				{
					// おわるボタン押下時の処理（パビリオンセレクト画面に遷移する）
					presenter.OnButtonFinishClick();
				},
				FirebaseAnalytics.Instance.GetPavilionName(),
				this.GetPresenter().AnalyticsSceneName
			);
		}

		/// <summary>
		/// 送出されたガスの星獲得演出毎に再生する演出のマップ
		/// </summary>
		private static readonly Dictionary<StarType, TimelineName> TIMELINE_NAME_MAP_TRANSMISSIONGAS = new Dictionary<StarType, TimelineName>()
		{
			{StarType.Star1, TimelineName.TransmissionGasResultStar1},
			{StarType.Star2, TimelineName.TransmissionGasResultStar2},
			{StarType.Star3, TimelineName.TransmissionGasResultStar3}
		};

		/// <summary>
		/// 移送されたガスの星獲得演出毎に再生する演出のマップ
		/// </summary>
		private static readonly Dictionary<StarType, TimelineName> TIMELINE_NAME_MAP_TRANSPORTGAS = new Dictionary<StarType, TimelineName>()
		{
			{StarType.Star1, TimelineName.TransportGasResultStar1},
			{StarType.Star2, TimelineName.TransportGasResultStar2},
			{StarType.Star3, TimelineName.TransportGasResultStar3}
		};

		/// <summary>
		/// 結果毎に再生する総合演出のマップ
		/// </summary>
		private static readonly Dictionary<int, TimelineName> TIMELINE_NAME_MAP_EVALUATION = new Dictionary<int, TimelineName>()
		{
			{2, TimelineName.Effect1},
			{3, TimelineName.Effect2},
			{4, TimelineName.Effect2},
			{5, TimelineName.Effect3},
			{6, TimelineName.Effect3}
		};
	}

	/// <summary>
	/// GetPresenter for every IView in this namespace.
	/// </summary>
	public static class ViewExtension
	{
		/// <summary>
		/// The view argument is ignored. The presenter always comes from the current Controller
		/// instance, so that controller must exist before any view calls this.
		/// </summary>
		public static EvaluationPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{
			return CAFU.Core.Presentation.View.Controller<Controller, EvaluationPresenter, EvaluationPresenter.Factory>.Instance.Presenter;
		}
	}
}
