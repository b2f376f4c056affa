/*
 * Returns the presenter held by Controller.Instance, so every view that calls it shares that one
 * presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.PribeTia.Presentation.Presenter;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    public static class ViewExtension
    {
        /// <summary>
        /// Viewが自身のPresenterを取得する流れを簡略化します。
        /// </summary>
        public static CutNegiPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
