/*
 * Runs the avatar make-up scene, sitting between view components and a set of use cases that the
 * nested factory creates. View input is forwarded to the use cases, and their observables are
 * passed back, some of them filtered. This input includes scroll drags, cosmetic drags, the next
 * button and guide actions. StartScene starts the music, subscribes to make-up events so each one
 * is logged, recorded and applied to the avatar, and then plays the show timeline. Tapping next
 * plays the hide timeline, and when that timeline stops the presenter moves to the sticker scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Domain.Model;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Domain.UseCase;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Belterel.Application;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Belterel.Presentation.Presenter
{
	/// <summary>
	/// Timeline calls below go through a cast of this to the timeline presenter interface, so its
	/// type arguments select the Make timelines.
	/// </summary>
	public class MakePresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Make, TimelineEntity.Make>, IAvatarMakePresenter
	{
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Make, TimelineEntity.Make> TimelineUseCase { get; private set; }
        public IAvatarUseCase AvatarUseCase { get; private set; }
        public IDragCosmeticsUseCase DragCosmeticsUseCase { get; private set; }
        public IStickersTypeUseCase StickersTypeUseCase { get; }
        /// <summary>
        /// Fixed scene label passed as the first argument of the analytics event logged in
        /// OnMakeUp.
        /// </summary>
        public string AnalyticsSceneName { get { return "make"; } }

        TransitionUseCase TransitionUseCase { get; set; }
        IAvatarTypeUseCase AvatarTypeUseCase { get; set; }
        IMakeBoxUseCase MakeBoxUseCase { get; set; }
        IScrollViewUseCase ScrollViewUseCase { get; set; }
        IMakeStatusUseCase MakeStatusUseCase { get; set; }
        IFriendUseCase FriendUseCase { get; set; }

        /// <summary>
        /// Holds the latest dragged cosmetic position. DragCosmetics writes it, and
        /// GetCurrentCosmeticsPosition and OnDragCosmeticsAsObservable read it.
        /// </summary>
        CAFU.Generics.Domain.UseCase.IGenericStateUseCase<UnityEngine.Vector3> CosmeticsPositionUseCase { get; set; }

        /// <summary>
        /// Created by the factory. FinishedAutoScroll pushes into it, and OnShowGuideAsObservable
        /// exposes it to subscribers without giving out the subject itself.
        /// </summary>
        Subject<UniRx.Unit> OnShowGuideSubject { get; set; }

        /// <summary>
        /// The make-up subscription is made before the show timeline plays, so make-up events are
        /// observed from the start of the scene.
        /// </summary>
        public void StartScene()
        {
            this.PlayMusic(MusicName.Make, true, true);

            this.StartObservingOnMakeUp();
            this.StartShowMakeBoxTimeline();
        }

        public void AddStickerModelList(IStickerModel model)
        {
            this.AvatarUseCase.AddStickerModelList(model);
        }

        public void RemoveStickerModelList(IStickerModel model)
        {
            this.AvatarUseCase.RemoveStickerModelList(model);
        }

        public void BeginDragScrollView(PointerEventData pointerEventData)
        {
            this.ScrollViewUseCase.BeginDrag(pointerEventData);
        }

        public void DragScrollView(PointerEventData pointerEventData)
        {
            this.ScrollViewUseCase.Drag(pointerEventData);
        }

        public void EndDragScrollView(PointerEventData pointerEventData)
        {
            this.ScrollViewUseCase.EndDrag(pointerEventData);
        }

        public void ReadyDragCosmetics(IMakeBoxModel makeBoxModel)
        {
            this.DragCosmeticsUseCase.ReadyDragCosmetics(makeBoxModel);
        }

        public void BeginDragCosmetics()
        {
            this.DragCosmeticsUseCase.BeginDragCosmetics();
        }

        /// <summary>
        /// Raises the pointer position by 2 on y before storing it, so (1, 3, 0) is stored as (1,
        /// 5, 0). Drag observers and GetCurrentCosmeticsPosition see the raised value, not the raw
        /// pointer position.
        /// </summary>
        public void DragCosmetics(Vector3 position)
        {
            this.CosmeticsPositionUseCase.Change(new Vector3(position.x, (position.y + 2f), position.z), false);
        }

        public void EndDragCosmetics()
        {
            this.DragCosmeticsUseCase.EndDragCosmetics();
        }

        /// <summary>
        /// Subscribing to the hide timeline's stop comes before playing it, so the stop that
        /// triggers the sticker scene transition is observed.
        /// </summary>
        public void TapNextButton()
        {
            this.StartObservingFinishedHideMakeBoxTimeline();
            this.StartHideMakeBoxTimeline();
        }

        public void FinishedAutoScroll()
        {
            // Emits one Unit to guide subscribers each time auto-scroll reports it has finished.
            this.OnShowGuideSubject.OnNext(UniRx.Unit.Default);
        }

        public void MakeForGuide(IMakeBoxModel model)
        {
            // Casts the model's Name straight to an eyes name, so the guide preview applies that
            // value as eyes whatever the model's make type is.
            this.AvatarUseCase.MakeUpForGuide((Cosmetics.EyesName)model.Name);
        }

        public void ResetMakeForGuide()
        {
            // Puts the guide preview back to the default eyes value set by MakeForGuide.
            this.AvatarUseCase.MakeUpForGuide(Cosmetics.EyesName.Default);
        }

        public bool GetIsInsideAvatar()
        {
            return this.DragCosmeticsUseCase.GetIsInsideAvatarFace();
        }

        public bool GetIsDraggingCosmetics()
        {
            return this.DragCosmeticsUseCase.GetIsDraggingCosmetics();
        }

        public bool GetIsStartableDragCosmetics(Vector3 originalPosition, Vector3 currentPosition)
        {
            return this.DragCosmeticsUseCase.GetIsStartableDragCosmetics(originalPosition, currentPosition);
        }

        public bool GetIsDraggableCosmetics(Vector3 originalPosition, Vector3 currentPosition)
        {
            return this.DragCosmeticsUseCase.GetIsDraggableCosmetics(originalPosition, currentPosition);
        }

        public bool HasBeenPlayed()
        {
            return this.FriendUseCase.HasBeenPlayed();
        }

        public Vector3 GetCurrentCosmeticsPosition()
        {
            return this.CosmeticsPositionUseCase.GetCurrent();
        }

        public List<IMakeBoxModel> GetMakeBoxModelList(MakeType makeType)
        {
            return this.MakeBoxUseCase.GetMakeBoxModelList(makeType);
        }

        public IObservable<PointerEventData> OnBeginDragScrollViewAsObservable()
        {
            return this.ScrollViewUseCase.OnBeginDragAsObservable();
        }

        public IObservable<PointerEventData> OnDragScrollViewAsObservable()
        {
            return this.ScrollViewUseCase.OnDragAsObservable();
        }

        public IObservable<PointerEventData> OnEndDragScrollViewAsObservable()
        {
            return this.ScrollViewUseCase.OnEndDragAsObservable();
        }

        public IObservable<IMakeBoxModel> OnBeginDragCosmeticsAsObservable()
        {
            return this.DragCosmeticsUseCase.OnBeginDragCosmeticsAsObservable();
        }

        public IObservable<UnityEngine.Vector3> OnDragCosmeticsAsObservable()
        {
            // Drops the zero vector. Because of the +2 y offset in DragCosmetics, a pointer at (0,
            // -2, 0) is stored as (0, 0, 0) and is not reported.
            return this.CosmeticsPositionUseCase.OnChangeAsObservable()
                                                .Where((position) => position != UnityEngine.Vector3.zero);
        }

        public IObservable<IMakeBoxModel> OnEndDragCosmeticsAsObservable()
        {
            return this.DragCosmeticsUseCase.OnEndDragCosmeticsAsObservable();
        }

        /// <summary>
        /// Make-up events come from the drag use case and carry the make box model; the overload
        /// below reports avatar sprites instead.
        /// </summary>
        public IObservable<IMakeBoxModel> OnMakeUpAsObservable()
        {
            return this.DragCosmeticsUseCase.OnMakeUpAsObservable();
        }

        /// <summary>
        /// Sprites come from the avatar use case for one make type, with makeSub passed through
        /// unchanged.
        /// </summary>
        public IObservable<UnityEngine.Sprite> OnMakeUpAsObservable(MakeType makeType, bool makeSub)
        {
            return this.AvatarUseCase.OnMakeUpAsObservable(makeType, makeSub);
        }

        public IObservable<UniRx.Unit> OnFinishedMakeAsObservable()
        {
            return this.MakeStatusUseCase.OnFinishedMakeAsObservable();
        }

        public IObservable<UniRx.Unit> OnFinishedShowMakeboxTimeline()
        {
            // Converts the ShowMakeBox director's stop notifications into Unit values with no
            // data.
            return (this as ITimelinePresenter<TimelineName.Make, TimelineEntity.Make>).GetPlayableDirector(TimelineName.Make.ShowMakeBox).OnBehaviourStopAsObservable()
                                                                                      .AsUnitObservable();
        }

        public IObservable<UniRx.Unit> OnShowGuideAsObservable()
        {
            return OnShowGuideSubject.AsObservable();
        }

        #region Methods
        /// <summary>
        /// Called from StartScene; every make-up event from the drag use case is routed to
        /// OnMakeUp.
        /// </summary>
        void StartObservingOnMakeUp()
        {
            this.DragCosmeticsUseCase.OnMakeUpAsObservable()
                                     .Subscribe(OnMakeUp);
        }

        /// <summary>
        /// First logs the result, passing the lowercased make type and a type_name parameter
        /// holding the lowercased model name. It then records the make type as done and applies the
        /// model to the avatar.
        /// </summary>
        void OnMakeUp(IMakeBoxModel makeBoxModel)
        {
            FirebaseAnalytics.Instance.LogEventResult(this.AnalyticsSceneName, true, makeBoxModel.MakeType.ToString().ToLower(),
                new FirebaseAnalytics.Parameter("type_name", makeBoxModel.Name.ToString().ToLower()));

            this.MakeStatusUseCase.Maked(makeBoxModel.MakeType);
            this.AvatarUseCase.MakeUp(makeBoxModel);
        }

        void StartShowMakeBoxTimeline()
        {
            (this as ITimelinePresenter<TimelineName.Make, TimelineEntity.Make>).GetPlayableDirector(TimelineName.Make.ShowMakeBox)
                                                                                .Play();
        }

        void StartObservingFinishedHideMakeBoxTimeline()
        {
            (this as ITimelinePresenter<TimelineName.Make, TimelineEntity.Make>).GetPlayableDirector(TimelineName.Make.HideMakeBox)
                                                                                .OnBehaviourStopAsObservable()
                                                                                .Subscribe((_) => TransitionToNextScene());
        }

        void StartHideMakeBoxTimeline()
        {
            (this as ITimelinePresenter<TimelineName.Make, TimelineEntity.Make>).GetPlayableDirector(TimelineName.Make.HideMakeBox)
                                                                                .Play();
        }

        void TransitionToNextScene()
        {
            // The target is always the sticker scene, and this runs only from the hide timeline
            // stop subscription.
            this.TransitionUseCase.Transition(SceneName.Sticker.GetFullQualifiedSceneName());
        }

        void Initialize()
        {
            // Selects the avatar type that the avatar type use case holds as current. It reads two
            // use cases, so both must already be assigned.
            this.AvatarUseCase.SelectAvatarType(this.AvatarTypeUseCase.CurrentAvatarType);
        }
        #endregion

        /// <summary>
        /// Builds a presenter with fresh use case instances from their own factories and a new
        /// guide subject.
        /// </summary>
        public class Factory : CAFU.Core.Presentation.Presenter.DefaultPresenterFactory<MakePresenter>
        {
            protected override void Initialize(MakePresenter instance)
            {
                // Base setup runs before any use case is assigned.
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Make, TimelineEntity.Make>.Factory().Create();
                instance.AvatarUseCase = new AvatarUseCase.Factory().Create();
                instance.DragCosmeticsUseCase = new DragCosmeticsUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.AvatarTypeUseCase = new AvatarTypeUseCase.Factory().Create();
                instance.MakeBoxUseCase = new MakeBoxUseCase.Factory().Create();
                instance.ScrollViewUseCase = new ScrollViewUseCase.Factory().Create();
                instance.MakeStatusUseCase = new MakeStatusUseCase.Factory().Create();
                instance.FriendUseCase = new FriendUseCase.Factory().Create();
                instance.CosmeticsPositionUseCase = new CAFU.Generics.Domain.UseCase.GenericStateUseCase<UnityEngine.Vector3>.Factory().Create();
                // The guide subject must exist before FinishedAutoScroll or
                // OnShowGuideAsObservable is used.
                instance.OnShowGuideSubject = new Subject<UniRx.Unit>();

                // Runs after all assignments because Initialize reads AvatarUseCase and
                // AvatarTypeUseCase.
                instance.Initialize();
            }
        }
    }
}
