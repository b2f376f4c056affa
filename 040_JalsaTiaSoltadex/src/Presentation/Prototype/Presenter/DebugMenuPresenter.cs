/*
 * Presenter for the debug menu whose only capability is button-driven scene transition; its nested
 * Factory supplies the TransitionUseCase that the button transition interface works through.
 */
using UnityEngine;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.Soltadex.Presentation.Prototype.Presenter
{
	/// <summary>
	/// デバックメニュープレゼンター
	/// </summary>
	public class DebugMenuPresenter : IButtonTransitionPresenter
	{
		/// <summary>
		/// トランジションユースケース
		/// </summary>
		public TransitionUseCase TransitionUseCase { get; private set; }

		public class Factory : DefaultPresenterFactory<DebugMenuPresenter>
		{
			protected override void Initialize(DebugMenuPresenter instance)
			{
				base.Initialize(instance);

				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
			}
		}
	}
}
