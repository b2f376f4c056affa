/*
 * A draggable side-menu item spawned by RiceBallMaker or TempuraMaker, which must call OnStart
 * with its slot index and callbacks before any drag. Beginning a drag enlarges the item, shrinks
 * its collider and releases its slot in the presenter. While dragging, the item follows the
 * pointer. Ending a drag adds stock if the item rests on a Droppable of the same ColliderType. It
 * then lowers the cooking count, runs the end callback and destroys the item. DroppableItem is
 * kept current by 2D trigger stay and exit events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using UnityModule;
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Application.Enumerate;
using System;

/// <summary>
/// サイドメニュー(うどん)
/// </summary>
namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    /// <summary>
    /// サイドメニュー
    /// </summary>
    public class SideMenu : UIBehaviour, IView
    {
        // メニュー区分
        [SerializeField]
        Application.Enumerate.SideMenu menu;
        // コライダーの種類
        [SerializeField]
        ColliderType colliderType;
        // (サイドメニュー)
        RectTransform rect;
        // イベントコライダー
        BoxCollider2D box2D;
        // ドラッグ終了時アクション
        System.Action endAction;

        // ドラッグ中にオブジェクトを追従させるときのオフセットの値
        readonly Vector2 ANCHOR_POS_OFFSET = new Vector2(0, 100);
        // ドラッグ追従時に何倍の大きさにするか
        readonly float IMAGE_SCALE_MAG = 1.4f;

        // メニュー区分
        Application.Enumerate.SideMenu Menu => menu;
        // コライダーの種類
        ColliderType ColliderType => colliderType;
        // (サイドメニュー)
        RectTransform Rect => rect;
        // イベントコライダー
        BoxCollider2D Box2D => box2D;
        // ドラッグ終了時アクション
        System.Action EndAction => endAction;
        // 確認用
        GameObject DroppableItem { get; set; }
        // ドラッグ中フラグ
        private bool IsDrag { get; set; }
        /// <summary>
        /// 開始処理
        /// </summary>
        /// <param name="index"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        public void OnStart(int index, System.Action begin, System.Action end)
        {
            // Caches the RectTransform and BoxCollider2D first, because the drag handlers read
            // them through Rect and Box2D.
            Initialize();
            // 初期化
            this.OnBeginDragAsObservable().Subscribe(x =>
            {
                // The lambda captures index, so the slot given at spawn is the one released
                // whenever the drag starts.
                BeginDragProcess(index, begin);
            })
            .AddTo(this);
            this.OnDragAsObservable().Subscribe(x =>
            {
                DragProcess(x);
            })
            .AddTo(this);
            this.OnEndDragAsObservable().Subscribe(x =>
            {
                EndDragProcess();
            })
            .AddTo(this);
            // Stay overwrites DroppableItem with the overlapping object on each physics step, and
            // an exit sets it back to null.
            this.OnTriggerStay2DAsObservable().Subscribe(x => DroppableItem = x.gameObject).AddTo(this);
            this.OnTriggerExit2DAsObservable().Subscribe(x => DroppableItem = null).AddTo(this);
            endAction = end;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            rect = GetComponent<RectTransform>();
            box2D = GetComponent<BoxCollider2D>();
            // このオブジェクトが有効無効に切り替わったらコールバックが呼ばれるように設定
            this.RegisterEventActivationHandler<BoxCollider2D>(true);
        }
        /// <summary>
        /// ドラッグ開始処理
        /// </summary>
        private void BeginDragProcess(int index, System.Action action)
        {
            // 拡大表示し、当たり判定を縮小
            Rect.localScale = Vector3.one * IMAGE_SCALE_MAG;
            // Scales both collider axes to a quarter, for example 200x100 to 50x25, which narrows
            // the area that can overlap a drop target.
            Box2D.size *= 0.25f;
            // Any menu other than RiceBall releases its slot through the tempura slot list.
            if (Menu == Application.Enumerate.SideMenu.RiceBall)
            {
                this.GetPresenter().RemoveRiceBallPosIndex(index);
            }
            else
            {
                this.GetPresenter().RemoveTempuraPosIndex(index);
            }
            IsDrag = true;
            // The slot is freed before the maker's begin callback runs, so the maker can spawn a
            // new item there while this one is held.
            action.Invoke();
        }

        /// <summary>
        /// ドラッグ中
        /// </summary>
        /// <param name="pointer"></param>
        private void DragProcess(PointerEventData pointer)
        {
            // マウスのスクリーン座標をキャンバスの座標に変換
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.GetComponent<RectTransform>(), pointer.position, Camera.main, out var pos);
            // Shifting 100 units up keeps the item above the pointer; for example, a pointer at
            // local (10,-40) places it at (10,60).
            var offsetPos = pos + ANCHOR_POS_OFFSET;
            Rect.anchoredPosition = offsetPos;
        }
        /// <summary>
        /// ドラッグ終了
        /// </summary>
        private void EndDragProcess()
        {
            // ドロップ可能オブジェクトに重なっていた場合適切か判定する
            if (DroppableItem != null && DroppableItem.GetComponent<Droppable>())
            {
                var droppableType = DroppableItem.GetComponent<Droppable>().ColliderType;
                // Stock is added only when the target's ColliderType equals this item's. Any other
                // drop just discards the item.
                if (colliderType == droppableType)
                {
                    this.GetPresenter().AddSideMenuStock(menu);
                }
            }
            // Runs on every drag end, matched or not, and balances the AddCookingTableCount the
            // maker did at spawn.
            this.GetPresenter().MinusCookingTableCount(menu);
            // The maker's end callback re-requests the guide. The item is then destroyed after a
            // delay of one frame's Time.deltaTime.
            EndAction.Invoke();
            // ドラッグ終了後にオブジェクトを破棄する
            Destroy(gameObject, Time.deltaTime);
        }

        /// <summary>
        /// トラブル防止
        /// </summary>
        /// <param name="pause"></param>
        void OnApplicationPause(bool pause)
        {
            // If the app is paused mid-drag, the drag is ended as if released, so stock, count and
            // the maker's callback are settled.
            if (pause && IsDrag)
            {
                EndDragProcess();
            }
        }
    }
}
