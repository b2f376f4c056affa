/*
 * Makes one powder item draggable once the presenter says its powder type is ready to pour. While
 * dragged, the item follows the pointer. When the drag ends it goes back to where it was touched,
 * and it hides itself when the presenter reports it was dragged into the bowl. Start subscribes
 * only to the prepare signal; the press, drag, hide and return subscriptions are added later
 * inside that callback, so nothing reacts to drags before the matching type arrives. Every
 * subscription is tied to this object's lifetime with AddTo.
 */
using JalsaTia.SolraRio.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.SolraRio.Presentation.View.DispensePowder
{
    /// <summary>
    /// [View] 粉末
    /// </summary>
    public class Powder : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// Set in the Inspector. Both presenter streams are filtered against this value, so only
        /// the item whose type matches reacts.
        /// </summary>
        [SerializeField]
        PowderType powderType;

        // Properties

        public PowderType PowderType => powderType;
        /// <summary>
        /// Local position captured at pointer down and restored at drag end; nothing writes it
        /// until StartObservingDrag has run.
        /// </summary>
        Vector3 OriginalPosition { get; set; }

        // UIBehaviourMethods

        protected override void Start()
        {
            base.Start();

            // 購読開始

            StartObservingPreparePouringPowder( );
        }

        #region 購読

        /// <summary>
        /// 粉を開ける準備が出来たの購読を開始する
        /// </summary>
        void StartObservingPreparePouringPowder( )
        {
            // CurrentPowderTypeと一致するPowderTypeが来たら、ドラッグ可能にする
            this.GetPresenter().OnPreparePouringPowderObservable( )
                .Where( powderType => powderType == PowderType )
                .Subscribe( _ => StartObservingDrag( ) )
                .AddTo( this );
        }

        /// <summary>
        /// ドラッグの購読を開始する
        /// </summary>
        void StartObservingDrag( )
        {
            // orgPosの記録 (タッチ時)
            this.OnPointerDownAsObservable( )
                .Subscribe( _ => OriginalPosition = transform.localPosition )
                .AddTo( this );

            // 移動 (ドラッグ時)
            this.OnDragAsObservable( ).Subscribe( OnDrag ).AddTo( this );

            // ボウルにドラッグされたら非表示にする
            this.GetPresenter().OnPowderDraggerdIntoBowlObservable( )
                .Where( powderType => powderType == PowderType )
                .Subscribe( _ => gameObject.SetActive( false ) )
                .AddTo( this );

            // orgPosに戻る (ドラッグ終了時)
            this.OnEndDragAsObservable( )
                .Subscribe( _ => transform.localPosition = OriginalPosition )
                .AddTo( this );
        }

        #endregion

        #region ドラッグ

        /// <summary>
        /// ドラッグ中に呼ばれるコールバック
        /// </summary>
        void OnDrag( PointerEventData pointerEventData )
        {
            var localPos = Vector3.zero;

            // Projects the screen pointer onto the plane of this RectTransform through
            // Camera.main. The result is a world point despite the variable name, which is why it
            // is assigned to position and not localPosition.
            RectTransformUtility.ScreenPointToWorldPointInRectangle( transform as RectTransform, pointerEventData.position, Camera.main, out localPos );
            transform.position = localPos;
        }

        #endregion
    }
}
