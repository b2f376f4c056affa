/*
 * Shrinks a bar image's width in step with the remaining-time value the presenter emits.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    /// <summary>
    /// 残り時間
    /// </summary>
    public class RemainTimer : MonoBehaviour, IView
    {
        [SerializeField]
        Image BarImage;

        /// <summary>
        /// Width read at Start, before any update, and used as the full-time width.
        /// </summary>
        float OriginalWidth;

        void Start()
        {
            OriginalWidth = BarImage.rectTransform.sizeDelta.x;
            this.GetPresenter()
            .OnRemainTimePercentageAsObservable()
            .Subscribe(per =>
            {
                UpdateRemainTimePercentage(per);
            }).AddTo(this);
        }

        void UpdateRemainTimePercentage(float per)
        {
            // The value is used as a fraction, not 0 to 100: 0.5 with an original width of 600
            // gives 300. The height is kept.
            BarImage.rectTransform.sizeDelta = new Vector2(per * OriginalWidth, BarImage.rectTransform.sizeDelta.y);
        }
    }
}
