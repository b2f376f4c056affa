/*
 * Turns UI drag events on a soybean into position updates plus two streams, begin and end, that
 * Soybean subscribes to. Only events arriving while the presenter reports play are passed on.
 * During a drag, the pointer position is mapped into the parent's local space and the object moves
 * there.
 */
using System;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Norterel.Presentation.View.SoybeanScreening
{
    public class SoybeanDragHandler : UIBehaviour, IView
    {
        #region Fields

        public IObservable<PointerEventData> BeginDraggingAsObservable => beginDraggingSubject;
        private ISubject<PointerEventData> beginDraggingSubject = new Subject<PointerEventData>();
        public IObservable<PointerEventData> EndDraggingAsObservable => endDraggingSubject;
        private ISubject<PointerEventData> endDraggingSubject = new Subject<PointerEventData>();

        #endregion

        private RectTransform rectTransform => GetComponent<RectTransform>();
        private RectTransform parentRectTransform => transform.parent.GetComponent<RectTransform>();

        /// <summary>
        /// Subscriptions are rebuilt on each enable and end on disable. Toggling enabled, as
        /// Soybean's Initialize and Dismiss do, therefore never leaves duplicate handlers.
        /// </summary>
        protected override void OnEnable()
        {
            this.OnBeginDragAsObservable()
                .Where(_ => this.GetPresenter().IsPlaying)
                .TakeUntilDisable(this)
                .Subscribe(x =>
                        {
                            beginDraggingSubject.OnNext(x);
                        }).AddTo(this);

            this.OnDragAsObservable()
                .Where(_ => this.GetPresenter().IsPlaying)
                .TakeUntilDisable(this)
                .Subscribe(UpdateDraggableObjectPosition).AddTo(this);

            this.OnEndDragAsObservable()
                .Where(_ => this.GetPresenter().IsPlaying)
                .TakeUntilDisable(this)
                .Subscribe(x =>
                            {
                                endDraggingSubject.OnNext(x);
                            }).AddTo(this);
        }

        private void UpdateDraggableObjectPosition(PointerEventData data)
        {
            // Uses the current parent, which changes once Tray.Place reparents the object. If the
            // screen point cannot be mapped into the parent rectangle, the object keeps its last
            // position.
            if(RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, data.position, Camera.main, out var localPosition))
            {
                rectTransform.localPosition = localPosition;
            }
        }
    }
}
