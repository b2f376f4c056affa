/*
 * Lets the player drag a tablet off the plate. Start records the starting local position and
 * subscribes to the all-drugs-filled signal. Only after the presenter signals play preparation
 * does it drive animator triggers from presenter states and start following the pointer. Pointer
 * down plays a move sound and reports that dragging started. Dragging moves the tablet to the
 * pointer. Drag end, or the application pausing, snaps it back and reports that dragging finished.
 */
using System;
using JalsaTia.Common.Button.Domain.UseCase;
using CAFU.Core.Presentation.View.Extensions;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Presentation.View.DispenseTablet
{
    public class ButtonTabletPlate : ButtonTablet
    {
        [SerializeField]
        private AudioSource moveAudio;

        private AudioSource MoveAudio => this.moveAudio;

        protected override TabletDisplayContext TabletDisplayContext => TabletDisplayContext.Plate;

        // NOTE : ドラッグ終了後に元の位置に戻すための変数
        private Vector3 OriginalPosition { get; set; }

        protected override void Start()
        {
            base.Start();
            // The position is captured in Start, before any drag can move the tablet, so both
            // snap-back paths return it to its layout position.
            InitializeOriginalPosition();
            StartObservingOnPreparePlaying();
            // This subscription is made at once in Start, unlike the drag handlers, which wait for
            // the play-preparation signal.
            OnAllDrugsFilled();
        }

        private void InitializeOriginalPosition()
        {
            OriginalPosition = this.transform.localPosition;
        }

        private void StartObservingOnPreparePlaying()
        {
            this.GetPresenter().OnPreparePlayingObservable()
            .Subscribe(_ => OnPreparePlaying());
        }

        private void OnPreparePlaying()
        {
            StartObservingOnChangeTabletAnimatorState();
            StartObservingDrag();
        }

        private void StartObservingOnChangeTabletAnimatorState()
        {
            this.GetPresenter().OnChangeTabletAnimatorState()
            .Subscribe(state =>
            {
                // The state's name is used directly as the trigger name, so the animator's trigger
                // parameters must match the enum member names exactly.
                this.GetAnimator().SetTrigger(state.ToString());
            });
        }

        private void StartObservingDrag()
        {
            this.OnPointerDownAsObservable()
            .Subscribe(_ =>
            {
                MoveAudio.Play();
                this.GetPresenter().StartDragging();
            })
            .AddTo(this);

            this.OnDragAsObservable()
            .Subscribe(OnDrag)
            .AddTo(this);

            this.OnEndDragAsObservable()
            .Subscribe(_ =>
            {
                // The tablet is not left where it was released; every drag end returns it to the
                // recorded local position.
                this.transform.localPosition = OriginalPosition;
                this.GetPresenter().FinishDragging();
            })
            .AddTo(this);

            // NOTE : アプリケーションがpauseしたときにまで疑似ドラッグ状態になるのを防ぐ
            MainThreadDispatcher.OnApplicationPauseAsObservable()
            .Subscribe(_ =>
            {
                this.transform.localPosition = OriginalPosition;
                this.GetPresenter().FinishDragging();
            })
            .AddTo(this);
        }

        private void OnDrag(PointerEventData pointerEventData)
        {
            // NOTE : ワールド座標を受け取る変数
            Vector3 worldPoint;

            // The pointer's screen position is projected through Camera.main onto the plane of
            // this RectTransform, and the tablet's world position is set to that point so it
            // tracks the finger.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(this.transform as RectTransform, pointerEventData.position, Camera.main, out worldPoint);           
            this.transform.position = worldPoint;
        }

        // NOTE : 調剤タブレットを全て取ったことを受け取ったら、pointerEventが取れないようにする
        private void OnAllDrugsFilled()
        {
            this.GetPresenter().OnAllDrugsFilledObservable()
            .Subscribe(_ => 
            {
                // With raycasts off, the Image no longer receives pointer events, so no new drag
                // can start.
                GetComponent<Image>().raycastTarget = false;
            })
            .AddTo(this);
        }
    }
}
