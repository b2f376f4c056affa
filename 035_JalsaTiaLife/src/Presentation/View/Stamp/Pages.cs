/*
 * Slides the row of stamp pages so the presenter's current page sits in view, tweening the
 * anchored x position over one second whenever the page changes.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Life.Presentation.View.Stamp
{
    public class Pages : UIBehaviour, IView
    {
        private const float MOVE_ANIMATION_DURATION = 1f;

        protected override void Start()
        {
            base.Start();
            StartObservingOnPageChange();
        }

        private void StartObservingOnPageChange()
        {
            // Pages are 1-based. The target x is minus the zero-based index times the cell width,
            // less half a cell; for example, cell width 1000 and page 2 give -1000 - 500 = -1500.
            // Each tween starts from the current x, and y is set to 0 on every step.
            this.GetPresenter()
                .OnPageChangeObservable()
                .Select(page => page - 1)
                .SelectMany(page => ObservableTween.Tween(
                    () => GetComponent<RectTransform>().anchoredPosition.x
                    , () => page * GetComponent<GridLayoutGroup>().cellSize.x * -1 - GetComponent<GridLayoutGroup>().cellSize.x / 2
                    , MOVE_ANIMATION_DURATION
                    , ObservableTween.EaseType.OutSinusoidal
                ))
                .Subscribe(x => GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0f));
        }
    }
}
