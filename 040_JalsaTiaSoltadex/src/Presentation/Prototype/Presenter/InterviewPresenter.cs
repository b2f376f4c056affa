/*
 * Presenter for the interview screen that combines scene transitions with avatar parts and a saved
 * avatar store. Its Factory creates the three use cases, and Load must run after that because it
 * reads the parts pool.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Soltadex.Application.Enumerates;

namespace JalsaTia.Soltadex.Presentation.Prototype.Presenter
{
	/// <summary>
	/// インタビュープレゼンター
	/// </summary>
	public class InterviewPresenter : IButtonTransitionPresenter, IAvatarPartsPresenter, IAvatarStorePresenter
	{
		/// <summary>
		/// トランジションユースケース
		/// </summary>
		public TransitionUseCase TransitionUseCase { get; private set; }

		/// <summary>
		/// アバターパーツユースケース
		/// </summary>
		public IAvatarPartsUseCase AvatarPartsUseCase { get; private set; }

		/// <summary>
		/// アバターストアユースケース
		/// </summary>
		public IAvatarStoreUseCase AvatarStoreUseCase { get; private set; }

		public void Load()
		{
			// Parts are loaded first because the store is loaded with the sprite map taken from
			// the parts pool.
			this.LoadAvatarParts();
			this.LoadAvatarStore(AvatarPartsUseCase.PartsPool.SpriteMap);
		}

		public class Factory : DefaultPresenterFactory<InterviewPresenter>
		{
			protected override void Initialize(InterviewPresenter instance)
			{
				base.Initialize(instance);

				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();
				// The store uses the same Constants.KeyValueSavePath as the stamp note presenter's
				// store.
				instance.AvatarStoreUseCase = new AvatarStoreUseCase.Factory().Create(Constants.KeyValueSavePath);
			}
		}
	}
}
