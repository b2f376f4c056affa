/*
 * Controls the title screen. StartScene starts the main music, subscribes to the Show director's
 * stop and plays Show. When Show stops, it pushes a Unit through the OnFinishedShowTimeline
 * subject and activates the shared EventActivator. Other code watches that subject and the routing
 * unload streams through the public observable methods. Button handlers either switch to the
 * Counter scene, load the Title_Parent notice scene additively (that scene unloads itself), or
 * stop the music and hand over to the pavilion loader. EnableEscapeKey refuses the key while an
 * overlay scene is loaded. Factory.Initialize creates every use case and the subject, so the
 * presenter must be built by it before StartScene.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Evreto.Application.Enumerate;
using static JalsaTia.Evreto.Data.Entity.TimelineEntity;
using JalsaTia.Evreto.Utility;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Playables;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.Presenter
{
    /// <summary>
    /// タイトルのプレゼンター
    /// </summary>
    public class TitlePresenter : ITimelinePresenter<TimelineName.Title, Title>,
                                  IMusicPresenter<MusicName>,
                                  IParentalGateControllablePresenter,
                                  ITitleAdvertiseLoadablePresenter
    {
        #region Properties
        /// <summary>
        /// 広告のID
        /// </summary>
        public string AdvertisementId => "evreto_title";


        /// <summary>
        /// アナリティクスのシーン名
        /// </summary>
        public string AnalyticsSceneName => "title";


        /// <summary>
        /// タイムラインユースケース
        /// </summary>
        public ITimelineUseCase<TimelineName.Title, Title> TimelineUseCase { get; private set; }


        /// <summary>
        /// バナーユースケース
        /// </summary>
        public IBannerUseCase BannerUseCase { get; private set; }


        /// <summary>
        /// 音楽ユースケース
        /// </summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }


        /// <summary>
        /// シーン遷移ユースケース
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }


        /// <summary>
        /// タイトル-広告ユースケース
        /// </summary>
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }


        /// <summary>
        /// トランジションユースケース
        /// </summary>
        private TransitionUseCase TransitionUseCase { get; set; }


        /// <summary>
        /// パビリオンローダーユースケース
        /// </summary>
        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }


        /// <summary>
        /// 表示タイムライン再生終了時のサブジェクト
        /// </summary>
        private Subject<Unit> OnFinishedShowTimeline { get; set; }
        #endregion


        #region Functions
        /// <summary>
        /// シーンを開始する
        /// </summary>
        public void StartScene()
        {
            // メイン音楽を再生する
            this.PlayMusic(MusicName.Main, true, true);

            // 表示タイムラインの再生終了を監視する
            StartObservingShowTimelineFinished();

            // 表示タイムラインを再生する
            PlayShowTimeline();
        }


        /// <summary>
        /// スタートボタンがタップされた時の処理を行う
        /// </summary>
        public void OnTapButtonStart()
        {
            // シーン遷移を行う
            TransitionUseCase.Transition(SceneName.Counter.GetFullQualifiedSceneName());
        }


        /// <summary>
        /// 親ボタンがタップされた時の処理を行う
        /// </summary>
        public void OnTapButtonParent()
        {
            // 保護者以上専用お知らせのシーンを非同期でロードする
            RoutingUseCase.LoadScene(SceneName.Title_Parent.GetFullQualifiedSceneName(), UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }


        /// <summary>
        /// パビリオンボタンがタップされた時の処理を行う
        /// </summary>
        public void OnTapButtonPavilion()
        {
            // メイン音楽を停止する
            this.StopMusic();

            // パビリオンをロードする
            PavilionLoaderUseCase.Load(JalsaTia.Common.Projects.Application.Enumerates.ProjectName.JalsaTia);
        }


        /// <summary>
        /// エスケープキーが有効か判断する
        /// </summary>
        public bool EnableEscapeKey()
        {
            // 保護者以上専用お知らせのシーンがロードされているか、タイトル-広告シーンがロードされている場合、処理を抜ける
            // ※ バナーデモが使用するシーンがエスケープキーにより終了してしまうと良くないため
            if (LoadedTitleParentScene() || LoadedTitleAdvertiseScene())
            {
                // Either overlay being loaded blocks the key. For example, after OnTapButtonParent
                // loads Title_Parent additively, HasLoaded reports it and this returns false until
                // the notice's Hide timeline unloads that scene.
                return false;
            }

            // The key is enabled only when neither Title_Parent nor Common_TitleAdvertise is
            // reported as loaded.
            return true;
        }


        /// <summary>
        /// 表示タイムラインの再生終了の監視を開始する
        /// </summary>
        public IObservable<Unit> OnFinishedShowTimelineAsObservable()
        {
            // AsObservable hides the Subject, so subscribers can only listen and cannot push
            // values. The subject is a plain Subject that does not replay, so a subscriber must
            // attach before Show stops or it misses the event. It also relies on
            // Factory.Initialize having created the subject.
            return OnFinishedShowTimeline.AsObservable();
        }


        /// <summary>
        /// 共通-ダイアログのシーンのアンロードを監視する
        /// </summary>
        public IObservable<Unit> OnUnloadCommonDialogSceneAsObservable()
        {
            // The dialog scene is matched by the literal name "Common_Dialog". AsUnitObservable
            // drops the routing payload, so subscribers learn only that the unload happened.
            return RoutingUseCase.OnUnloadSceneAsObservable("Common_Dialog").AsUnitObservable();
        }


        /// <summary>
        /// お知らせのシーンのアンロードを監視する
        /// </summary>
        public IObservable<Unit> OnUnloadTitleParentSceneAsObservable()
        {
            // The name here comes from the same GetFullQualifiedSceneName call used by
            // OnTapButtonParent to load the scene and by TitleParentPresenter to unload it. The
            // unload events match only if all three names agree.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent.GetFullQualifiedSceneName()).AsUnitObservable();
        }


        /// <summary>
        /// 表示タイムラインを再生する
        /// </summary>
        private void PlayShowTimeline()
        {
            // お知らせの表示タイムラインを再生する
            PlayableDirector playableDirector = this.GetPlayableDirector(TimelineName.Title.Show);
            // The stop subscription is created before this call in StartScene, so the OnNext and
            // Activate in its callback are not missed for this run.
            playableDirector.Play();
        }


        /// <summary>
        /// 表示タイムライン再生終了の監視を開始する
        /// </summary>
        private void StartObservingShowTimelineFinished()
        {
            // 表示タイムラインの再生終了を監視する
            this.GetPlayableDirector(TimelineName.Title.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    // 表示タイムライン再生終了のイベントを通知する
                    OnFinishedShowTimeline.OnNext(Unit.Default);

                    // イベントを発火の受け入れを可能とする
                    Singleton<EventActivator>.Instance.Activate();
                });
        }


        /// <summary>
        /// 保護者以上専用お知らせのシーンがロードされているか
        /// </summary>
        private bool LoadedTitleParentScene()
        {
            // The check uses the fully qualified name, the form the scene was loaded under in
            // OnTapButtonParent, so a load done there is detected here.
            return RoutingUseCase.HasLoaded(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }


        /// <summary>
        /// タイトル-広告シーンがロードされているか
        /// </summary>
        private bool LoadedTitleAdvertiseScene()
        {
            // Unlike Title_Parent, this scene is checked by a literal name without
            // GetFullQualifiedSceneName, so the string must equal the name it was loaded under.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }
        #endregion


        #region Classes
        /// <summary>
        /// ファクトリー
        /// </summary>
        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            /// <summary>
            /// 初期化処理を行う
            /// </summary>
            protected override void Initialize(TitlePresenter instance)
            {
                // 基底の処理を呼ぶ
                base.Initialize(instance);

                // 基本情報を設定する
                {
                    // タイムラインユースケースを取得する
                    instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, Title>.Factory().Create();


                    // バナーユースケースを取得する
                    instance.BannerUseCase = new BannerUseCase.Factory().Create();


                    // 音楽ユースケースを取得する
                    instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();


                    // シーン遷移ユースケースを取得する
                    instance.RoutingUseCase = new RoutingUseCase.Factory().Create();


                    // タイトル-広告ユースケースを取得する
                    instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();


                    // 遷移ユースケースを取得する
                    instance.TransitionUseCase = new TransitionUseCase.Factory().Create();


                    // パビリオンローダーユースケースを取得する
                    instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
                }


                // 表示タイムライン再生終了のプロパティを設定する
                instance.OnFinishedShowTimeline = new Subject<Unit>();
            }
        }
        #endregion
    }
}
