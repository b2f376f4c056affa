/*
 * Loads avatar parts before the store, because the store is built from the SpriteMap of the parts
 * that GetAvatarParts returns.
 */
using JalsaTia.Common.Avatar.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.Presenter;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
    public static class IStampListRenderablePresenterExtension
    {
        public static void LoadStampAvatars(this IStampListRenderablePresenter presenter)
        {
            presenter.LoadAvatarParts();
            presenter.LoadAvatarStore(presenter.GetAvatarParts().SpriteMap);
        }
    }
}
