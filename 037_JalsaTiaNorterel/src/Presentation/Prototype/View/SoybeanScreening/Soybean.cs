/*
 * A soybean that drifts at constant speed until the player drags it. Initialize applies the
 * sprite, makes sure the mover, drag handler and disposer components exist, and turns raycasts,
 * dragging, movement and a solid collider back on. It then activates the object and subscribes to
 * drag start, drag end and external dismissal. Dropping the soybean onto a tray hands it to that
 * tray and scores it if correct. Releasing it anywhere else, or being hit by a Disposer, dismisses
 * it, which shuts off interaction and notifies the spawner.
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
using CAFU.Point.Presentation.Presenter;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using JalsaTia.Norterel.Utility;
using JalsaTia.Norterel.Presentation.Prototype.Presenter.SoybeanScreening;

namespace JalsaTia.Norterel.Presentation.Prototype.View.SoybeanScreening
{
    /// <summary>
    /// 大豆
    /// </summary>
    public class Soybean : MonoBehaviour, IView, IDismissable
    {
        public Image Image;

        private ObjectConstantMove soybeanMove;
        private SoybeanDragHandler soybeanDragHandler;

        private ObjectDisposable ObjectDisposable;

        public SoybeanModel Model { get; private set; }

        private Collider2D triggerCollider => GetComponent<BoxCollider2D>();

        private ISubject<Unit> OnDismissSubject = new Subject<Unit>();
        public IObservable<Unit> OnDismissAsObservable => OnDismissSubject;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(SoybeanModel model)
        {
            Model = model;

            Image.sprite = model.Sprite;

            soybeanMove = gameObject.AddOrGetComponent<ObjectConstantMove>();
            soybeanDragHandler = gameObject.AddOrGetComponent<SoybeanDragHandler>();
            ObjectDisposable = gameObject.AddOrGetComponent<ObjectDisposable>();
            // Any PointReceiveObject on the soybean is removed, and Unity carries out the destroy
            // at the end of the frame. This means the soybean does not carry the marker that
            // PointObject looks for on colliders it touches.
            Destroy(gameObject.AddOrGetComponent<PointReceiveObject>());

            Image.raycastTarget = true;
            soybeanDragHandler.enabled = true;
            soybeanMove.enabled = true;
            triggerCollider.enabled = true;
            // The collider starts out solid. OnDragStart turns it into a trigger while the soybean
            // is held, and Dismiss sets it back to solid.
            triggerCollider.isTrigger = false;

            gameObject.SetActive(true);

            // ドラッグ開始
            soybeanDragHandler.BeginDraggingAsObservable
                .TakeUntilDisable(this)
                .Subscribe(_ =>
                {
                    // Like the other two subscriptions here, this one also ends when the soybean
                    // is disabled.
                    OnDragStart();
                })
                .AddTo(this);

            // ドラッグ終了
            soybeanDragHandler.EndDraggingAsObservable
                .TakeUntilDisable(this)
                .Subscribe(_ =>
                {
                    OnDragEnd();
                })
                .AddTo(this);


            // 自動破棄
            ObjectDisposable.OnDismissAsObservable
                .TakeUntilDisable(this)
                .Subscribe(_ =>
                {
                    Dismiss();
                })
                .AddTo(this);
        }

        /// <summary>
        /// 禁止
        /// </summary>
        public void Dismiss(bool sound = false)
        {
            // Every interaction path is shut off before notifying: raycasts, dragging, movement
            // and the collider. A disabled collider raises no further trigger entries, so the
            // soybean cannot be hit or scored again.
            Image.raycastTarget = false;
            soybeanDragHandler.enabled = false;
            soybeanMove.enabled = false;
            triggerCollider.enabled = false;
            triggerCollider.isTrigger = false;

            // SoybeanFlowSpawner subscribes to this notification and passes the soybean to its
            // base Dismiss.
            OnDismissSubject.OnNext(Unit.Default);
        }

        /// <summary>
        /// ドラッグ開始
        /// </summary>
        private void OnDragStart()
        {
            // While held, the soybean stops drifting and lets raycasts pass through to whatever
            // lies under it. Its collider becomes a trigger, which the overlap check uses at
            // release.
            soybeanMove.enabled = false;
            Image.raycastTarget = false;
            triggerCollider.isTrigger = true;
        }

        /// <summary>
        /// ドラッグ終了
        /// </summary>
        private void OnDragEnd()
        {
            var pass = true;

            // Picks the TrayDropHandler collider that overlaps this one the most. The ?. operator
            // yields null when no collider qualifies.
            var dropArea = triggerCollider.GetMostOverlappedAreaCollider(it => it.GetComponent<TrayDropHandler>() != null, 10)
                                          ?.GetComponent<TrayDropHandler>();

            if (dropArea != null)
            {
                DropToTray(dropArea);
                pass = false;
            }

            // A soybean dropped on a tray is left active with movement off. A soybean released
            // anywhere else is dismissed.
            if (pass)
            {
                Dismiss();
                return;
            }
        }

        /// <summary>
        /// 入れ物にドロップ
        /// </summary>
        /// <param name="handler"></param>
        private void DropToTray(TrayDropHandler handler)
        {
            // Placement always happens before scoring. Only correct soybeans add a point, one
            // each, so an incorrect soybean still lands in the tray but adds nothing.
            handler.Place(this);

            if (Model.IsCorrect)
            {
                this.GetPresenter<IPointPresenter>().AddPoint(1);
            }
        }
    }
}
