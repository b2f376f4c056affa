/*
 * Runs the result screen. StartScene starts looping music, subscribes to the show timeline's stop
 * and then plays it; when it stops, the shared EventActivator is activated. View input for the
 * background, effect type and effect drags is either passed to the background and effect use cases
 * or pushed into subjects whose observables the view reads. Finishing is a chain:
 * OnTapFinishButton asks the avatar use case to fix the bone, OnFixedAvatarBone relays that
 * through a subject, and AddAvatarRenderTexture stores the texture and plays the hide timeline,
 * whose stop additively loads the result magazine scene. Every use case and subject is assigned
 * only by the nested Factory, so an instance built any other way has them all null.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Domain.UseCase;
using JalsaTia.Belterel.Domain.Model;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using CAFU.Core.Utility;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;

namespace JalsaTia.Belterel.Presentation.Presenter
{
    // 結果画面のプレゼンター
    public class ResultPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Result, TimelineEntity.Result>, IAvatarResultPresenter
    {
        // ユースケースのプロパティ
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Result, TimelineEntity.Result> TimelineUseCase { get; private set; }
        public IRoutingUseCase RoutingUseCase { get; private set; }
        public IAvatarUseCase AvatarUseCase { get; private set; }
        public IDragCosmeticsUseCase DragCosmeticsUseCase { get; private set; }
        /// <summary>
        /// Unlike the other use cases, these three are private and reachable only through the
        /// wrapper methods below, such as GetCurrentBackgroundImage or OnTapEffectButton.
        /// </summary>
        private BackgroundUseCase BackgroundUseCase { get; set; }
        private IEffectUseCase EffectUseCase { get; set; }
        private IAvatarRenderTextureUseCase AvatarRenderTextureUseCase { get; set; }

        public string AnalyticsSceneName => "result";

        /// <summary>
        /// Pushed by OnTapBackgroundButton with no payload; it is separate from the use case's
        /// background-type stream exposed by OnChangeBackgroundAsObservable.
        /// </summary>
        private Subject<UniRx.Unit> OnShowNextBackgroundSubject { get; set; }

        // エフェクトがドラッグされたときのイベント
        public Subject<PointerEventData> OnBeginDragEffectsSubject { get; private set; }
        public Subject<PointerEventData> OnDragEffectsSubject { get; private set; }
        private Subject<PointerEventData> OnEndDragEffectsSubject { get; set; }

        /// <summary>
        /// Fed only by OnFixedAvatarBone, the step after OnTapFinishButton in the finishing chain.
        /// </summary>
        private Subject<UniRx.Unit> OnFixedAvatarBoneSubject { get; set; }

        /// <summary>
        /// Emits at most once per presenter, on the first begin-drag, because PlayedDraggingEffects
        /// is never cleared here.
        /// </summary>
        private Subject<UniRx.Unit> OnDisposeGuideEffectsSubject { get; set; }

        /// <summary>
        /// Set on the first begin-drag and never reset in this class.
        /// </summary>
        private bool PlayedDraggingEffects { get; set; }

        // 各コンポーネントの開始処理
        public void StartScene()
        {
            this.PlayMusic(
                name: MusicName.Make,
                isLoop: true,
                queue: true
            );
            // The subscription is made before Play so that the stop of the show timeline is
            // observed by the time it can occur.
            this.StartObservingFinishedShowTimeline();
            this.StartShowTimeline();
        }

        public void OnTapBackgroundButton()
        {
            this.OnShowNextBackgroundSubject.OnNext(UniRx.Unit.Default);
        }

        public void OnChangeEffecType()
        {
            this.EffectUseCase.ChangeEffectType();
        }

        public void ChangeBackgroundType()
        {
            this.BackgroundUseCase.ChangeBackgroundType();
        }

        public Sprite GetEffectsButtonImage(EffectType effectType)
        {
            return this.EffectUseCase.GetEffectsButtonImage(effectType);
        }

        public void OnBeginDragEffects(PointerEventData pointerEventData)
        {
            // Only the first drag fires the guide-disposal event; later drags just forward the
            // pointer data.
            if (!this.PlayedDraggingEffects)
            {
                this.PlayedDraggingEffects = true;
                this.OnDisposeGuideEffectsSubject.OnNext(UniRx.Unit.Default);
            }
            this.OnBeginDragEffectsSubject.OnNext(pointerEventData);
        }

        public void OnDragEffects(PointerEventData pointerEventData)
        {
            this.OnDragEffectsSubject.OnNext(pointerEventData);
        }

        public void OnEndDragEffects(PointerEventData pointerEventData)
        {
            this.OnEndDragEffectsSubject.OnNext(pointerEventData);
        }

        public void OnTapFinishButton()
        {
            // The finish button does not leave the screen itself; the flow continues only when
            // something calls OnFixedAvatarBone and later AddAvatarRenderTexture.
            this.AvatarUseCase.OnFixAvatarBone();
        }

        public void OnFixedAvatarBone()
        {
            this.OnFixedAvatarBoneSubject.OnNext(UniRx.Unit.Default);
        }

        public void AddAvatarRenderTexture(Texture texture)
        {
            // The texture is handed to the use case before the hide timeline starts, so it is
            // stored before the magazine scene can be loaded.
            this.AvatarRenderTextureUseCase.AddAvatarRenderTexture(texture);
            // Subscribing before StartHideTimeline plays ensures the stop that triggers the scene
            // load is caught; each call adds another subscription.
            this.StartObservingHideTimeline();
            this.StartHideTimeline();
        }

        public void OnTapEffectButton()
        {
            // The effect type is advanced first, so the use case's tap handling runs after the
            // type has changed.
            this.OnChangeEffecType();
            this.EffectUseCase.OnTapEffectButton();
        }

        public Texture2D GetCurrentBackgroundImage()
        {
            return this.BackgroundUseCase.GetCurrentBackgroundImage();
        }

        public Texture2D GetNextBackgroundImage()
        {
            return this.BackgroundUseCase.GetNextBackgroundImage();
        }

        public IObservable<BackgroundType> OnChangeBackgroundAsObservable()
        {
            return this.BackgroundUseCase.OnChangeBackgroundTypeAsObservable();
        }

        public IObservable<UniRx.Unit> OnShowNextBackgroundAsObservable()
        {
            return this.OnShowNextBackgroundSubject.AsObservable();
        }

        public IObservable<EffectType> OnChangeEffectsAsObservable()
        {
            return this.EffectUseCase.OnChangeEffectTypeAsObservable();
        }

        public IObservable<PointerEventData> OnBeginDragEffectsAsObservable()
        {
            return this.OnBeginDragEffectsSubject.AsObservable();
        }

        public IObservable<PointerEventData> OnDragEffectsAsObservable()
        {
            return this.OnDragEffectsSubject.AsObservable();
        }

        public IObservable<PointerEventData> OnEndDragEffectsAsObservable()
        {
            return this.OnEndDragEffectsSubject.AsObservable();
        }

        public IObservable<UniRx.Unit> OnFixedAvatarBoneAsObservable()
        {
            return this.OnFixedAvatarBoneSubject.AsObservable();
        }

        public IObservable<EffectType> OnShowEffectAsObservable()
        {
            return this.EffectUseCase.OnShowEffectAsObservable();
        }

        public IObservable<UniRx.Unit> OnDisposeGuideEffectsAsObservable()
        {
            return this.OnDisposeGuideEffectsSubject.AsObservable();
        }

        // 表示する演出の完了を購読
        private void StartObservingFinishedShowTimeline()
        {
            // Fires on every stop of the show director, and the subscription is kept for the
            // director's lifetime rather than disposed here.
            this.GetPlayableDirector(
                name: TimelineName.Result.Show
            )
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Activate();
                });
        }

        // 表示する演出を再生
        private void StartShowTimeline()
        {
            this.GetPlayableDirector(
                name: TimelineName.Result.Show
            )
            .Play();
        }

        // 終了する演出を購読
        private void StartObservingHideTimeline()
        {
            // Same pattern as the show timeline, but a stop here loads the result magazine scene.
            this.GetPlayableDirector(
                name: TimelineName.Result.Hide
            )
                .OnBehaviourStopAsObservable()
                .Subscribe(_ =>
                {
                    this.ShowResultMagazineScene();
                });
        }

        // 終了する演出を再生
        private void StartHideTimeline()
        {
            this.GetPlayableDirector(
                name: TimelineName.Result.Hide
            )
            .Play();
        }

        // 結果画面マガジンシーンを表示
        private void ShowResultMagazineScene()
        {
            // Additive mode loads the magazine scene on top of the current one, so this scene
            // stays loaded.
            this.RoutingUseCase.LoadScene(
                SceneName.Result_Magazine,
                UnityEngine.SceneManagement.LoadSceneMode.Additive
            );
        }

        // 初期化
        private void Initialize()
        {
            // Called once from the Factory after BackgroundUseCase is assigned; calling it earlier
            // would dereference null.
            this.BackgroundUseCase.InitializeBackgroundType();
        }

        // ファクトリー
        public class Factory : DefaultPresenterFactory<ResultPresenter>
        {
            /// <summary>
            /// Runs base setup, then creates each use case through its own factory and a fresh
            /// subject for every event stream, and finally calls the private Initialize.
            /// </summary>
            protected override void Initialize(ResultPresenter instance)
            {
                // The base presenter initialization runs before any use case or subject is
                // assigned.
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Result, TimelineEntity.Result>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
                instance.OnBeginDragEffectsSubject = new Subject<PointerEventData>();
                instance.OnDragEffectsSubject = new Subject<PointerEventData>();
                instance.BackgroundUseCase = new BackgroundUseCase.Factory().Create();
                instance.EffectUseCase = new EffectUseCase.Factory().Create();
                instance.AvatarRenderTextureUseCase = new AvatarRenderTextureUseCase.Factory().Create();
                instance.OnShowNextBackgroundSubject = new Subject<UniRx.Unit>();
                instance.OnEndDragEffectsSubject = new Subject<PointerEventData>();
                instance.OnFixedAvatarBoneSubject = new Subject<UniRx.Unit>();
                instance.OnDisposeGuideEffectsSubject = new Subject<UniRx.Unit>();
                // Must stay last, because it reads BackgroundUseCase, which is assigned above.
                instance.Initialize();
            }
        }
    }
}
