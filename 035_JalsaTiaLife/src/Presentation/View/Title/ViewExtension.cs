using CAFU.Core.Presentation.View;
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.Title
{
    public static class ViewExtension
    {
        /// <summary>
        /// Gives title views their presenter from the title Controller's static Instance; the view
        /// argument is not read, so every view gets the same presenter.
        /// </summary>
        public static TitlePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, TitlePresenter, TitlePresenter.Factory>.Instance.Presenter;
        }
    }
}
