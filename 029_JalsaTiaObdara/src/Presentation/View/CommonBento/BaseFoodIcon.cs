/*
 * Drives a draggable food icon through one round. It becomes draggable when the presenter reports
 * its food type ready and follows the pointer while dragged. On release, CanDropFoodArea decides
 * whether it reports a drop at the pointer's world position or a drop outside any food area. After
 * every release, and on every application pause event, it snaps back to its starting local
 * position. Once the presenter confirms a drop of its type it refuses new drags, and a pause flag
 * keeps releases around a pause or resume from being judged.
 */
using System;
using System.Linq;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.CommonBento
{
    /// <summary>
    /// 食材アイコンのコンポーネントの共通処理
    /// </summary>
    /// <remarks>
    /// ・食材アイコンをドラッグ中に動かせるようにする。
    /// ・食材アイコンは元の場所に戻すことも（失敗・成功処理）する。
    /// ・料理食材にドロップすると、食材が料理食材についてき、食材アイコンは戻る。タップ不可能にする。
    /// ・間違った料理食材にドロップすると、失敗モーションになり、食材アイコンが元に戻る。
    /// </remarks>
    [RequireComponent(typeof(Image), typeof(CanvasGroup), typeof(AudioSource))]
    public abstract partial class BaseFoodIcon<TFoodType> : UIBehaviour, IView where TFoodType : struct
    {
        #region Inspector Field

        [SerializeField]
        private TFoodType foodType;

        [SerializeField]
        private AudioClip beginDragAudioClip;

        [SerializeField]
        private AudioClip dropOutOfFoodAudioClip;

        #endregion

        #region Variable Field

        /// <summary>
        /// Local position captured once in Start and restored by OnEndDrag after every release or
        /// pause event.
        /// </summary>
        private Vector2 BaseLocalPosition;

        /// <summary>
        /// True from a pause until one frame after resume. While true, drag-end events skip both
        /// the drop and drop-out handling but still reset the icon.
        /// </summary>
        private bool isPause;

        #endregion

        #region Property

        private TFoodType FoodType => this.foodType;
        private AudioClip BeginDragAudioClip => this.beginDragAudioClip;
        private AudioClip DropOutOfFoodAudioClip => this.dropOutOfFoodAudioClip;

        #endregion

        protected override void Start()
        {
            base.Start();

            // 初期ローカル座標を保存
            this.BaseLocalPosition = this.transform.localPosition;

            // まだドラッグ出来ない
            this.GetComponent<Image>().raycastTarget = false;
            this.GetComponent<CanvasGroup>().blocksRaycasts = true;

            // 対象のアイコンがドラッグ可能になる時の
            this.GetPresenter<IBentoFoodPresenter<TFoodType>>()
                .OnReadyFoodAsObservable()
                .Where(foodType => foodType.Equals(this.FoodType))
                .Subscribe(foodType => { this.OnReady(); }).AddTo(this);

            // ドラッグ開始時の
            this.OnBeginDragAsObservable()
                // ドラッグ可能な時
                .Where(_ => this.GetComponent<Image>().raycastTarget)
                .Subscribe(this.OnBeginDrag).AddTo(this);

            // ドラッグ中の
            this.OnDragAsObservable().Subscribe(this.OnDrag).AddTo(this);

            // ドラッグ終了時の
            IObservable<PointerEventData> endDragObservable =
                this.OnEndDragAsObservable().Where(_ => !this.isPause).Share();

            // 食材エリアにドロップした時の
            endDragObservable
                .Where(CanDropFoodArea)
                .Subscribe(this.OnDropFoodArea).AddTo(this);

            // 食材エリアにドロップしなかった時の
            endDragObservable
                .Where(pointerEventData => !CanDropFoodArea(pointerEventData))
                .Subscribe(_ => { this.OnDropOutOfFoodArea(); }).AddTo(this);

            // ドラッグ終わった時と中断した時の
            this.OnEndDragAsObservable()
                .AsUnitObservable()
                .Merge(MainThreadDispatcher.OnApplicationPauseAsObservable().AsUnitObservable())
                .Subscribe(_ => { this.OnEndDrag(); }).AddTo(this);

            // A confirmed drop of this type disables further drags until the next ready event for
            // the same type turns them back on.
            this.GetPresenter<IBentoFoodPresenter<TFoodType>>()
                .OnDropFoodAsObservable()
                .Where(foodModel => foodModel.FoodType.Equals(this.FoodType))
                .Subscribe(_ => { this.OnDrop(); }).AddTo(this);

            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Where(isPause => isPause)
                .Subscribe(isPause =>
                {
                    this.isPause = true;
                }).AddTo(this);

            // The flag is cleared one frame late, so a drag-end delivered right after resuming is
            // still ignored for drop decisions.
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Where(isPause => !isPause)
                .DelayFrame(1)
                .Subscribe(isPause =>
                {
                    this.isPause = false;
                }).AddTo(this);
        }

        private void OnReady()
        {
            // ドラッグ可能にする
            this.GetComponent<Image>().raycastTarget = true;
        }

        private void OnBeginDrag(PointerEventData eventData)
        {
            // Without blocking, raycasts pass through the dragged icon and can reach the drop area
            // underneath it; OnEndDrag turns blocking back on.
            this.GetComponent<CanvasGroup>().blocksRaycasts = false;

            // ドラッグの音を鳴らす。
            this.GetComponent<AudioSource>().clip = this.BeginDragAudioClip;
            // The clip is swapped before Play, so this sound cuts off any other clip this source
            // was playing.
            this.GetComponent<AudioSource>().Play();
        }

        private void OnDrag(PointerEventData eventData)
        {
            // The out call always assigns pos; the default only satisfies definite assignment.
            Vector3 pos = default;

            // ドラッグ中はマウスカーソルに追従する。
            RectTransformUtility.ScreenPointToWorldPointInRectangle(this.transform as RectTransform, eventData.position,
                Camera.main, out pos);

            // The world point lies on this RectTransform's plane, under the pointer as seen from
            // Camera.main, so the icon tracks the pointer within its canvas plane.
            this.transform.position = pos;
        }

        private void OnDropFoodArea(PointerEventData pointerEventData)
        {
            Vector3 pos = default;

            RectTransformUtility.ScreenPointToWorldPointInRectangle(
                this.transform as RectTransform,
                pointerEventData.position,
                Camera.main,
                out pos
            );

            // The presenter receives the food type and the pointer's world position; the icon's
            // own position is reset separately by OnEndDrag.
            this.GetPresenter<IBentoFoodPresenter<TFoodType>>().DropFood(this.FoodType, pos);
        }

        private void OnDropOutOfFoodArea()
        {
            // ドロップしない時の効果音を鳴らす
            this.GetComponent<AudioSource>().clip = this.DropOutOfFoodAudioClip;
            this.GetComponent<AudioSource>().Play();

            // The miss sound starts before the presenter is told which food type missed.
            this.GetPresenter<IBentoFoodPresenter<TFoodType>>().DropOutOfFoodArea(this.FoodType);
        }

        private void OnEndDrag()
        {
            // This runs for every drag end, paused or not, and for both pause and resume events,
            // so afterwards the icon is back at its start and blocks raycasts again.
            this.GetComponent<CanvasGroup>().blocksRaycasts = true;

            // 元の位置に戻る。
            this.transform.localPosition = this.BaseLocalPosition;
        }

        private void OnDrop()
        {
            // 一回だけドロップ出来るように無効にする
            this.GetComponent<Image>().raycastTarget = false;
        }
    }
}
