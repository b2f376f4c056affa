/*
 * Extensions that give any IStampListPresenter the current stage's stamp list title and dialog
 * sprites through its StageUseCase.
 */
using UnityEngine;

namespace JalsaTia.Torralia.Presentation.Presenter.Component {
    public static class IStampListPresenterExtension {
        public static Sprite GetStampTitleSprite(this IStampListPresenter presenter) {
            return presenter.StageUseCase.GetStampTitleSprite();
        }

        public static Sprite GetStampDialogSprite(this IStampListPresenter presenter) {
            return presenter.StageUseCase.GetStampListDialogSprite();
        }
    }
}
