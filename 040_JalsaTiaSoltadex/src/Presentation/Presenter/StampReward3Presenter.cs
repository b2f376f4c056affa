using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
	/// <summary>
	/// The Presenter of StampReward3.
	/// </summary>
	public class StampReward3Presenter : IButtonTransitionPresenter
	{
		/// <summary>
		/// Gets the instance of the TransitionUseCase.
		/// </summary>
		public TransitionUseCase TransitionUseCase { get; private set; }

	    /// <summary>
	    /// Presenterのファクトリ.
	    /// </summary>
	    public class Factory : DefaultPresenterFactory<StampReward3Presenter>
	    {
	        /// <summary>
	        /// インスタンスを設定する.
	        /// </summary>
	        /// <param name="instance">インスタンスを設定する対象.</param>
	        protected override void Initialize(StampReward3Presenter instance)
	        {
	            // Only a transition use case is needed here, for leaving the reward scene.
	            base.Initialize(instance);
				
				instance.TransitionUseCase = new TransitionUseCase.Factory()
					.Create();
	        }
	    }
	}
}
