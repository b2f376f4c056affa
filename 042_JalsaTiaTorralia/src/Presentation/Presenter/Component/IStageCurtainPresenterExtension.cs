/*
 * Extensions that give any IStageCurtainPresenter the current stage's curtain sprites and colours
 * by forwarding to its StageUseCase, so the results follow StageUseCase.CurrentStage.
 */
using UnityEngine;

namespace JalsaTia.Torralia.Presentation.Presenter.Component {
    public static class IStageCurtainPresenterExtension {
        public static Sprite GetCurtainSideSprite(this IStageCurtainPresenter presenter) {
            return presenter.StageUseCase.GetCurtainSideSprite();
        }

        public static Color GetCurtainBackColor(this IStageCurtainPresenter presenter) {
            return presenter.StageUseCase.GetCurtainBackColor();
        }

        public static Color GetCurtainBackPleatColor(this IStageCurtainPresenter presenter) {
            return presenter.StageUseCase.GetCurtainBackPleatColor();
        }

        public static Color GetCurtainTopColor(this IStageCurtainPresenter presenter, int index) {
            return presenter.StageUseCase.GetCurtainTopColor(index);
        }

        /// <summary>
        /// The curtain title reuses the stage's menu title sprite.
        /// </summary>
        public static Sprite GetCurtainTitleSprite(this IStageCurtainPresenter presenter) {
            return presenter.StageUseCase.GetMenuTitleSprite();
        }
    }
}
