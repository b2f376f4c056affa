/*
 * Drives the title screen. StartScene plays bgm1 and deactivates the EventActivator singleton,
 * then plays the show timeline and reactivates the singleton only when that timeline stops, so
 * those events stay off during the intro. The start button moves to the Recept scene through the
 * transition use case. The pavilion button stops the music, destroys the InitializeUseCase state
 * and loads another project. LoadedTitleAdvertiseScene asks routing whether the title advertise
 * scene is present. The factory assigns all eight use cases, including banner and advertise, and
 * then calls the empty Initialize.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolraRio.Domain.Enumerates;
using static JalsaTia.SolraRio.Domain.Enumerates.TimelineName;
using JalsaTia.SolraRio.Domain.UseCase;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.SolraRio.Presentation.Presenter
{
    /// <summary>
    /// タイトル画面Presenter
    /// </summary>
    public class TitlePresenter : IMusicPresenter<MusicName>, IParentalGateControllablePresenter, ITimelinePresenter<Title, SolraRio.Data.Entity.TimelineEntity.Title>, ITitleAdvertiseLoadablePresenter
    {
        /// <summary>
        /// TimelineUseCaseを取得する
        /// </summary>
        public ITimelineUseCase<Title, SolraRio.Data.Entity.TimelineEntity.Title> TimelineUseCase { get; private set; }

        /// <summary>
        /// Music Use Case.
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase
        {
            get;
            private set;
        }
        /// <summary>
        /// Transition Use Case.
        /// </summary>
        TransitionUseCase TransitionUseCase
        {
            get;
            set;
        }
        /// <summary>
        /// ルーティングUseCase
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }
        /// <summary>
        /// バナーUseCase
        /// </summary>
        public IBannerUseCase BannerUseCase { get; private set; }
        /// <summary>
        /// タイトル広告UseCase
        /// </summary>
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }
        /// <summary>
        /// 関連アプリ一覧用ローダーUseCase
        /// </summary>
        IPavilionLoaderUseCase PavilionLoaderUseCase
        {
            get;
            set;
        }
        /// <summary>
        /// シーン名
        /// </summary>
        public string AnalyticsSceneName => "title";
        /// <summary>
        /// Initialize Use Case.
        /// </summary>
        InitializeUseCase InitializeUseCase
        {
            get;
            set;
        }
        /// <summary>
        /// シーンを開始する
        /// </summary>
        public void StartScene()
        {
            this.PlayMusic(MusicName.bgm1, true, true);
            //ユニティーの時にアクティベートしないためのものです
            Singleton<EventActivator>.Instance.Deactivate();
            // The show timeline starts only after the activator is switched off, so nothing it
            // controls reacts during the intro.
            PlayShowTimeline();
        }

        /// <summary>
        /// ショータイムラインを再生する
        /// </summary>
        void PlayShowTimeline()
        {
            // The stop handler is attached before Play so that the reactivation cannot be missed.
            var director = this.GetPlayableDirector(Title.Show);
            // Timelineが再生終了したら、オブジェクト演出させる
            director.OnBehaviourStopAsObservable().Subscribe(_ =>
            {
                // This is the only place where the activator is turned back on, so if the show
                // timeline never stops, the title objects stay inactive.
                Singleton<EventActivator>.Instance.Activate();
            });
            // Timelineを再生する。
            director.Play();
        }

        /// <summary>
        /// スタートボタンタップ時の処理
        /// </summary>
        public void OnTapButtonStart()
        {
            // The start button does not check whether the intro has finished, so a tap during the
            // show timeline moves straight to the Recept scene.
            TransitionUseCase.Transition(SceneName.Recept.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// インタースティシャルの表示回数初期化
        /// </summary>
        void Rewind()
        {
            // This wraps the same InitializeUseCase.Rewind that ReceptPresenter calls during its
            // own initialization.
            InitializeUseCase.Rewind();
        }

        /// <summary>
        /// ソフト一覧ボタンタップ時の処理
        /// </summary>
        public void OnClickButtonPavilion()
        {
            // The music is stopped and the InitializeUseCase state is destroyed before the other
            // project loads, so nothing from this title keeps running into it.
            this.StopMusic();
            InitializeUseCase.Destroy();
            PavilionLoaderUseCase.Load(ProjectName.PavilionX);
        }

        /// <summary>
        /// タイトル広告シーンがロードされているか
        /// </summary>
        /// <returns></returns>
        public bool LoadedTitleAdvertiseScene()
        {
            // The scene is checked by a literal name rather than through the SceneName enum, so
            // the check matches only a scene loaded under exactly that name.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }

        #region Initialize
        /// <summary>
        /// Presenterの初期化処理を行う
        /// </summary>
        void Initialize()
        {

        }

        /// <summary>
        /// TitlePresenterのファクトリ
        /// </summary>
        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="instance">インスタンス</param>
            protected override void Initialize(TitlePresenter instance)
            {
                // The base factory setup runs before the use cases are attached, as in the other
                // presenter factories.
                base.Initialize(instance);
                instance.TimelineUseCase = new TimelineUseCase<Title, SolraRio.Data.Entity.TimelineEntity.Title>.Factory().Create();
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
                instance.InitializeUseCase = new InitializeUseCase.Factory().Create();

                // Initialize is empty here, but it runs last so that it could use every use case
                // assigned above.
                instance.Initialize();
            }
        }
        #endregion
    }
}
