using CAFU.Core.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Usecase;

namespace JalsaTia.Common.Avatar.Presentation.Presenter
{
    /// <summary>
    /// アバターパーツプレゼンター
    /// </summary>
    public interface IAvatarPartsPresenter:IPresenter
    {
        /// <summary>
        /// アバターパーツユースケース
        /// </summary>
        IAvatarPartsUseCase AvatarPartsUseCase { get; }
    }
}
