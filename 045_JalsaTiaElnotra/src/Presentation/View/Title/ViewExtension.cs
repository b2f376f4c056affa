/*
 * Gives any IView the title presenter from the controller singleton. The view argument is never
 * read; it only makes this an extension method.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.View.Title
{
    /// <summary>
    /// ビューの拡張メソッドを定義した静的クラス
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// タイトルプレゼンターを取得する。
        /// </summary>
        /// <returns>タイトルプレゼンター</returns>
        public static TitlePresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
