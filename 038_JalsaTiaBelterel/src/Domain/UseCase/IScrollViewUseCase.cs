/*
 * Declares a use case for scroll-view drag phases, where begin, drag and end each take a
 * PointerEventData and each has an observable of that type.
 */
using CAFU.Core.Domain.UseCase;
using System;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public interface IScrollViewUseCase : IUseCase
    {
        void BeginDrag(PointerEventData pointerEventData);
        void Drag(PointerEventData pointerEventData);
        void EndDrag(PointerEventData pointerEventData);
        IObservable<PointerEventData> OnBeginDragAsObservable();
        IObservable<PointerEventData> OnDragAsObservable();
        IObservable<PointerEventData> OnEndDragAsObservable();
    }
}
