/*
 * Game-specific band: after the shared setup, it shows its start once the presenter reports the
 * tutorial unloaded, with the subscription tied to this object's lifetime.
 */
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using JalsaTia.Common.PunctualBand.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class PunctualBand : JalsaTia.Common.PunctualBand.Presentation.View.PunctualBand.PunctualBand
    {
        protected override void Start()
        {
            base.Start();

            //チュートリアルシーンをアンロードしたら開始
            this.GetPresenter()
                .OnUnloadTutorialAsObservable()
                .Subscribe(_ => ShowStart())
                .AddTo(this);
        }

        /// <summary>
        /// Gives the base band this game's presenter as its IPunctualBandPresenter.
        /// </summary>
        protected override IPunctualBandPresenter ResolvePresenter()
        {
            return this.GetPresenter();
        }
    }
}
