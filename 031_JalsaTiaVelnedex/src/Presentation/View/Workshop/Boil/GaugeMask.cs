/*
 * Shrinks this mask's height in step with a countdown so the visible part shows how much time
 * remains. The height is captured once in Start, restored whenever the timer starts, and then
 * scaled by the fraction of TIMER_START_SECOND still remaining.
 */
using JalsaTia.Velnedex.Domain.Constants;
using JalsaTia.Velnedex.Utility.Presentation.Presenter;
using JalsaTia.Velnedex.Utility.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Boil
{
    /// <summary>
    ///     ガス加減を決める サイズに合わせてマスクを見せる
    /// </summary>
    public class GaugeMask : UIBehaviour, CAFU.Core.Presentation.View.IView
    {
        protected override void Start()
        {
            base.Start();

            var rectTransform = GetComponent<RectTransform>();
            // Captured before any update, so every scaling is relative to the authored height and
            // never to an already shrunk one.
            var baseHeight = rectTransform.sizeDelta.y;
            this.GetPresenter().GetTimerStartedAsObservable()
                .Subscribe(_ => { rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, baseHeight); })
                .AddTo(this);
            // Zero and negative values are filtered out, so at time-up the mask keeps its last
            // positive height; at half of TIMER_START_SECOND remaining it is half of baseHeight.
            this.GetPresenter().GetRemainTimeAsObservable()
                .Where(x => x > 0)
                .Subscribe(x => { rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, baseHeight * x / Constants.TIMER_START_SECOND); })
                .AddTo(this);
        }
    }
}
