/*
 * Runs one draggable soybean from spawn to removal. Initialize resets a newly rented instance,
 * wires the drag streams from SoybeanDragHandler and sets up several dismissal triggers. Dismiss
 * is the single exit: it stops input and movement and signals OnDismissAsObservable, which the
 * spawner listens to. A drag that ends on a Tray either scores or reports Incorrect to the
 * presenter, depending on the model's IsCorrect. A drag that ends anywhere else dismisses the
 * soybean with sound.
 */
using System;
using System.Collections.Generic;
using JalsaTia.Norterel.Application;
using JalsaTia.Norterel.Domain.Model;
using JalsaTia.Norterel.Presentation.Prototype.View.Common;
using JalsaTia.Norterel.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using CAFU.Timer.Presentation.Presenter;

namespace JalsaTia.Norterel.Presentation.View.SoybeanScreening
{
    public class Soybean : MonoBehaviour, IView, IDismissable
    {
        #region Inspector

        public Image Image;
        [SerializeField] private AudioClip DragAudioClip;
        [SerializeField] private AudioClip DismissAudioClip;

        #endregion

        #region Properties

        public SoybeanModel Model { get; private set; }

        public IObservable<Unit> OnDismissAsObservable => OnDismissSubject;
        private ISubject<Unit> OnDismissSubject = new Subject<Unit>();

        public AudioSource AudioSource { get; set; }

        #endregion

        #region Fields

        private ObjectConstantMove soybeanMove;
        private SoybeanDragHandler soybeanDragHandler;
        private ObjectDisposable ObjectDisposable;

        /// <summary>
        /// Set once a correct drop scores. It keeps the timer-end and pause handlers from
        /// dismissing a soybean that sits correctly in a tray.
        /// </summary>
        private bool IsCorrect;

        #endregion

        /// <summary>
        /// Looked up again on every access. This BoxCollider2D is the collider toggled between
        /// trigger and solid during drags.
        /// </summary>
        private Collider2D triggerCollider => GetComponent<BoxCollider2D>();

        public void Initialize(SoybeanModel model)
        {
            this.Model = model;

            Image.sprite = model.Sprite;

            soybeanMove = gameObject.AddOrGetComponent<ObjectConstantMove>();
            soybeanDragHandler = gameObject.AddOrGetComponent<SoybeanDragHandler>();
            ObjectDisposable = gameObject.AddOrGetComponent<ObjectDisposable>();

            // Removes any PointReceiveObject so the instance starts without one. The lines that
            // follow restore the raycast, dragging, movement and active state that Dismiss turns
            // off.
            Destroy(gameObject.AddOrGetComponent<PointReceiveObject>());
            this.Image.raycastTarget = true;
            this.soybeanDragHandler.enabled = true;
            this.soybeanMove.enabled = true;
            this.gameObject.SetActive(true);

            #region Drag Events

            // Makes the collider solid 0.1 s after Initialize. OnDragStart turns it back into a
            // trigger while the soybean is held.
            Observable.Timer(TimeSpan.FromSeconds(0.1f))
                        .Subscribe(_ =>
                        {
                            this.triggerCollider.isTrigger = false;
                        })
                        .AddTo(this);

            // Every subscription here ends when this object is disabled, so the handlers from one
            // use cannot fire alongside the set added by a later Initialize.
            this.soybeanDragHandler.BeginDraggingAsObservable
                    .Where(_ => ViewExtension.GetPresenter(this).IsPlaying)
                    .TakeUntilDisable(this).Subscribe(OnDragStart).AddTo(this);

            this.soybeanDragHandler.EndDraggingAsObservable
                    .Where(_ => ViewExtension.GetPresenter(this).IsPlaying)
                    .TakeUntilDisable(this)
                    .Subscribe(OnDragEnd).AddTo(this);

            // A drag that ends after play has stopped drops nothing and removes the soybean
            // silently.
            this.soybeanDragHandler.EndDraggingAsObservable
                    .Where(_ => !ViewExtension.GetPresenter(this).IsPlaying)
                    .TakeUntilDisable(this)
                    .Subscribe(_ =>
                    {
                        Dismiss(false);
                    }).AddTo(this);

            // 遅延削除が指示されていて、タイムアウトになったらDismiss
            this.ObjectDisposable.OnDismissAsObservable
                                    .TakeUntilDisable(this)
                                    .Subscribe(_ =>
                                    {
                                        Dismiss(false);
                                    }).AddTo(this);

            // タイマー終了時、かつ自動移動中でない場合にはDismiss
            this.GetPresenter<ITimerPresenter>().GetTimerFinishedObservable()
                    .Where(x => !this.soybeanMove.enabled && !IsCorrect)
                    .TakeUntilDisable(this)
                    .Subscribe(_ =>
                    {
                        Dismiss(false);
                    }).AddTo(this);

            // Pausing the application removes the same soybeans the timer end would: those no
            // longer moving and not scored as correct.
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                                .Where(_ => !this.soybeanMove.enabled && !IsCorrect)
                                .TakeUntilDisable(this)
                                .Subscribe(_ =>
                                {
                                    Dismiss(false);
                                }).AddTo(this);

            #endregion
        }

