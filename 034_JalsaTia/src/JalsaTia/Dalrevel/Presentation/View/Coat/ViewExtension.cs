/*
 * Gives every coat view the same presenter: the view argument is unused, and the Controller
 * singleton's Presenter is returned.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;

namespace JalsaTia.Dalrevel.Presentation.View.Coat
{
    /// <summary>CAFU.Core.Presentation.View.IView の拡張</summary>
    public static class ViewExtension
    {
        /// <summary>Presenter を取得</summary>
        public static CoatPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
