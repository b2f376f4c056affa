/*
 * Defines the controller for the gas result scene by closing the generic controller base over its
 * presenter and factory; OnStart adds nothing beyond calling the base.
 */
using JalsaTia.Common.Dialog.Utility;
using JalsaTia.Common.Parentalgate.Presentation.Presenter;
using JalsaTia.Common.Parentalgate.Utility;
using JalsaTia.Renbevia.Presentation.Presenter;
using JalsaTia.Renbevia.Utility;
using TransportGasResultController = CAFU.Core.Presentation.View.Controller<
	JalsaTia.Renbevia.Presentation.View.TransportGasResult.Controller,
	JalsaTia.Renbevia.Presentation.Presenter.TransportGasResultPresenter,
	JalsaTia.Renbevia.Presentation.Presenter.TransportGasResultPresenter.Factory>;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasResult
{
	public class Controller : TransportGasResultController
	{
		#region Constants

		#endregion

		#region MonoBehaviourFunction

		protected override void OnStart()
		{
			base.OnStart();
		}

		#endregion
	}
}
