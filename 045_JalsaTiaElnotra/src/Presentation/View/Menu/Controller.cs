/*
 * Runs the menu scene. On start it logs a menu view event and deactivates EventActivator. It then
 * registers the movie banner tap handler, loads the banner and starts the main music. The banner
 * and EventActivator are switched on only when the menu show timeline stops. When the fishing or
 * sushi decision timeline stops, the game type is set first and the matching scene transition
 * starts after it. Every presenter call goes through GetPresenter, which returns this controller
 * singleton's MenuPresenter.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using JalsaTia.Common.Projects.Domain.Model;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Elnotra.Data.Entity;
using UnityModule;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Elnotra.Presentation.View.Menu
{
	public class Controller : Controller<Controller, MenuPresenter, MenuPresenter.Factory>
	{
		protected override void OnAwake()
		{
			base.OnAwake();

			// 多段タップ防止します
			Input.multiTouchEnabled = false;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// アナリティクスにメニューが表示されたことを送信します
			FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventShow("menu");

			// EventActivator stays off during the entrance timeline and is activated again only in
			// its stop handler below.
			EventActivator.Instance.Deactivate();

			// 動画広告の設定のイベント登録
			this.InitializeMovieAdvertisement();

			// 動画広告バナーの読み込み
			this.GetPresenter().LoadMovieAdvertise();

			// 音楽を再生します
			this.GetPresenter().PlayMusic(MusicName.Main, true, true);

			// メニュー登場タイムラインの終了時の処理を登録します
			this
				.GetPresenter()
				.GetPlayableDirector(TimelineName.Menu.Show)
				.OnBehaviourStopAsObservable()
				.Subscribe(
					_ => {
						// 動画広告バナーの設定
						this.GetPresenter().BannerMovieEnabled = true;

						EventActivator.Instance.Activate();
					}
				);

			// まぐろ釣り決定タイムラインの終了時の処理を登録します
			this
				.GetPresenter()
				.GetPlayableDirector(TimelineName.Menu.DeterminateFishing)
				.OnBehaviourStopAsObservable()
				.Subscribe(
					_ => {
						// 『まぐろ釣り』のゲームプレイ番組を指定します
						this.GetPresenter().SetGameType(GameType.Fishing);

						// シーン遷移を開始します
						this.GetPresenter().TransitionToFishingScene();
					}
				);

			// すし作り決定タイムラインの終了時の処理を登録します
			this
				.GetPresenter()
				.GetPlayableDirector(TimelineName.Menu.DeterminateSushi)
				.OnBehaviourStopAsObservable()
				.Subscribe(
					_ => {
						// 『すし作り』のゲームプレイ番組を指定します
						this.GetPresenter().SetGameType(GameType.Sushi);

						// シーン遷移を開始します
						this.GetPresenter().TransitionToSushiScene();
					}
				);
		}

		// 動画広告の設定のイベント登録
		private void InitializeMovieAdvertisement()
		{
			// The tap callback goes through OnTapMovieBanner, so on Android the presenter's
			// OnClickMovieBanner runs only after the parental gate is passed.
			this
				.GetPresenter()
				.RegisterMovieAdvertiseAction(
					"elnotra_menu_movie",
					() => this.OnTapMovieBanner(
						"menu_movie",
						() => this.GetPresenter().OnClickMovieBanner()
					),
					FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
					"menu_movie" // 上の引数のアナリティクス送信用の値と合わせましょう
				);
		}

		/// <summary>
		/// On non-Android platforms the action runs at once. On Android it becomes the gate's
		/// success callback, and triggerName is sent along with the pavilion name.
		/// </summary>
		private void OnTapMovieBanner(string triggerName, Action actionTapMovieBanner)
		{
			// Android の場合は ParentalGate を挟みます
			if (Application.platform == RuntimePlatform.Android)
			{
				// Cancelling the gate runs an empty action, so the banner action is simply
				// skipped.
				this.GetPresenter().OpenParentalGate(
					actionTapMovieBanner,
					() => { /* キャンセルの場合は何もしない */ },
					FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
					triggerName
				);
			}
			else
			{
				actionTapMovieBanner();
			}
		}
	}
}
