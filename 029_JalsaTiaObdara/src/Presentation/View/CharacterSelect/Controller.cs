/*
 * Starts the character-select scene by calling the presenter's StartScene after the base OnStart,
 * and lets views in this namespace reach that presenter through GetPresenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Presentation.Presenter;

namespace JalsaTia.Obdara.Presentation.View.CharacterSelect
{
    /// <summary>
    /// Viewのコントローラー
    /// </summary>
    public class Controller : CAFU.Core.Presentation.View.Controller<Controller, CharacterSelectPresenter, CharacterSelectPresenter.Factory>
    {
        protected override void OnStart()
        {
            base.OnStart();

            // シーン開始処理
            this.GetPresenter().StartScene();
        }
    }

    public static class ViewExtension
    {
        /// <summary>
        /// The view argument is ignored, so every caller gets the presenter held by
        /// Controller.Instance, and that controller must exist before the call.
        /// </summary>
        public static CharacterSelectPresenter GetPresenter(this IView view)
        {
            return CharacterSelect.Controller.Instance.Presenter;
        }
    }
}
