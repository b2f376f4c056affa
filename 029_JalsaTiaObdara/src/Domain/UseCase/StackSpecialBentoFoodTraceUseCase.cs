/*
 * Relays drag input to subscribers as two UniRx streams, one carrying each PointerEventData of a
 * drag and one signalling the drag's end. Input code calls Drag and EndDrag, and other code
 * subscribes through the two AsObservable methods. Both subjects are created only in the Factory.
 */
namespace JalsaTia.Obdara.Domain.UseCase
{
    using System;
    
    using CAFU.Core.Domain.UseCase;
    using UnityEngine.EventSystems;
    using UniRx;
    
    public class StackSpecialBentoFoodTraceUseCase : IUseCase
    {
        private Subject<PointerEventData> DragSubject { get; set; }
        private Subject<Unit> ExitDragSubject { get; set; }
    
        public StackSpecialBentoFoodTraceUseCase()
        {
        }
    
        public void Drag(PointerEventData pointerEventData)
        {
            // Pushes the event synchronously to every current subscriber, and code that subscribes
            // later does not receive it.
            DragSubject.OnNext(pointerEventData);
        }
    
        public void EndDrag()
        {
            ExitDragSubject.OnNext(Unit.Default);
        }
    
        public IObservable<PointerEventData> OnDragAsObservable()
        {
            // AsObservable hides the Subject, so subscribers can listen but cannot push their own
            // events into the stream.
            return DragSubject.AsObservable();
        }
        
        public IObservable<Unit> OnEndDragAsObservable()
        {
            return ExitDragSubject.AsObservable();
        }
    
        public class Factory : DefaultUseCaseFactory<StackSpecialBentoFoodTraceUseCase>
        {
            protected override void Initialize(StackSpecialBentoFoodTraceUseCase instance)
            {
                base.Initialize(instance);
                instance.DragSubject = new Subject<PointerEventData>();
                instance.ExitDragSubject = new Subject<Unit>();
            }
        }
    }
}
