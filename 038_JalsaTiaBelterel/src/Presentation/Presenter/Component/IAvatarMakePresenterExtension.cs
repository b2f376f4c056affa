/*
 * Extension methods that forward an avatar make presenter's face-area drag events to its
 * DragCosmeticsUseCase, and ask its StickersTypeUseCase which StickersType a sticker name belongs
 * to.
 */
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;

namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    public static class IAvatarMakePresenterExtension
    {
        #region IAvatarMakePresenter
        public static void InsideAvatarFace(this IAvatarMakePresenter presenter)
        {
            presenter.DragCosmeticsUseCase.InsideAvatarFace();
        }

        public static void OutsideAvatarFace(this IAvatarMakePresenter presenter)
        {
            presenter.DragCosmeticsUseCase.OutsideAvatarFace();
        }

        /// <summary>
        /// ステッカーの種類の取得
        /// </summary>
        public static StickersType GetStickersType(this IAvatarMakePresenter presenter, StickersName stickersName)
        {
            // The lookup is left entirely to the use case; this method adds no handling of its own
            // for any name.
            return presenter.StickersTypeUseCase.GetStickersType(stickersName);
        }

        #endregion

    }

}
