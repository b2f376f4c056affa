/*
 * Presenter for the stamp note prototype that loads avatar parts and the saved avatar store, and
 * carries a pager alongside transitions. Its Factory builds all four use cases. Load then reads
 * the parts through GetAvatarParts rather than the PartsPool property that the interview presenter
 * uses.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Pager.Domain.UseCase;
using CAFU.Pager.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Soltadex.Application.Enumerates;

namespace JalsaTia.Soltadex.Presentation.Prototype.Presenter
{
	/// <summary>
	/// プロトタイプスタンプノートプレゼンター
	/// </summary>
	public class PrototypeStampNotePresenter : IButtonTransitionPresenter, IAvatarPartsPresenter, IAvatarStorePresenter, IPagerPresenter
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

		/// <summary>
		/// pagerユースケース
		/// </summary>
		public IPagerUseCase PagerUseCase { get; private set; }

		public void Load()
		{
			// Parts come first because the store is loaded with their sprite map.
			this.LoadAvatarParts();
			this.LoadAvatarStore(this.GetAvatarParts().SpriteMap);
		}

		public class Factory : DefaultPresenterFactory<PrototypeStampNotePresenter>
		{
			protected override void Initialize(PrototypeStampNotePresenter instance)
			{
				base.Initialize(instance);

				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.AvatarPartsUseCase = new AvatarPartsUseCase.Factory().Create();
				// The store shares the save path constant used by the interview presenter's store.
				instance.AvatarStoreUseCase = new AvatarStoreUseCase.Factory().Create(Constants.KeyValueSavePath);
				instance.PagerUseCase = new PagerUseCase.Factory().Create(0, 5, 30);
			}
		}
	}
}
