/*
 * Runs the pour-lorvora scene by wiring presenter events and timeline director events into one
 * chain at start. Opening the package plays OpenLorvoraPost, whose end plays GrabLorvoraPre, and
 * grabbing all of it plays GrabLorvoraPost. A correct fill replays ToggleContent or Finish
 * depending on the current person. Finish pauses the timer, then logs the score and ends the game,
 * and the end of ToggleContent_ToggleTrigger moves to the next scene. All subscriptions are made
 * before RunInitialProcess, between deactivating and reactivating the shared EventActivator.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
	/// <summary>
	/// コントローラー
	/// </summary>
	public class Controller : Controller<Controller, PourLorvoraPresenter, PourLorvoraPresenter.Factory>
	{
		/// <summary>
		/// 人 : シスコーンを注ぎ終わった後のタイムライン
		/// </summary>
		private static readonly Dictionary<PersonType, TimelineName.PourLorvora> TIMELINE_AFTER_POURED_MAP = new Dictionary<PersonType, TimelineName.PourLorvora>
		{
			{ PersonType.Father, TimelineName.PourLorvora.ToggleContent },
			{ PersonType.Mother, TimelineName.PourLorvora.ToggleContent },
			{ PersonType.Brother, TimelineName.PourLorvora.Finish }
		};

		/// <summary>
		/// Assigned in the inspector; the guidance source gets its clip swapped per person, while
		/// the two failure sources play their preset clips together on overflow.
		/// </summary>
		[SerializeField]
		private AudioSource guidanceAudioSource;
		private AudioSource GuidanceAudioSource => this.guidanceAudioSource;
		[SerializeField]
		private AudioSource failureSEAudioSource;
		private AudioSource FailureSEAudioSource => this.failureSEAudioSource;
		[SerializeField]
		private AudioSource failureVoiceAudioSource;
		private AudioSource FailureVoiceAudioSource => this.failureVoiceAudioSource;

		protected override void OnStart()
		{
			base.OnStart();

			// Events stay deactivated for the whole setup and are reactivated only at the end of
			// this method, once all handlers are subscribed.
			Singleton<EventActivator>.Instance.Deactivate();
			FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventShow("pour_lorvora");

			// Evaluation is initialized before any handler can fire, and the Morning track started
			// next is replaced by Cook once the initial process has run.
			this.GetPresenter().InitializeEvaluation();
			// BGMをかける
			this.GetPresenter().PlayMusic(MusicName.Morning);

			#region 音周り
			// Start演出終わったら人が変わるたびに音声再生
			this.GetPresenter().OnEndStartAsObservable().SelectMany(_ => this.GetPresenter().OnChangePersonAsObservable()).Subscribe(personType => {
				// 現在の人の音声をかける
				this.GuidanceAudioSource.clip = this.GetPresenter().GetGuidanceVoice();
				// Because of SelectMany, person changes are voiced only after the start effect has
				// ended; the clip is swapped before Play so it matches the person just switched
				// to.
				this.GuidanceAudioSource.Play();
			}).AddTo(this);
			// オーバーフローした
			this.GetPresenter().OnOverflowAsObservable().Subscribe(_ => {
				this.FailureSEAudioSource.Play();
				this.FailureVoiceAudioSource.Play();
			});
			#endregion

			// シスコーンパッケージを開ける
			this.GetPresenter().OnLorvoraPackageOpen().Subscribe(_ => this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.OpenLorvoraPost).Play());
			// 開け終わったらシスコーンパッケージを掴む
			this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.OpenLorvoraPost).OnGraphStopAsObservable()
			.Subscribe(_ => this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.GrabLorvoraPre).Play());
			// パッケージ全部掴んだ
			this.GetPresenter().OnLorvoraPackageGrabAll().Subscribe(_ => this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.GrabLorvoraPost).Play());
			// 切り替え演出開始
			this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.ToggleContent).OnGraphStartAsObservable()
			.Subscribe(_ => this.GetPresenter().OnToggleStart());
			// 切り替え演出終了
			this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.ToggleContent).OnBehaviourStopAsObservable()
			.Subscribe(_ => this.GetPresenter().OnToggleFinish());
			
			// "一定量が満たされた"シグナル受け取ったら
			this.GetPresenter().OnStopFillingCorrectlyAsObservable().Subscribe(_ => {
				// Brother leads to Finish, and Father and Mother lead to ToggleContent; a person
				// type missing from the map throws on lookup. Stopping first makes Play restart
				// the timeline from its beginning.
				TimelineName.PourLorvora timelineName = TIMELINE_AFTER_POURED_MAP[this.GetPresenter().GetCurrentPersonType()];
				// 一度止める
				this.GetPresenter().GetPlayableDirector(timelineName).Stop();
				// 再生し直す
				this.GetPresenter().GetPlayableDirector(timelineName).Play();
			});

			// 終了演出が始まったらタイマーを止める
			this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.Finish).OnBehaviourPlayAsObservable()
			.Subscribe(_ => this.GetPresenter().PauseTimer());
			// 終了演出が終わったらスコアを送ってゲームオーバー
			this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.Finish).OnBehaviourStopAsObservable()
			.Subscribe(_ => {
				// The cast to long drops any fraction, so 12.7 seconds would be logged as 12.
				FirebaseAnalytics<JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventScore("pour_lorvora", (long)this.GetPresenter().GetSeconds());
				this.GetPresenter().GameOver();
			});

			// 次のシーンへ
			this.GetPresenter().GetPlayableDirector(TimelineName.PourLorvora.ToggleContent_ToggleTrigger).OnGraphStopAsObservable()
			.Subscribe(_ => this.GetPresenter().Proceed());

			// Runs after every subscription above, so whatever it triggers reaches them.
			this.GetPresenter().RunInitialProcess();

			this.GetPresenter().PlayMusic(MusicName.Cook);
			Singleton<EventActivator>.Instance.Activate();
		}
	}
}
