/*
 * Moves one bag along the lane and lets the player drag it onto a luggage target. The drag
 * handlers keep BagModel.IsDragging up to date, so the lane tween and its end can tell when the
 * bag is being held. BagModel.IsPut is set by a Luggage drop target and stops both the tween and
 * any further dragging. Game-state changes from the presenter start the tween on Run and dispose
 * it on Pause.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using Random = UnityEngine.Random;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// カバンのView。
    /// </summary>
    public class Bag : UIBehaviour, IInjectableView<IBagModel>
    {
        [SerializeField]
        private GameObject bagImage;

        /// <summary>
        /// Holds the current lane tween so that a Pause can stop it; each Run replaces it with a
        /// new tween.
        /// </summary>
        private IDisposable disposableTween;

        /// <summary>
        /// モデル。
        /// </summary>
        public IBagModel BagModel { get; private set; }

        /// <summary>
        /// 初期位置。
        /// </summary>
        private Vector3 OriginalPosition { get; set; }

        /// <summary>
        /// カバンの画像。
        /// </summary>
        private GameObject BagImage => bagImage;

        /// <summary>
        /// 流れている間にドラッグが行われた場合、削除予約を行うか。
        /// </summary>
        private bool WillDestroy { get; set; }

        /// <summary>
        /// モデルを注入する。
        /// </summary>
        public void Inject(IBagModel model) => BagModel = model;

        /// <summary>
        /// SetImage and every filter below read BagModel, so Inject must have run before Start.
        /// Begin-drag and drag skip bags that are already stored. End-drag is not filtered, because
        /// OnEndDrag checks IsPut itself.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            SetImage();

            // ドラッグを開始した時の処理を登録する
            this.OnBeginDragAsObservable()
                .Where(_ => !BagModel.IsPut)
                .Subscribe(OnBeginDrag)
                .AddTo(this);

            // ドラッグを続けている時の処理を登録する
            this.OnDragAsObservable()
                .Where(_ => !BagModel.IsPut)
                .Subscribe(OnDrag)
                .AddTo(this);

            // ドラッグを終了した時の処理を行う
            this.OnEndDragAsObservable()
                .Subscribe(OnEndDrag)
                .AddTo(this);

            // ゲームが進行中になった時にカバンが流れるようにする
            ViewExtension.GetPresenter(this)
                .OnChangeGameStateAsObservable()
                .Where(x => x == GameStateType.Run)
                .Subscribe(_ => MoveOnLane())
                .AddTo(this);

            // The next Run calls MoveOnLane again, which starts a new tween from wherever the bag
            // stopped.
            ViewExtension.GetPresenter(this)
                .OnChangeGameStateAsObservable()
                .Where(x => x == GameStateType.Pause)
                .Subscribe(_ => disposableTween?.Dispose())
                .AddTo(this);

            // バックグラウンドに飛んだときにドラッグをキャンセルする
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Subscribe(x => CancelDrag())
                .AddTo(this);
        }

        /// <summary>
        /// カバンを流す。
        /// </summary>
        private void MoveOnLane()
        {
            var rectTransform = GetComponent<RectTransform>();
            // Tweens x to 3000 units left of its current value over a duration of 15, for example
            // from 500 to -2500. Values that arrive while the bag is held, is stored or the game
            // is paused are dropped. The bag then jumps to the tween's current value once values
            // are accepted again.
            disposableTween = ObservableTween
                .Tween(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.x - 3000f, 15)
                .Where(_ => !BagModel.IsDragging && !BagModel.IsPut && !ViewExtension.GetPresenter(this).IsPause())
                .Subscribe(
                    positionX =>
                    {
                        rectTransform.anchoredPosition = new Vector2(positionX, rectTransform.anchoredPosition.y);
                    },
                    () =>
                    {
                        // At the end of the lane a free bag is destroyed. A held or stored bag
                        // only gets WillDestroy, and OnEndDrag acts on that if the bag was not
                        // stored.
                        if (!BagModel.IsDragging && !BagModel.IsPut)
                        {
                            Destroy(gameObject);
                        }
                        else
                        {
                            WillDestroy = true;
                        }
                    })
                .AddTo(this);
        }

        /// <summary>
        /// ドラッグを開始した時の処理。
        /// </summary>
        /// <param name="pointer">ポインタ。</param>
        private void OnBeginDrag(PointerEventData pointer)
        {
            // ドラッグ中の状態にしておく
            BagModel.IsDragging = true;

            // 移動前の位置を保存しておく
            OriginalPosition = transform.localPosition;

            // ドラッグ中のカバンがポインタの位置に影響を与えないようにする
            SetBlocksRaycasts(false);
        }

        /// <summary>
        /// ドラッグを続けている時の処理をする。
        /// </summary>
        /// <param name="pointer">ポインタ。</param>
        private void OnDrag(PointerEventData pointer)
        {
            // ドラッグ中のポインタに追従する
            var worldPoint = new Vector3();
            // Maps the screen pointer onto the plane of this bag's rect as seen by Camera.main, so
            // the bag follows the pointer.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, pointer.position, Camera.main, out worldPoint);
            transform.position = worldPoint;
        }

        /// <summary>
        /// ドラッグを終了した時の処理。
        /// </summary>
        /// <param name="pointer">ポインタ。</param>
        private void OnEndDrag(PointerEventData pointer)
        {
            // カバンがドラッグ中でない状態にしておく
            BagModel.IsDragging = false;

            // カバンが再びポインタの位置に影響を与えるようにする
            SetBlocksRaycasts(true);

            // もしカバンに対応した道具袋に格納できなかった場合、元の位置に戻す
            if (!BagModel.IsPut)
            {
                // Unity's input module sends the drop to the target before it sends end-drag here.
                // So a correct drop has already set IsPut, and this block is skipped. A bag whose
                // lane ended while it was held is removed instead of being returned.
                if (WillDestroy)
                {
                    Destroy(gameObject);
                    return;
                }

                transform.localPosition = OriginalPosition;
            }
        }

        /// <summary>
        /// ドラッグをキャンセルする。
        /// </summary>
        private void CancelDrag()
        {
            if (BagModel.IsDragging)
            {
                // Passing a null pointer is fine because OnEndDrag never reads it. This runs on
                // every application pause notification, whether going to the background or coming
                // back from it.
                OnEndDrag(null);
            }
        }

        /// <summary>
        /// 正解した際の動きを再生する。
        /// </summary>
        public void PlayCorrect() => GetComponent<Animator>().Play("Correct");

        /// <summary>
        /// 不正解した際の動きを再生する。
        /// </summary>
        public void PlayIncorrect() => GetComponent<Animator>().SetTrigger("Incorrect");

        /// <summary>
        /// ドラッグ中のカバンがポインタの位置に影響を与えるかをセットする。
        /// </summary>
        /// <param name="blocksRaycasts">影響を与えるかどうか。</param>
        private void SetBlocksRaycasts(bool blocksRaycasts)
        {
            // Needs a CanvasGroup on this object. With raycasts off, the pointer hits the Luggage
            // under the held bag, which lets the drop reach it.
            var canvasGroup = gameObject.GetComponent<CanvasGroup>();
            canvasGroup.blocksRaycasts = blocksRaycasts;
        }

        /// <summary>
        /// カバンの画像をセットする。
        /// </summary>
        private void SetImage()
        {
            var image = BagImage.GetComponent<Image>();
            image.sprite = BagModel.Image;
            image.SetNativeSize();
        }
    }
}
