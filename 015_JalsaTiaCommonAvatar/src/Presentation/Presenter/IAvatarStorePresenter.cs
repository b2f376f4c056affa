using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Usecase;

namespace JalsaTia.Common.Avatar.Presentation.Presenter
{
    /// <summary>
    /// アバターストアプレゼンター
    /// </summary>
    public interface IAvatarStorePresenter : IPresenter
    {
        /// <summary>
        /// アバターストアユースケース
        /// </summary>
        IAvatarStoreUseCase AvatarStoreUseCase { get; }
    }
}