        /// <summary>
        /// Leaves the object active and where it is. Emitting on OnDismissSubject hands the soybean
        /// to the spawner, which acts only on the first emission. With sound set, the dismiss clip
        /// plays through AudioSource, which the spawner assigns after Initialize.
        /// </summary>
        public void Dismiss(bool sound = false)
        {
            if(sound)
            {
                this.AudioSource.clip = DismissAudioClip;
                this.AudioSource.Play();
            }

            this.Image.raycastTarget = false;
            this.soybeanDragHandler.enabled = false;
            this.soybeanMove.enabled = false;
            this.OnDismissSubject.OnNext(Unit.Default);
        }

        private void OnDragStart(PointerEventData pointerEventData)
        {
            this.AudioSource.clip = DragAudioClip;
            this.AudioSource.Play();

            this.soybeanMove.enabled = false;
            // Turning off the soybean's own raycast target keeps it out of the raycast in
            // OnDragEnd, so results[0] is whatever lies under it rather than the soybean itself.
            this.Image.raycastTarget = false;
            this.triggerCollider.isTrigger = true;
        }

        private void OnDragEnd(PointerEventData pointerEventData)
        {
            var results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointerEventData, results);

            // A drop with no hit, or whose topmost hit is not a Tray, counts as a miss and
            // dismisses with sound. Only results[0] is checked.
            if(results.Count == 0)
            {
                Dismiss(true);
                return;
            }

            var tray = results[0].gameObject.GetComponent<Tray>();
            if(tray == null)
            {
                Dismiss(true);
            }
            else
            {
                DropTo(tray);
            }
        }

        private void DropTo(Tray tray)
        {
            // Reparents the soybean under the tray, so Tray.Clear later finds it among the tray's
            // children.
            tray.Place<Soybean>(this);

            // Correct soybeans are not dismissed here. They stay in the tray until Tray.Clear
            // dismisses them.
            if(Model.IsCorrect)
            {
                IsCorrect = true;
                this.GetPresenter<IPointPresenter>().AddPoint(1);
                this.GetComponent<Animator>().SetTrigger("Correct");
            }
            else
            {
                // Reports the miss with the tray's position, which Staff views receive through
                // OnIncorrectAsObsevable. The soybean itself is dismissed when the Incorrect
                // animation calls OnEndIncorrect.
                ViewExtension.GetPresenter(this).Incorrect(tray.ScreeningPosition);
                this.GetComponent<Animator>().SetTrigger("Incorrect");
            }
        }

        // アニメーションイベントから
        private void OnEndIncorrect()
        {
            Dismiss(false);
        }
    }
}
