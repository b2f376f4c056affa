/*
 * Declares the use case for dragging a cosmetic out of a scroll view onto the avatar face. Callers
 * report face entry and exit, scroll-view drag phases and cosmetic drag phases through the void
 * methods. They read state through the boolean getters, and subscribe to six observables that
 * carry either pointer events or the make-box model.
 */
using CAFU.Core.Domain.UseCase;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public interface IDragCosmeticsUseCase : IUseCase
    {
        void InsideAvatarFace();
        void OutsideAvatarFace();
        void BeginDragScrollView(PointerEventData pointerEventData);
        void DragScrollView(PointerEventData pointerEventData);
        void EndDragScrollView(PointerEventData pointerEventData);
        /// <summary>
        /// This is the only method taking an IMakeBoxModel, which is the type the three cosmetic
        /// streams emit.
        /// </summary>
        void ReadyDragCosmetics(IMakeBoxModel makeBoxModel);
        void BeginDragCosmetics();
        void EndDragCosmetics();
        bool GetIsInsideAvatarFace();
        bool GetIsDraggingCosmetics();
        /// <summary>
        /// コスメティックが化粧できるか否かを取得
        /// </summary>
        /// <param name="originalPosition">ドラッグ時のアバター座標(原点)</param>
        /// <param name="currentPosition">ドラッグ中のアバター座標(原点)</param>
        bool GetIsStartableDragCosmetics(Vector3 originalPosition, Vector3 currentPosition);
        /// <summary>
        /// コスメティックがドラッグできるか否かを取得
        /// </summary>
        /// <param name="originalPosition">ドラッグ時のアバター座標(原点)</param>
        /// <param name="currentPosition">ドラッグ中のアバター座標(原点)</param>
        bool GetIsDraggableCosmetics(Vector3 originalPosition, Vector3 currentPosition);
        /// <summary>
        /// The scroll-rect streams carry the same PointerEventData type that the scroll-view
        /// methods take.
        /// </summary>
        IObservable<PointerEventData> OnBeginDragScrollRectAsObservable();
        IObservable<PointerEventData> OnDragScrollRectAsObservable();
        IObservable<PointerEventData> OnEndDragScrollRectAsObservable();
        IObservable<IMakeBoxModel> OnBeginDragCosmeticsAsObservable();
        IObservable<IMakeBoxModel> OnEndDragCosmeticsAsObservable();
        IObservable<IMakeBoxModel> OnMakeUpAsObservable();
    }
}
