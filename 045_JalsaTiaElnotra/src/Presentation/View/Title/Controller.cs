/*
 * Sets up the title screen. On start it logs a show event, deactivates the EventActivator,
 * registers tap actions for the banner ad and the movie ad, starts loading both ads and plays the
 * main music. When the Show timeline's behaviour stops, the movie banner is enabled and the
 * EventActivator is activated; the activator is also reactivated when the parent-gate scene
 * unloads. On iOS both ad tap actions go through a parental gate with an empty second callback; on
 * other platforms they run at once. Views in this namespace reach the presenter through this
 * controller's Instance.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.Model;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Elnotra.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Presentation.Presenter;
using JalsaTia.Elnotra.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Title
{
    /// <summary>
    /// タイトル画面のコントローラー
    /// </summary>
    public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
    {
        /// <summary>
        /// 広告の配置コード
        /// </summary>
        private const string ADVERTISE_PLACE_CODE_TITLE = "elnotra_title";

        protected override void OnAwake()
        {
            base.OnAwake();
            // Set in OnAwake, ahead of OnStart, where input handling begins; it is a global Input
            // setting.
            Input.multiTouchEnabled = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Logged on every OnStart, so each load of the title scene counts as one show.
            FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventShow("title");

            // UNITY-1573の対応② : Android端末の物理バックキーでパビリオンシーンへ遷移できるようにするために他の物理バックキーのイベントを無効化しておく
            Singleton<EventActivator>.Instance.Deactivate();

            // バナー広告のアクションを設定する
            this.Presenter.RegisterAdvertiseAction(
                ADVERTISE_PLACE_CODE_TITLE,
                () =>
                {
                    // iOSの場合は保護者ゲートを表示する
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        // The banner path passes fixed identifier strings to the gate. On success
                        // it forwards to OnClickBanner; the second, empty callback does nothing.
                        this.Presenter.OpenParentalGate(
                            () =>
                            {
                                this.Presenter.OnClickBanner();
                            },
                            () =>
                            {
                            },
                            "elnotra",
                            "title");
                    }
                    else
                    {
                        // On every platform other than the iPhone player, the editor included, the
                        // tap goes straight to the presenter.
                        this.Presenter.OnClickBanner();
                    }
                },
                FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
                "title");

            // バナー広告を読み込む
            this.Presenter.LoadAdvertise();

            // Registers the movie ad's tap action before the movie ad load is requested below, the
            // same order as the banner.
            this.InitializeMovieAdvertisement();

            // 動画アドバタイズを読み込む
            this.Presenter.LoadMovieAdvertise();

            // BGMを設定する
            this.Presenter.PlayMusic(MusicName.Main, true, false);

            // タイトルのアニメーションが終わった後、動画広告をタップできるようにする
            this.Presenter.GetPlayableDirector<TimelineName.Title, TimelineEntity.Title>(TimelineName.Title.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // This flag lets BannerMovie accept taps; until the Show timeline stops, its
                    // Where filter drops every press.
                    this.Presenter.BannerMovieEnabled = true;
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);

            // 保護者ゲートのシーンが閉じられたらイベントを有効化する
            this.Presenter.OnUnloadTitleParentSceneAsObservable()
                .Subscribe(_ =>
                {
                    // Re-enables events whenever the parent-gate scene unloads; this class has no
                    // matching deactivation for that case.
                    Singleton<EventActivator>.Instance.Activate();
                })
                .AddTo(this);
        }

        /// <summary>
        /// 動画広告の処理を初期化を行う
        /// </summary>
        private void InitializeMovieAdvertisement()
        {
            // The registered action routes through OnTapMovieBanner, with "title_movie" as the
            // gate's trigger name and the presenter's OnClickMovieBanner as the action to run.
            this.Presenter.RegisterMovieAdvertiseAction(
                "elnotra_title_movie",
                () =>
                {
                    this.OnTapMovieBanner("title_movie", this.Presenter.OnClickMovieBanner);
                },
                FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
                "title_movie");
        }

        /// <summary>
        /// 動画広告がタップされた時の処理
        /// </summary>
        /// <param name="triggerName">トリガーの名前</param>
        /// <param name="actionTapMovieBanner">動画広告タップされた時の処理</param>
        private void OnTapMovieBanner(string triggerName, Action actionTapMovieBanner)
        {
            // iOSの場合は保護者ゲートを表示する
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // Unlike the banner path, this call passes the pavilion name from analytics
                // together with the trigger name to the gate.
                this.Presenter.OpenParentalGate(
                    actionTapMovieBanner,
                    () =>
                    {
                    },
                    FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.GetPavilionName(),
                    triggerName);
            }
            else
            {
                // Runs the tap action directly, with no gate.
                actionTapMovieBanner();
            }
        }
    }
}
