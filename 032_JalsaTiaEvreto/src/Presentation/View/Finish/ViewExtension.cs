/*
 * Lets any IView in this namespace reach the finish presenter; the receiver is ignored and the
 * singleton Controller's presenter is returned.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Finish
{
    /// <summary>
    /// Viewの拡張クラス.
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// Presenterを取得する.
        /// </summary>
        /// <returns>Presenter</returns>
        public static FinishPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
