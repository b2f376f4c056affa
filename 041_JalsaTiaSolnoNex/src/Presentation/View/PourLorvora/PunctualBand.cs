/*
 * Adapts the shared PunctualBand view to this screen. It hands the shared base this screen's
 * presenter, and it shows the start display each time that presenter signals it is ready to start.
 */
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using UniRx;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvora
{
    //====================================================================================================
    /// <summary>
    /// パンクチャルバンドビュー
    /// </summary>
    //====================================================================================================
    public class PunctualBand
        : JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand.PunctualBand
    {
        #region // UNITY CALLBACK METHODS

        // 開始時
        protected override void Start()
        {
            base.Start();

            // 開始の表示
            this.GetPresenter()
                .OnReadyToStartAsObservable()
                .Subscribe(_ => {
                    ShowStart();
                });
        }

        #endregion

        #region // METHODS

        // プレゼンター解決
        protected override IPunctualBandPresenter ResolvePresenter()
        {
            // The returned presenter must implement IPunctualBandPresenter. It is the single point
            // where the shared band logic is tied to this screen.
            return this.GetPresenter();
        }

        #endregion
    }
}
