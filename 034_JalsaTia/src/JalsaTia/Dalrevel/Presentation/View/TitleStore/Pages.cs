/*
 * Slides the store page strip sideways whenever the presenter reports a page change. It tweens the
 * RectTransform's anchored x position to the chosen page over MOVE_ANIMATION_DURATION with an
 * OutSine ease.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using UniRx;
using System;

namespace JalsaTia.Dalrevel.Presentation.View.TitleStore
{
    public class Pages : UIBehaviour, IView
    {
        private const float MOVE_ANIMATION_DURATION = 0.5f;

        // 初期化処理は以下で記述
        // Startメソッドは継承の都合上override不可
        // 派生先クラスを作ったら呼び出し順管理表に追記
        protected override void Start()
        {
            base.Start();
            StartObservingOnPageChange();
        }

        private void StartObservingOnPageChange()
        {
            // Pages count from 1, so page - 1 gives the index. With a cell width of 400, page 1
            // targets x = -200 and page 2 targets x = -600.
            this.GetPresenter().OnPageChangeObservable()
                .Select(page => page - 1)
                .SelectMany(page => ObservableTween.Tween(
                    () => GetComponent<RectTransform>().anchoredPosition.x,
                    () => page * GetComponent<GridLayoutGroup>().cellSize.x * -1f - GetComponent<GridLayoutGroup>().cellSize.x / 2f,
                    MOVE_ANIMATION_DURATION,
                    UniRx.ObservableTween.EaseType.OutSine))
                .Subscribe(x =>
                {
                    // Each tween value replaces the whole anchored position, so y is set to 0 on
                    // every step.
                    GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0f);
                });
        }

    }
}
