/*
 * Manages dragging a cosmetic out of a scrollable list and onto the avatar's face. Callers store
 * the dragged model with ReadyDragCosmetics and use GetIsStartableDragCosmetics and
 * GetIsDraggableCosmetics to decide from pointer positions whether a drag may start. They then
 * call BeginDragCosmetics and EndDragCosmetics, while InsideAvatarFace and OutsideAvatarFace track
 * the drop target. Ending a drag over the face raises a make-up event before the end event.
 * Scroll-view pointer events are only forwarded through their own subjects, and the nested Factory
 * assigns all six subjects.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;

namespace JalsaTia.Belterel.Domain.UseCase {
    /// <summary>
    /// コスメのドラッグ中の処理を司る
    /// 
    /// ざっくりと
    /// ドロップされた場所がAvatarの位置にあるか
    /// ドラッグアンドドロップ中は、Scrollrectは使えないのでそれに関する処理郡
    /// </summary>
    public class DragCosmeticsUseCase : IDragCosmeticsUseCase {

        /// <summary>
        /// The constructor leaves every subject null, so an instance is usable only after the
        /// Factory's Initialize assigns them.
        /// </summary>
        public DragCosmeticsUseCase() {
        }

        // コスメのドラッグ開始時
        private Subject<IMakeBoxModel> OnBeginDragCosmeticsSubject { get; set; }

        // コスメのドラッグ終了時
        private Subject<IMakeBoxModel> OnEndDragCosmeticsSubject { get; set; }

        // リップが塗られた的なやつ
        private Subject<IMakeBoxModel> OnMakeUpSubject { get; set; }

        // ScrollRect用のイベントやつら
        private Subject<PointerEventData> OnBeginDragScrollRectSubject { get; set; }
        private Subject<PointerEventData> OnDragScrollRectSubject { get; set; }
        private Subject<PointerEventData> OnEndDragScrollRectSubject { get; set; }

        // めっちゃ便利なModelクラスやん
        private IMakeBoxModel MakeBoxModel { get; set; }

        // アバターの顔にドロップされた場所があるかどうか
        private bool IsInsideAvatarFace { get; set; }

        // コスメドラッグ中かどうか
        private bool IsDraggingCosmetics { get; set; }

        public void InsideAvatarFace()
        {
            IsInsideAvatarFace = true;
        }
        
        public void OutsideAvatarFace()
        {
            IsInsideAvatarFace = false;
        }

        /// <summary>
        /// Scroll events are forwarded without inspection, and subscribers decide how to handle
        /// them.
        /// </summary>
        public void BeginDragScrollView(PointerEventData pointerEventData) {
            OnBeginDragScrollRectSubject.OnNext(pointerEventData);
        }

        public void DragScrollView(PointerEventData pointerEventData) {
            OnDragScrollRectSubject.OnNext(pointerEventData);
        }

        public void EndDragScrollView(PointerEventData pointerEventData) {
            OnEndDragScrollRectSubject.OnNext(pointerEventData);
        }

        public void ReadyDragCosmetics(IMakeBoxModel makeBoxModel)
        {
            MakeBoxModel = makeBoxModel;
        }

        /// <summary>
        /// コスメのドラッグ開始
        /// 
        /// ドラッグアクティブ開始のタイミングで実行される
        /// </summary>
        public void BeginDragCosmetics()
        {
            IsDraggingCosmetics = true;
            OnBeginDragCosmeticsSubject.OnNext(MakeBoxModel);
        }   
        
        /// <summary>
        /// コスメのドラッグ終了
        /// 
        /// ドラッグ非アクティブ開始のタイミングで実行される
        /// </summary>
        public void EndDragCosmetics()
        {
            IsDraggingCosmetics = false;

            // The make-up event fires only when the face flag is set at release, and it fires
            // before the end event.
            if(IsInsideAvatarFace)
                OnMakeUpSubject.OnNext(MakeBoxModel);

            // The face flag is reset before the end event, so end subscribers that call
            // GetIsInsideAvatarFace see false, and the next drag starts from outside the face.
            OutsideAvatarFace();
            OnEndDragCosmeticsSubject.OnNext(MakeBoxModel);

        }

        public bool GetIsInsideAvatarFace()
        {
            return IsInsideAvatarFace;
        }

        public bool GetIsDraggingCosmetics()
        {
            return IsDraggingCosmetics;
        }

        public bool GetIsStartableDragCosmetics(Vector3 originalPosition, Vector3 currentPosition)
        {
            // The comparison is strict, so a movement exactly equal to the threshold distance does
            // not start a drag.
            return Constants.DISTANCE_STARTABLE_DRAG_COSMETICS < Vector3.Distance(currentPosition, originalPosition);
        }

        public bool GetIsDraggableCosmetics(Vector3 originalPosition, Vector3 currentPosition)
        {
            Vector3 cosmeticsDirectionVector = currentPosition - originalPosition;
            // Atan2 gives the movement's direction in radians from -π to π, and the factor
            // converts it to degrees; the z component is ignored.
            float angle = Mathf.Atan2(cosmeticsDirectionVector.y, cosmeticsDirectionVector.x) * (180 / Mathf.PI);
            
            // Accepts only movement strictly within plus or minus the threshold around the
            // positive x axis. For example, a move of (1, 1) gives 45 degrees and passes only if
            // the threshold exceeds 45, while a move straight left gives 180 and fails for any
            // threshold below 180.
            return -Constants.DEGREE_DRAGGABLE_COSMETICS < angle && angle < Constants.DEGREE_DRAGGABLE_COSMETICS;
        }

        public IObservable<PointerEventData> OnBeginDragScrollRectAsObservable()
        {
            return OnBeginDragScrollRectSubject.AsObservable();
        }

        public IObservable<PointerEventData> OnDragScrollRectAsObservable()
        {
            return OnDragScrollRectSubject.AsObservable();
        }

        public IObservable<PointerEventData> OnEndDragScrollRectAsObservable()
        {
            return OnEndDragScrollRectSubject.AsObservable();
        }

        public IObservable<IMakeBoxModel> OnBeginDragCosmeticsAsObservable()
        {
            return OnBeginDragCosmeticsSubject.AsObservable();
        }

        public IObservable<IMakeBoxModel> OnEndDragCosmeticsAsObservable()
        {
            return OnEndDragCosmeticsSubject.AsObservable();
        }

        public IObservable<IMakeBoxModel> OnMakeUpAsObservable()
        {
            return OnMakeUpSubject.AsObservable();
        }

        private void Initialize() {}

        public class Factory : DefaultUseCaseFactory<DragCosmeticsUseCase> {

            protected override void Initialize(DragCosmeticsUseCase instance) {
                base.Initialize(instance);
                instance.OnBeginDragCosmeticsSubject = new Subject<IMakeBoxModel>();
                instance.OnEndDragCosmeticsSubject = new Subject<IMakeBoxModel>();
                instance.OnMakeUpSubject = new Subject<IMakeBoxModel>();
                instance.OnBeginDragScrollRectSubject = new Subject<PointerEventData>();
                instance.OnDragScrollRectSubject = new Subject<PointerEventData>();
                instance.OnEndDragScrollRectSubject = new Subject<PointerEventData>();
                instance.Initialize();
            }
        }

    }
}
