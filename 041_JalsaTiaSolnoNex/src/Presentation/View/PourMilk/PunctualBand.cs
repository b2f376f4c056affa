/*
 * Adapts the shared punctual band view to this minigame: it shows the start band when the
 * presenter reports ready, and hands this scene's presenter to the base class.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.PunctualBand.Presentation.Presenter;
using UniRx;

namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
	public class PunctualBand : Common.PunctualBand.Presentation.View.PunctualBand.PunctualBand
	{
		protected override void Start()
		{
			base.Start();

			// ミニゲームを開始したとき
			this.GetPresenter().OnReadyToStartAsObservable()
				.Subscribe(_ => ShowStart());
		}

		protected override IPunctualBandPresenter ResolvePresenter()
		{
			return this.GetPresenter();
		}
	}
}
