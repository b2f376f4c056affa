/*
 * Runs the prepare scene. On start it logs a show event, disables multi-touch, plays the main
 * music and builds the sushi list from the target fish models. When the presenter signals that
 * preparation has ended, it stops this object's AudioSource, sets the volume to 0.1 and plays the
 * Finish timeline. When that timeline's graph stops, it moves to the finish scene.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Data.Entity;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Elnotra.Presentation.View.Prepare
{
	public class Controller : Controller<Controller, PreparePresenter, PreparePresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			// アナリティクスにすし作り開始画面が表示されたことを送信します
			FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow("prepare");

			// 多段タップ防止します
			Input.multiTouchEnabled = false;

			// 音楽を再生します
			this.GetPresenter().PlayMusic(MusicName.Main, true, true);

			// すしリストを作成し子アイテムとして構築
			this.GetPresenter().DeterminatePrepareSushiList(this.Presenter.GetTargetFishModelList());

			// 準備が終了した場合に補助音の停止処理を登録します
			this
				.GetPresenter()
				.OnEndPrepareAsObservable()
				.Subscribe(
					_ => {

						// サウンドボリュームを設定します
						GetComponent<AudioSource>().Stop();
						// The Finish timeline is played here, so the graph-stop handler below
						// fires only after preparation ends.
						this.GetPresenter().SetVolume(0.1f);

						// タイムラインを再生します
						this
							.GetPresenter()
							.GetPlayableDirector(TimelineName.Prepare.Finish)
							.Play();
					}
				);

			// 終了処理用のタイムライン再生完了時のイベントを登録します
			this
				.GetPresenter()
				.GetPlayableDirector(TimelineName.Prepare.Finish)
				.OnGraphStopAsObservable()
				.Subscribe(
					_ => {

						// 結果表示シーンへ遷移します
						this.GetPresenter().TransitionToFinishScene();
					}
				);
		}
	}
}
