/*
 * Lets any IView fetch the tutorial presenter from the controller singleton. The view argument is
 * never read; it only makes this an extension method.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Elnotra.Presentation.Presenter;

namespace JalsaTia.Elnotra.Presentation.View.SushiTutorial
{
    /// <summary>
    /// ビューの拡張メソッドを定義した静的クラス
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// チュートリアルプレゼンターを取得する。
        /// </summary>
        /// <returns>チュートリアルプレゼンター</returns>
        public static SushiTutorialPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
