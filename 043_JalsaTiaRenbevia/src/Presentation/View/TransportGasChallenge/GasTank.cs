/*
 * Lets the player drag a gas tank image and snaps it back when the drag ends. Awake records the
 * tank's local position, and Start resets state and subscribes to the drag, pause and presenter
 * events. Beginning a drag sets isDragging, raises the tank's own Canvas with override sorting,
 * and stops the tank blocking raycasts, so objects under the pointer still receive events.
 * Dragging follows the pointer. Ending the drag restores sorting and raycast blocking and returns
 * the tank to its recorded position. Application pause and reaching the maximum time cancel an
 * active drag the same way.
 */
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallenge
{
    /// <summary>
    ///     ガスタンクのビュー
    /// </summary>
    public class GasTank : UIBehaviour, IView
    {
        /// <summary>
        /// Sorting layer and order applied to the tank's Canvas; the layer name must exist among
        /// the project's sorting layers.
        /// </summary>
        private const string OverrideSortingLayerName = "+3";
        private const int OverrideSortingOrder = 100;
        
        /// <summary>
        ///     ガスタンクタイプ
        /// </summary>
        public GasTankType GasTankType => gasTankType;

        /// <summary>
        ///     ガスタンクタイプ
        /// </summary>
        [SerializeField]
        private GasTankType gasTankType;
        
        /// <summary>
        ///     ガスタンクの最上位をこのビューにするために参照しておくキャンバス
        /// </summary>
        [SerializeField]
        private Canvas canvas;

        /// <summary>
        ///     ガスタンクのドラッグが始まった時にレイキャストを取得しないようにするためのキャンバスグループ
        /// </summary>
        [SerializeField]
        private CanvasGroup canvasGroup;

        /// <summary>
        ///     このビューを表示する最上位のキャンバス
        /// </summary>
        private Canvas Canvas => canvas;

        /// <summary>
        ///     キャンバスグループ
        /// </summary>
        private CanvasGroup CanvasGroup => canvasGroup;

        /// <summary>
        ///     元の位置
        /// </summary>
        private Vector3 OriginalPosition { get; set; }

        /// <summary>
        ///     ドラッグ中かどうか。ドラッグ中はtrue
        /// </summary>
        private bool isDragging;
        
        protected override void Awake()
        {
            base.Awake();
            // Recorded once, here. Every end or cancel of a drag returns the tank to this local
            // position, even if the layout moved it later.
            OriginalPosition = transform.localPosition;
        }

        /// <summary>
        /// Drag and end-drag events are ignored unless a drag has begun. The Image's raycastTarget
        /// is set true when the start sequence ends and false at the maximum time, and this decides
        /// whether a drag can begin at all.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            // 初期化処理
            isDragging = false;
            // Starts not dragging, sorted with its parent and blocking raycasts, which is the same
            // state OnEndDrag restores.
            SetOverrideSorting(false);
            SetBlockRaycasts(true);

            // ガスタンクのドラッグ開始
            this.OnBeginDragAsObservable()
                .Subscribe(OnBeginDrag)
                .AddTo(this);
            
            // ガスタンクのドラッグ中
            this.OnDragAsObservable()
                .Where(_ => isDragging)
                .Subscribe(OnDrag)
                .AddTo(this);
            
            // ガスタンクのドラッグ終了
            this.OnEndDragAsObservable()
                .Where(_ => isDragging)
                .Subscribe(OnEndDrag)
                .AddTo(this);
            
            // アプリケーションのポーズ
            MainThreadDispatcher.OnApplicationPauseAsObservable()
                .Where(_ => isDragging)
                .Subscribe(_ => CancelDrag())
                .AddTo(this);
            
            // スタート演出終了
            this.GetPresenter()
                .OnEndStartAsObservable()
                .Subscribe(_ => GetComponent<Image>().raycastTarget = true);
            
            // ゲーム終了時
            IMashButtonStopWatchPresenterExtension.OnReachMaxCountTimeAsObservable(this.GetPresenter())
                .Where(_ => isDragging)
                .Subscribe(_ => CancelDrag())
                .AddTo(this);

            // ゲーム終了時
            IMashButtonStopWatchPresenterExtension.OnReachMaxCountTimeAsObservable(this.GetPresenter())
                .Subscribe(_ => GetComponent<Image>().raycastTarget = false);
        }

        /// <summary>
        ///     ガスタンクのドラッグ開始時の処理。
        /// </summary>
        /// <param name="pointer"></param>
        private void OnBeginDrag(PointerEventData pointer)
        {
            // The Where filters in Start pass drag and end-drag events only after this flag is
            // set.
            isDragging = true;
            SetOverrideSorting(true);
            SetBlockRaycasts(false);
        }

        /// <summary>
        ///     ガスタンクのドラッグ中の処理。
        /// </summary>
        /// <param name="pointer"></param>
        private void OnDrag(PointerEventData pointer)
        {
            // The out parameter replaces this initial value. The pointer's screen position is
            // projected onto the plane of the tank's own RectTransform, with Camera.main as the
            // camera.
            var position = new Vector3();
            RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, 
                pointer.position,
                Camera.main,
                out position);
            // Sets the world position, while the snap-back in OnEndDrag sets the local position.
            transform.position = position;
        }

        /// <summary>
        ///     ガスタンクのドラッグ終了時の処理。
        /// </summary>
        /// <param name="pointer"></param>
        private void OnEndDrag(PointerEventData pointer)
        {
            isDragging = false;
            SetOverrideSorting(false);
            SetBlockRaycasts(true);
            transform.localPosition = OriginalPosition;
        }

        /// <summary>
        ///     ドラッグを中止する
        /// </summary>
        private void CancelDrag()
        {
            // Passing null works because OnEndDrag does not read its pointer argument.
            OnEndDrag(null);
        }

        /// <summary>
        ///     Canvasのページの表示順序を上書きするのかどうかを設定する
        /// </summary>
        /// <param name="overrideSorting">Canvasのページの表示順序を上書きするのかどうか</param>
        private void SetOverrideSorting(bool overrideSorting)
        {
            // このビューは最上位に表示しないといけないので、他のビューに影響を及ぼさないようにCanvasを上書きする
            Canvas.overrideSorting = overrideSorting;
            // Layer and order are written on every call, but only overrideSorting decides whether
            // they take effect, since a nested Canvas without override sorting follows its
            // parent's order.
            Canvas.sortingLayerName = OverrideSortingLayerName;
            Canvas.sortingOrder = OverrideSortingOrder;
        }

        /// <summary>
        ///     ガスタンクがドラッグ中、レイキャストを受けないように設定する
        /// </summary>
        /// <param name="blocksRaycasts">レイキャストを受けるかどうか</param>
        private void SetBlockRaycasts(bool blocksRaycasts)
        {
            // With blocksRaycasts false, raycasts skip the tank and its children during the drag.
            CanvasGroup.blocksRaycasts = blocksRaycasts;
        }
    }
}
