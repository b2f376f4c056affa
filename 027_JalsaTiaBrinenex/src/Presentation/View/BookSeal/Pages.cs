/*
 * Slides the page strip whenever the presenter reports a page change. It tweens the anchored x
 * over one second with a sinusoidal ease-out and pins y to 0.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Brinenex.Presentation.View.BookSeal
{
    public class Pages : MonoBehaviour, IView
    {
        //アニメーションの時間
        private const float MOVE_ANIMATION_DURATION = 1.0f;

        private void Start()
        {
            this.GetPresenter()
                .OnChangeAsObservable()
                .Select(page => { return page - 1; })
                .SelectMany(page =>
                {
                    // The target x is -(page - 1) * cell width - cell width / 2. With 200-wide
                    // cells, page 3 gives -400 - 100 = -500.
                    return ObservableTween.Tween<float>(
                        () => GetComponent<RectTransform>().anchoredPosition.x,
                        () => page * GetComponent<GridLayoutGroup>().cellSize.x * -1.0f - GetComponent<GridLayoutGroup>().cellSize.x / 2.0f,
                        MOVE_ANIMATION_DURATION,
                        ObservableTween.EaseType.OutSinusoidal,
                        ObservableTween.LoopType.None);
                })
                .Subscribe(x =>
                {
                    GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0.0f);
                });
        }
    }
}
