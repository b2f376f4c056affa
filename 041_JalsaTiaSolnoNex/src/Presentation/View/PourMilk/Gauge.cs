/*
 * Moves the gauge bar and its guide marker upward in proportion to the filling duration. Both are
 * snapped back to their starting positions on reset and on overflow. Each change adds duration /
 * maximum duration * GAUGE_HEIGHT to the starting y of both.
 */
namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.SolnoNex.Presentation.Presenter;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// ゲージ
    /// </summary>
    public class Gauge : MonoBehaviour, IView
    {
        /// <summary>
        /// Starting anchored positions; the reset, overflow and fill handlers all measure from
        /// these values.
        /// </summary>
        private static readonly Vector2 ORIGINAL_POSITION_GAUGE = new Vector2(0.0f, -714.0f);

        private static readonly Vector2 ORIGINAL_POSITION_GUIDE = new Vector2(170.0f, 71.0f);

        [SerializeField]
        private RectTransform rectGauge;

        [SerializeField]
        private RectTransform rectGuide;

        #region Lifecycle

        private RectTransform RectGauge
        {
            get { return this.rectGauge; }
        }

        private RectTransform RectGuide
        {
            get { return this.rectGuide; }
        }

        private void Start()
        {
            this.GetPresenter()
                .OnResetAsObservable()
                .Subscribe(
                    _ =>
                    {
                        // On reset both rects return to their starting positions.
                        this.RectGauge.anchoredPosition = new Vector2(Gauge.ORIGINAL_POSITION_GAUGE.x, Gauge.ORIGINAL_POSITION_GAUGE.y);
                        this.RectGuide.anchoredPosition = new Vector2(Gauge.ORIGINAL_POSITION_GUIDE.x, Gauge.ORIGINAL_POSITION_GUIDE.y);
                    });

            this.GetPresenter()
                .OnOverflowAsObservable()
                .Subscribe(
                    _ =>
                    {
                        // An overflow empties the gauge in the same way as a reset does.
                        this.RectGauge.anchoredPosition = new Vector2(Gauge.ORIGINAL_POSITION_GAUGE.x, Gauge.ORIGINAL_POSITION_GAUGE.y);
                        this.RectGuide.anchoredPosition = new Vector2(Gauge.ORIGINAL_POSITION_GUIDE.x, Gauge.ORIGINAL_POSITION_GUIDE.y);
                    });

            this.GetPresenter()
                .OnChangeFillingDurationAsObservable()
                .Subscribe(
                    x =>
                    {
                        // For example, a duration equal to half the maximum lifts both rects by
                        // half of GAUGE_HEIGHT above their start. Because they move by the same
                        // offset, the guide keeps a fixed distance from the bar.
                        this.RectGauge.anchoredPosition = new Vector2(Gauge.ORIGINAL_POSITION_GAUGE.x, Gauge.ORIGINAL_POSITION_GAUGE.y + x / this.GetPresenter().GetMaximumFillingDuration() * Domain.Model.FillingModel.GAUGE_HEIGHT);
                        this.RectGuide.anchoredPosition = new Vector2(Gauge.ORIGINAL_POSITION_GUIDE.x, Gauge.ORIGINAL_POSITION_GUIDE.y + x / this.GetPresenter().GetMaximumFillingDuration() * Domain.Model.FillingModel.GAUGE_HEIGHT);
                    });
        }
        #endregion
    }
}
