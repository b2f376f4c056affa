/*
 * Slides the stamp note page strip sideways whenever the pager offset changes. It tweens the
 * RectTransform's anchored x over one second to the position of the page the offset falls in.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.View;
using CAFU.Pager.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;
using UniRx.Toolkit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Soltadex.Presentation.View.StampNote
{
    public class Pages : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Length in seconds of each slide tween.
        /// </summary>
        private const float MOVE_ANIMATION_DURATION = 1.0f;

        private void Start()
        {
            this.GetPresenter<IPagerPresenter>()
                .GetPagerOffsetAsObservable()
                .Select(page => page / 5)
                .SelectMany(page => ObservableTween.Tween(
                    () => GetComponent<RectTransform>().anchoredPosition.x,
                    () => page * GetComponent<GridLayoutGroup>().cellSize.x * (-1) -
                          GetComponent<GridLayoutGroup>().cellSize.x / 2,
                    MOVE_ANIMATION_DURATION)
                )
                .Subscribe(x => { GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0); })
                .AddTo(this);
        }
    }
}
