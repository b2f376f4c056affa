/*
 * Runs the title scene. The nested Factory creates every use case, assigns it to a new presenter
 * and then calls Initialize, which asks the avatar use case for a sample avatar. StartScene must
 * come after that, because each use case is null until the factory has assigned it. StartScene
 * plays the title music, subscribes to two events and then plays the Show timeline. The first
 * event is the unload of Title_Parent and the second is the stop of the Show timeline; both call
 * EventActivator.Instance.Activate. The button handlers either load the base package pavilion,
 * load the parent scene additively, or move on to the Friend scene.
 */
using System;
using UnityEngine;
using UnityModule;
using UniRx;
using UnityEngine.Playables;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Domain.Model;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Advertise.Domain.UseCase;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Belterel.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Presentation.Presenter.Component;

namespace JalsaTia.Belterel.Presentation.Presenter
{
    public class TitlePresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<TimelineName.Title, TimelineEntity.Title>,
        IParentalGateControllablePresenter,
        ITitleAdvertiseLoadablePresenter,
        IAvatarResultPresenter
    {
        // イベント
        public UniRx.Subject<PointerEventData> OnBeginDragEffectsSubject { get; } = new UniRx.Subject<PointerEventData>();
        public UniRx.Subject<PointerEventData> OnDragEffectsSubject { get; } = new UniRx.Subject<PointerEventData>();

        // UseCase
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Title, TimelineEntity.Title> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IBannerUseCase BannerUseCase { get; private set; }
        public ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }
        public IAvatarUseCase AvatarUseCase { get; private set; }

        // 解析用識別名
        public string AnalyticsSceneName => "title";

        // 専用のUseCase
        TransitionUseCase TransitionUseCase { get; set; }
        IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }
        IFriendUseCase FriendUseCase { get; set; }

        // 開始
        public void StartScene()
        {
            this.PlayMusic(MusicName.Title, true, true);

            // Both subscriptions are made before StartShowTimeline calls Play, so a stop of the
            // Show timeline is observed even if it follows soon after playback begins.
            StartObservingUnloadedTitleParentScene();
            StartObservingFinishedShowTimeline();
            StartShowTimeline();
        }

        // パビリオンボタンをタップした時の処理
        public void OnTapPavilionButton()
        {
            // Music is stopped first, so the title music does not keep playing while the pavilion
            // for ProjectName.BasePackage loads.
            this.StopMusic();
            PavilionLoaderUseCase.Load(ProjectName.BasePackage);
        }

        // 保護者ボタンをタップした時の処理
        public void OnTapParentButton()
        {
            LoadTitleParentScene();
        }

        // スタートボタンをタップした時の処理
        public void OnTapStartButton()
        {
            TransitionToNextScene();
        }

        // （デバッグ用）ハート数を更新
        public void DebugUpdateHeartCount(int step)
        {
            FriendUseCase.UpdateHeartCount(step);
        }

        // このSceneで表示するSceneがすべてLoadされているか
        public bool LoadedAdditiveScene()
        {
            // This is an OR of the two checks. If only Common_TitleAdvertise is loaded it returns
            // true, and it returns false only when neither scene is loaded.
            return LoadedTitleParentScene() || LoadedTitleAdvertiseScene();
        }

        // （デバッグ用）ハート数が変更された時に通知
        public IObservable<int> DebugOnChangeHeartCountAsObservable()
        {
            return FriendUseCase.OnChangeHeartCountAsObservable();
        }

        // Title_Parentがロード済みかどうか
        bool LoadedTitleParentScene()
        {
            return RoutingUseCase.HasLoaded(SceneName.Title_Parent);
        }

        // Common_TitleAdvertiseがロード済みかどうか
        bool LoadedTitleAdvertiseScene()
        {
            // This scene is named by a literal string, not by a SceneName value, so renaming that
            // scene means editing this string.
            return RoutingUseCase.HasLoaded("Common_TitleAdvertise");
        }

        // Title_Parentがアンロードされた時の処理を定義
        void StartObservingUnloadedTitleParentScene()
        {
            // The subscription is not stored or disposed. Every unload of Title_Parent, such as
            // after the parent button loads it, triggers Activate, and each extra call of this
            // method adds another handler.
            RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Title_Parent)
                .Subscribe(_ => EventActivator.Instance.Activate());
        }

        // タイトル演出が表示され終わった時の処理を定義
        void StartObservingFinishedShowTimeline()
        {
            // This must use the same director as StartShowTimeline. Otherwise the stop being
            // watched would not belong to the timeline that is played.
            this.GetPlayableDirector(TimelineName.Title.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ => EventActivator.Instance.Activate());
        }

        // タイムラインを開始する
        void StartShowTimeline()
        {
            this.GetPlayableDirector(TimelineName.Title.Show).Play();
        }

        // 保護者シーンをロードする
        void LoadTitleParentScene()
        {
            // Additive mode keeps the title scene loaded under the parent scene. When the parent
            // scene later unloads, the handler from StartObservingUnloadedTitleParentScene fires.
            RoutingUseCase.LoadScene(
                SceneName.Title_Parent,
                UnityEngine.SceneManagement.LoadSceneMode.Additive
            );
        }

        // 次のSceneに遷移する
        void TransitionToNextScene()
        {
            // The Friend scene is passed by its fully qualified name, as the transition use case
            // expects.
            TransitionUseCase.Transition(SceneName.Friend.GetFullQualifiedSceneName());
        }

        // 初期化
        void Initialize()
        {
            // This runs from Factory.Initialize only after every use case is assigned, so
            // AvatarUseCase is already set.
            AvatarUseCase.SampleMakedAvatar();
        }


        public class Factory : DefaultPresenterFactory<TitlePresenter>
        {
            // 初期化
            protected override void Initialize(TitlePresenter instance)
            {
                // The base initialization runs first, then the use cases are assigned, and
                // instance.Initialize comes last because it depends on AvatarUseCase.
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, TimelineEntity.Title>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
                instance.BannerUseCase = new BannerUseCase.Factory().Create();
                instance.AdvertiseUseCase = new TitleAdvertiseUseCase.Factory().Create();

                // The full namespace stops the name from resolving to the presenter's own
                // TransitionUseCase property, which is visible inside this nested class.
                instance.TransitionUseCase = new JalsaTia.Common.Transition.Domain.UseCase.TransitionUseCase.Factory().Create();
                instance.PavilionLoaderUseCase = new PavilionLoaderUseCase.Factory().Create();
                instance.FriendUseCase = new FriendUseCase.Factory().Create();

                instance.Initialize();
            }
        }
    }
}
