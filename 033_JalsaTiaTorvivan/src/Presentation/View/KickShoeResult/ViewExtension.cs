/*
 * Lets any IView get its presenter from the kick-shoe result Controller singleton, which must
 * exist before views such as NumberArea call it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeResult
{
    /// <summary>
    /// [extension] KickShoeResultシーン用の拡張メソッド紐づけクラス
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// コントローラを介してプレゼンター取得する
        /// </summary>
        public static KickShoeResultPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
