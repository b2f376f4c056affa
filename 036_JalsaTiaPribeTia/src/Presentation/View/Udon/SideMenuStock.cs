/*
 * Shows how much of one side menu is in stock as a row of images, and supplies copies of them as
 * move targets. Start hides the empty frame, then redraws the row whenever the presenter reports
 * this menu's stock count. When an order clone event for this menu arrives, it duplicates the
 * image for that count and pushes the copy's transform to the presenter.
 */
using System;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.PribeTia.Application.Enumerate;
using static JalsaTia.PribeTia.Domain.UseCase.SideMenuUseCase;

namespace JalsaTia.PribeTia.Presentation.View.Udon
{
    /// <summary>
    /// サイドメニュー在庫データ
    /// </summary>
    public class SideMenuStock : UIBehaviour, IView
    {
        // メニュー区分
        [SerializeField]
        Application.Enumerate.SideMenu menu;
        // 在庫枠フレーム
        [SerializeField]
        Image stockFrame;
        // 在庫枠画像郡
        [SerializeField]
        Image[] stockImages;

        // 在庫色
        readonly Color STOCK_COLOR = Color.white;
        // 在庫空状態色
        readonly Color EMPTY_COLOR = new Color(1, 1, 1, 0.4f);

        // メニュー区分
        Application.Enumerate.SideMenu Menu => menu;
        // 在庫枠画像
        Image StockFrame => stockFrame;
        // 在庫枠画像郡
        Image[] StockImages => stockImages;

        protected override void Start()
        {
            // 在庫枠は非表示
            StockFrame.gameObject.SetActive(false);
            // サイドメニュー在庫ストック情報更新
            this.GetPresenter().OnSideMenuStockAsObservable(Menu).Subscribe(a =>
            {
                UpdateStock(a);
            })
            .AddTo(this);
            // サイドメニュが完成した場合
            this.GetPresenter().OnOrderSideMenuCloneAsObservable().Where(a => a.sideMenu == Menu).Subscribe(a =>
            {
                // 対象フレームからコピーを生成する
                var targetTemp = StockImages[a.count - 1].gameObject;
                // count is 1-based: a count of 1 copies StockImages[0]. The copy is made under the
                // same parent, so it keeps the source image's local placement.
                var go = Instantiate(targetTemp, targetTemp.transform.parent);
                // 移動対象として設定
                this.GetPresenter().PushOrderSideMenuTarget(a.sideMenu, go.transform);
            })
            .AddTo(this);
        }

        /// <summary>
        /// 在庫枠画像更新
        /// </summary>
        /// <param name="count"></param>
        private void UpdateStock(int count)
        {
            // The empty frame shows only at zero. Images below count are opaque and the rest use
            // 0.4 alpha; for example, a count of 2 with three images gives two white and one
            // faded.
            var isEmpty = (count == 0);
            StockFrame.gameObject.SetActive(isEmpty);
            for(int num = 0; num < StockImages.Length; num++)
            {
                var color = (num + 1 <= count) ? STOCK_COLOR : EMPTY_COLOR;
                StockImages[num].color = color;
            }
        }
    }
}
