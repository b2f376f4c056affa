/*
 * Gives parts presenters two calls onto their use case: one loads the parts pool and one reads it,
 * and the read returns null before any load.
 */
using UnityEngine;

using JalsaTia.Common.Avatar.Domain.Model;


namespace JalsaTia.Common.Avatar.Presentation.Presenter
{
    public static class IAvatarPresenterExtension
    {
        public static void LoadAvatarParts(this IAvatarPartsPresenter presenter)
        {
            presenter.AvatarPartsUseCase.Load();
        }
        public static AvatarPartsPoolModel GetAvatarParts(this IAvatarPartsPresenter presenter)
        {
            return presenter.AvatarPartsUseCase.PartsPool;
        }
    }
}
