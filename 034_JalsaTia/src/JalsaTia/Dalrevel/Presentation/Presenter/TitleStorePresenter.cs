/*
 * Drives the store scene that the title loads additively. The factory assigns the use cases and
 * sets the page state to 1. StartScene starts the looping main BGM, plays the Show timeline, and
 * reactivates events through the EventActivator singleton when Show stops. The page is a single
 * integer that OnTapButtonNext raises and OnPageChangeObservable reports. Backing out plays the
 * Hide timeline and unloads the scene once Hide stops, which the title presenter observes to
 * restore activation.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Dalrevel.Application.Enumerate;
using JalsaTia.Dalrevel.Data.Entity;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using JalsaTia.Dalrevel.Presentation.View.Coat;
using UnityEngine;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;
using UnityModule;

namespace JalsaTia.Dalrevel.Presentation.Presenter
{
    /// <summary>タイトルストアシーンの Presenter（MVP の Presentation層 の Presenter）</summary>
    public class TitleStorePresenter : IBackButtonPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.TitleStore, TimelineEntity.TitleStore>, IParentalGateControllablePresenter, IFirebaseAnalyticsPresenter, IPresenter
    {
        /// <summary>戻るボタンが押せるかどうか</summary>
        public bool ButtonBackEnabled { get; set; } = true;

        /// <summary>ファクトリ</summary>
        public class Factory : DefaultPresenterFactory<TitleStorePresenter>
        {
            protected override void Initialize(TitleStorePresenter instance)
            {
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TitleStore, TimelineEntity.TitleStore>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.PageUseCase = new GenericStateUseCase<int>.Factory().Create();
                // Initialize runs after PageUseCase is assigned, since it writes the first page
                // into it.
                instance.Initialize();
            }
        }

        /// <summary>初期化処理</summary>
        private void Initialize()
        {
            // Pages are numbered from 1, so the first OnTapButtonNext moves to page 2.
            PageUseCase.Change(1);
        }

        /// <summary>シーンを開始させ、ドキュメントを開いた時に実行</summary>
        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain, isLoop: true);

            // Show is played explicitly here, and the stop subscription below is attached to the
            // same director.
            this.GetPlayableDirector(TimelineName.TitleStore.Show).Play();
            this.GetPlayableDirector(TimelineName.TitleStore.Show)
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                });
        }
        
        /// <summary>ページが切り替わった時の通知を IObservable で流す</summary>
        public IObservable<int> OnPageChangeObservable()
        {
            // Streams the page values set through PageUseCase.Change, including those set by
            // OnTapButtonNext.
            return PageUseCase.OnChangeAsObservable();
        }

        /// <summary>次へボタンをタップ時に実行</summary>
        public void OnTapButtonNext()
        {
            // Reads the current page and writes it plus one, so page 3 becomes 4.
            PageUseCase.Change(PageUseCase.GetCurrent() + 1);
        }

        /// <summary>現在のページを返す</summary>
        public int GetPage()
        {
            return PageUseCase.GetCurrent();
        }
        
        /// <summary>外部リンクボタンをタップ</summary>
        public void OnTapButtonExternalLink()
        {
            UnityEngine.Application.OpenURL("https://shop.example/");
        }

        /// <summary>戻るボタンをタップ時に実行</summary>
        public void OnTapButtonBack()
        {
            CloseScene();
        }

        /// <summary>シーンを閉じる</summary>
        private void CloseScene()
        {
            // The stop subscription is attached before Hide plays so the stop cannot be missed.
            // Take(1) ends it after the first stop, so the scene is unloaded once per close.
            this.GetPlayableDirector(TimelineName.TitleStore.Hide)
                .OnBehaviourStopAsObservable()
                .Take(1)
                .Subscribe(_ =>
                {
                    // Unloading Title_Store is the event TitlePresenter's unload observer waits
                    // for.
                    RoutingUseCase.UnloadScene<SceneName>(SceneName.Title_Store);
                });

            this.GetPlayableDirector(TimelineName.TitleStore.Hide).Play();
        }

       /// <summary>BGM 用の UseCase</summary>
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        
        /// <summary>Timeline 用の UseCase</summary>
        public ITimelineUseCase<TimelineName.TitleStore, TimelineEntity.TitleStore> TimelineUseCase { get; private set; }
        
        /// <summary>ルーティング用の UseCase</summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }
        
        /// <summary>ページ状態管理の UseCase</summary>
        private GenericStateUseCase<int> PageUseCase { get; set; }

        /// <summary>Analytics の送信先のシーン名</summary>
        public string AnalyticsSceneName
        {
            get
            {
                return "title_store";
            }
        }
    }
}
