/*
 * Lets the ladle be dragged from the table onto a bowl. Dragging works only while the component is
 * enabled; it starts disabled, turns on when bowl choice finishes, and pouring deactivates the
 * ladle. During a drag it stops blocking raycasts so the drop reaches the bowl beneath. Ending a
 * drag or pausing the app puts it back at its starting spot and restores raycast blocking.
 */
using JalsaTia.Velnedex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.ChoiceBowl
{
    /// <summary>
    ///     おたまをドラッグ&ドロップを使って卓上から動かせる
    /// </summary>
    public class Ladle : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// Local position taken at Start and restored after every drag or pause.
        /// </summary>
        private Vector3 OriginalPosition { get; set; }

        protected override void Start()
        {
            base.Start();

            // DragAndDropを有効化
            this.OnBeginDragAsObservable()
                .Where(_ => enabled)
                .Subscribe(_ => { GetComponent<CanvasGroup>().blocksRaycasts = false; })
                .AddTo(this);
            // Each drag event moves the ladle; the enabled check drops moves before choice
            // finishes.
            this.OnDragAsObservable()
                .Where(_ => enabled)
                .Subscribe(OnDrag)
                .AddTo(this);
            // No enabled check here, so any end-drag resets position and raycasts.
            this.OnEndDragAsObservable()
                .Subscribe(_ => { InitializePosition(); })
                .AddTo(this);
            // Disabled after subscribing; the Where filters above read enabled, so drags before
            // choice finishes are ignored.
            Disable();

            this.GetPresenter().NoodleBowlChoiceFinishAsObservable()
                .Subscribe(_ => { Enable(); })
                .AddTo(this);

            this.GetPresenter().NoodleBowlPourAsObservable()
                .Subscribe(_ => { Inactive(); })
                .AddTo(this);

            OriginalPosition = transform.localPosition;
            // Resets on every pause event, which also covers a drag cut off by the app going to
            // the background.
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Subscribe(_ => { InitializePosition(); })
                .AddTo(this);
        }

        private void Enable()
        {
            enabled = true;
        }

        private void Disable()
        {
            enabled = false;
        }

        private void Inactive()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Converts the pointer's screen position to a world point on the plane of the ladle's own
        /// rect, using Camera.main, and moves the ladle there; the conversion's return value is not
        /// checked.
        /// </summary>
        private void OnDrag(PointerEventData pointerEventData)
        {
            var worldPoint = new Vector3();
            RectTransformUtility.ScreenPointToWorldPointInRectangle(
                transform as RectTransform,
                pointerEventData.position,
                Camera.main,
                out worldPoint);
            transform.position = worldPoint;
        }

        /// <summary>
        /// Restoring blocksRaycasts makes the ladle itself receive pointer events again after a
        /// drag.
        /// </summary>
        private void InitializePosition()
        {
            transform.localPosition = OriginalPosition;
            GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
    }
}
