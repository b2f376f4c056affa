/*
 * Turns UI drag events on this object into begin and end notifications, and makes the object
 * follow the pointer while it is dragged. Every subscription is made in OnEnable and ended by
 * TakeUntilDisable, so each enabled period has one set. Events that arrive while the time scale is
 * zero are dropped, so a drag released during a pause sends no end notification.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UniRx.Toolkit;
using CAFU.Core.Presentation.View;
using CAFU.Domain.Repository;
using CAFU.Flow.Domain.Model;
using CAFU.Flow.Domain.Repository;
using CAFU.Flow.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Utility;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.Prototype.View.SoybeanScreening
{
    /// <summary>
    /// 大豆 ドラッグハンドラー
    /// </summary>
    public class SoybeanDragHandler : UIBehaviour, IView
    {
        private RectTransform rectTransform => GetComponent<RectTransform>();
        private RectTransform parentRectTransform => transform.parent.GetComponent<RectTransform>();

        private ISubject<Unit> beginDraggingSubject = new Subject<Unit>();
        private ISubject<Unit> endDraggingSubject = new Subject<Unit>();

        /// <summary>
        /// ドラッグ開始イベント
        /// </summary>
        public IObservable<Unit> BeginDraggingAsObservable => beginDraggingSubject;

        /// <summary>
        /// ドラッグ終了イベント
        /// </summary>
        public IObservable<Unit> EndDraggingAsObservable => endDraggingSubject;


        /// <summary>
        /// Subscribing here rather than in Start means that re-enabling the handler, as
        /// Soybean.Initialize does, restores the streams.
        /// </summary>
        protected override void OnEnable()
        {
            this.OnBeginDragAsObservable()
                .TakeUntilDisable(this)
                .Where(_ => Time.timeScale > 0)
                .Subscribe(_ =>
                {
                    beginDraggingSubject.OnNext(Unit.Default);
                })
                .AddTo(this);

            this.OnDragAsObservable()
                .TakeUntilDisable(this)
                .Where(_ => Time.timeScale > 0)
                .Subscribe(UpdateDraggableObjectPosition)
                .AddTo(this);

            this.OnEndDragAsObservable()
                .TakeUntilDisable(this)
                .Where(_ => Time.timeScale > 0)
                .Subscribe(_ =>
                {
                    endDraggingSubject.OnNext(Unit.Default);
                })
                .AddTo(this);
        }

        /// <summary>
        /// ドラッグ更新
        /// </summary>
        private void UpdateDraggableObjectPosition(PointerEventData data)
        {
            Vector2 localPoint = Vector2.zero;
            // The properties call GetComponent and transform.parent on every access, so their
            // results are read once for this call.
            var rectTransform = this.rectTransform;
            var parentRectTransform = this.parentRectTransform;
            // The pointer is converted into the parent's local space, so assigning it to
            // localPosition puts the pivot under the pointer. If the conversion fails, the object
            // stays where it is.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTransform, data.position, Camera.main, out localPoint))
            {
                rectTransform.localPosition = localPoint;
            }
        }
    }
}
