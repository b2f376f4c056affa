/*
 * Moves the gauge and guide images up and down to match a filling duration reported by the
 * presenter. Start subscribes to three presenter streams. The reset and overflow streams both put
 * the two images back at fixed starting positions. A filling-duration change lifts each image
 * above its start by the duration's share of the maximum duration times GAUGE_HEIGHT. Both images
 * always get the same vertical offset, so they move together.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UniRx;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine.UI;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
    //====================================================================================================
    /// <summary>
    /// ゲージのビュー
    /// </summary>
    //====================================================================================================
    public class Gauge: MonoBehaviour, IView
    {
        #region // MEMBER VARIABLES

        // ゲージの元々の位置
        private static readonly Vector2 ORIGINAL_POSITION_GAUGE = new Vector2(0, -714);
        // ガイドの元々の位置
        private static readonly Vector2 ORIGINAL_POSITION_GUIDE = new Vector2(170, 71);

        // ゲージ画像
        [SerializeField] private RectTransform rectGauge;
        // ガイド画像
        [SerializeField] private RectTransform rectGuide;

        #endregion

        #region // PROPERTIES

        private RectTransform RectGauge => rectGauge;
        private RectTransform RectGuide => rectGuide;

        #endregion

        #region // UNITY CALLBACK METHODS

        // 開始時
        void Start()
        {
            this.GetPresenter()
                .OnResetAsObservable()
                .Subscribe(_ => {
                    // Reset and overflow put the images in the same place, so after either event
                    // the gauge stays at its start until the next duration change moves it.
                    RectGauge.anchoredPosition = new Vector2(ORIGINAL_POSITION_GAUGE.x, ORIGINAL_POSITION_GAUGE.y);
                    RectGuide.anchoredPosition = new Vector2(ORIGINAL_POSITION_GUIDE.x, ORIGINAL_POSITION_GUIDE.y);
                });

            this.GetPresenter()
                .OnOverflowAsObservable()
                .Subscribe(_ => {
                    RectGauge.anchoredPosition = new Vector2(ORIGINAL_POSITION_GAUGE.x, ORIGINAL_POSITION_GAUGE.y);
                    RectGuide.anchoredPosition = new Vector2(ORIGINAL_POSITION_GUIDE.x, ORIGINAL_POSITION_GUIDE.y);
                });

            // ゲージの満水時間の変更を通知するストリーム
            this.GetPresenter()
                .OnChangeFillingDurationAsObservable()
                .Subscribe(x => {
                    // A duration equal to the maximum lifts the gauge by exactly GAUGE_HEIGHT from
                    // y -714; half the maximum lifts it by half of GAUGE_HEIGHT. The x stays at 0.
                    RectGauge.anchoredPosition = new Vector2(ORIGINAL_POSITION_GAUGE.x, ORIGINAL_POSITION_GAUGE.y + x / this.GetPresenter().GetMaximumFillingDuration() * Domain.Model.FillingModel.GAUGE_HEIGHT);

                    // The guide takes the same offset from its own start (170, 71), so the
                    // vertical gap between guide and gauge never changes.
                    RectGuide.anchoredPosition = new Vector2(ORIGINAL_POSITION_GUIDE.x, ORIGINAL_POSITION_GUIDE.y + x / this.GetPresenter().GetMaximumFillingDuration() * Domain.Model.FillingModel.GAUGE_HEIGHT);
                });
        }

        #endregion
    }
}
