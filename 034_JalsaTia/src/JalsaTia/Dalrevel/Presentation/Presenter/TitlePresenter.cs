/*
 * Drives the title scene. The nested factory creates the use cases the presenter relies on, then
 * loads the stored total point. StartScene starts the looping main BGM and two subscriptions. Each
 * subscription calls the EventActivator singleton's Activate: one fires when the Show timeline
 * stops, the other when the additively loaded store scene is unloaded. Tap handlers transition to
 * Menu or Skill, open the store over this scene, or stop music and load a pavilion. The escape-key
 * check, the rank lookup and the class binding all read that shared use-case state.
 */
using System;
using CAFU.Core.Application.Constants;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using Domain.Model;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.ParentalGate.Presentation.View;
using Domain.Constant;
using JalsaTia.Dalrevel.Application;
using Domain.UseCase;
using JalsaTia.Dalrevel.Data.Entity;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using UnityEngine;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    /// <summary>タイトルシーンの Presenter（MVP の Presentation層 の Presenter）</summary>
    public class TitlePresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Title, TimelineEntity.Title>, IPresenter
    {
        /// <summary>ファクトリ</summary>
        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            protected override void Initialize(TitlePresenter instance)
            {
                // The base initialization runs first, then each use-case property is filled. The
                // private Initialize is called last because it reads TotalPointUseCase, which
                // would still be null if it ran earlier.
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, TimelineEntity.Title>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.BackSceneUseCase = new BackSceneUseCase.Factory().Create();
                instance.RankUseCase = new RankUseCase.Factory().Create();
                // The point use case is bound to the KVS path constant and the "TotalPoint" key,
                // and GetCurrentRankModel later reads its Point.
                instance.TotalPointUseCase = new PointUseCase.Factory().Create(Application.Constants.KVSPath, "TotalPoint");
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
                instance.Initialize();
            }
        }

        /// <summary>初期化処理</summary>
        private void Initialize()
        {
            // Loads the saved total so that TotalPointUseCase.Point holds the stored value before
            // any rank is requested.
            TotalPointUseCase.Load();
        }

        /// <summary>シーンを開始させ、ドキュメントを開いた時に実行</summary>
        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain, isLoop: true);
            StartObservingShowTimelineStopped();
            StartObservingUnloadStoreScene();
        }

        /// <summary>Show Playable のストップ処理の終了を UniRx で監視開始</summary>
        private void StartObservingShowTimelineStopped()
        {
            this.GetPlayableDirector(TimelineName.Title.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                });
        }

        /// <summary>ストアシーンをアンロードした時の UniRx での監視を開始</summary>
        private void StartObservingUnloadStoreScene()
        {
            // Pairs with OnTapButtonStore: the store is loaded over the title. When the store
            // unloads, for example through the store's back button after its Hide timeline stops,
            // activation is restored.
            OnUnloadTitleParentSceneAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                });
        }

        /// <summary>ストアシーンをアンロードした時を IObservable で監視</summary>
        private IObservable<Unit> OnUnloadTitleParentSceneAsObservable()
        {
            // The store scene's unload stream is mapped to Unit because subscribers only need the
            // moment of unloading, not its payload.
            return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Store.GetFullQualifiedSceneName())
                .AsUnitObservable();
        }

        /// <summary>スタートボタンをタップした時に実行</summary>
        public void OnTapButtonStart()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        /// <summary>ボタンクラスのタップ</summary>
        public void OnTapButtonSkill()
        {
            // The flag is set before the transition starts, so it is already true when the Skill
            // scene is reached.
            BackSceneUseCase.BackTitleScene = true;
            TransitionUseCase.Transition(SceneName.Skill.GetFullQualifiedSceneName());
        }
        
        /// <summary>ストアボタンをタップ</summary>
        public void OnTapButtonStore()
        {
            // Additive mode keeps the title loaded under the store. Until the store unloads,
            // LoadedStoreScene reports true and EnableEscapeKey reports false.
            RoutingUseCase.LoadScene<SceneName>(SceneName.Title_Store, UnityEngine.SceneManagement.LoadSceneMode.Additive);
        }

        /// <summary>パビリオンボタンをタップ</summary>
        public void OnTapButtonPavilion()
        {
            // The title BGM is stopped before the pavilion load begins.
            this.StopMusic();
            PavilionLoaderUseCase.Load(ProjectName.Cafu);
        }

        /// <summary>エスケープキーが有効になっているか</summary>
        public bool EnableEscapeKey()
        {
            // Returns true only when neither overlay scene is loaded. For example, with the store
            // loaded, the OR is true and the result is false.
            return !(LoadedStoreScene() || LoadedTitleAdvertiseScene());
        }

        /// <summary>現在のランク情報を取得</summary>
        public IRankModel GetCurrentRankModel()
        {
            return RankUseCase.GetCurrentRankModel(TotalPointUseCase.Point);
        }

        /// <summary>現在のクラスを設定</summary>
        public void SetCurrentClass(Animator classAnimator)
        {
            // Binds the given Animator to the playable asset named "ShowClass" in the Show
            // timeline, so that track animates the chosen class.
            TimelineUseCase.SetGenericBindingByPlayableAssetName(TimelineName.Title.Show, "ShowClass", classAnimator);
        }

        /// <summary>ストアシーンがロード中か</summary>
        private bool LoadedStoreScene()
        {
            return RoutingUseCase.HasLoaded(SceneName.Title_Store.GetFullQualifiedSceneName());
        }
        
        /// <summary>タイトルアドバタイズがロード中か</summary>
        private bool LoadedTitleAdvertiseScene()
        {
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }
        
        /// <summary>BGM 用の UseCase</summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        
        /// <summary>Timeline 用の UseCase</summary>
        public ITimelineUseCase<TimelineName.Title, TimelineEntity.Title> TimelineUseCase { get; private set; }
        
        /// <summary>ルーティング用の UseCase</summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        /// <summary>トランジションの UseCase</summary>
        private TransitionUseCase TransitionUseCase { get; set; }
        
        /// <summary>戻るシーンの UseCase</summary>
        private BackSceneUseCase BackSceneUseCase { get; set; }
        
        /// <summary>ランクの UseCase</summary>
        private RankUseCase RankUseCase { get; set; }
        
        /// <summary>ポイントの UseCase</summary>
        private PointUseCase TotalPointUseCase { get; set; }
        
        /// <summary>パビリオンローダー用の UseCase</summary>
        private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

        /// <summary>Analytics の送信先のシーン名</summary>
        public string AnalyticsSceneName
        {
            get
            {
                return "title";
            }
        }
    }
}
