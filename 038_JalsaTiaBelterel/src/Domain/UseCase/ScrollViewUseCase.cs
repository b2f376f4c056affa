/*
 * Relays drag events from the UI as three observable streams. Each of BeginDrag, Drag and EndDrag
 * pushes the PointerEventData it receives into its own subject, and the matching AsObservable
 * method exposes that subject. The subjects are created in Factory, so an instance made another
 * way has none to push into.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UnityEngine.EventSystems;
using UniRx;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public class ScrollViewUseCase : IScrollViewUseCase
    {
        /*****************************
         * プロパティ
         *****************************/

        #region プロパティ

        private Subject<PointerEventData> OnBeginDragSubject { get; set; }

        private Subject<PointerEventData> OnDragSubject { get; set; }

        private Subject<PointerEventData> OnEndDragSubject { get; set; }

        #endregion
        /*****************************
         * 公開メソッド
         *****************************/

        #region 公開メソッド

        public void BeginDrag(PointerEventData pointerEventData)
        {
            // Subjects do not buffer, so subscribers that attach after this call never see this
            // event.
            OnBeginDragSubject.OnNext(pointerEventData);
        }

        public void Drag(PointerEventData pointerEventData)
        {
            OnDragSubject.OnNext(pointerEventData);
        }

        public void EndDrag(PointerEventData pointerEventData)
        {
            OnEndDragSubject.OnNext(pointerEventData);
        }

        public IObservable<PointerEventData> OnBeginDragAsObservable()
        {
            // AsObservable hides the Subject, so subscribers can listen but cannot push events or
            // complete the stream themselves.
            return OnBeginDragSubject.AsObservable();
        }

        public IObservable<PointerEventData> OnDragAsObservable()
        {
            return OnDragSubject.AsObservable();
        }

        public IObservable<PointerEventData> OnEndDragAsObservable()
        {
            return OnEndDragSubject.AsObservable();
        }

        #endregion
        /*****************************
         * 非公開メソッド
         *****************************/

        #region 非公開メソッド

        private void Initialize()
        {
        }

        #endregion
        /*****************************
         * 公開クラス
         *****************************/

        #region 公開クラス

        public class Factory : DefaultUseCaseFactory<ScrollViewUseCase>
        {
            protected override void Initialize(ScrollViewUseCase instance)
            {
                base.Initialize(instance);
                // Three separate subjects keep begin, drag and end events apart, so a subscriber
                // to one never receives the others.
                instance.OnBeginDragSubject = new Subject<PointerEventData>();
                instance.OnDragSubject = new Subject<PointerEventData>();
                instance.OnEndDragSubject = new Subject<PointerEventData>();
                instance.Initialize();
            }
        }

        #endregion
    }
}
