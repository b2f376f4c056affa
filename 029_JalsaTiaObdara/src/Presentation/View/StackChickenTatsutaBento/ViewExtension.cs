/*
 * Lets views in this scene reach its presenter: the view argument is ignored, and
 * Controller.Instance supplies the presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.View.CommonBento;

namespace JalsaTia.Obdara.Presentation.View.StackChickenTatsutaBento {
    public static class ViewExtension {
        public static StackChickenTatsutaBentoPresenter GetPresenter(this IView view) {
            return Controller.Instance.Presenter;
        }
    }
}
