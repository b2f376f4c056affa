/*
 * Bundles the avatar parts, avatar store and pager presenter contracts into one stamp list
 * presenter interface, and requires each implementer to expose the matching use case for all
 * three.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Pager.Domain.UseCase;
using CAFU.Pager.Presentation.Presenter;
using JalsaTia.Common.Avatar.Domain.Usecase;
using JalsaTia.Common.Avatar.Presentation.Presenter;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    /// <summary>
    /// スタンプ一覧のプレゼンター
    /// </summary>
    public interface IStampListRenderablePresenter : IAvatarPartsPresenter, IAvatarStorePresenter, IPagerPresenter, IPresenter
    {
        IAvatarPartsUseCase AvatarPartsUseCase { get; }

        IAvatarStoreUseCase AvatarStoreUseCase { get; }

        IPagerUseCase PagerUseCase { get; }
    }
}
