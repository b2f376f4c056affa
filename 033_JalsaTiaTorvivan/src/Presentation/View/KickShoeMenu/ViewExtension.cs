/*
 * Gives any IView its presenter by reading it from the kick-shoe menu Controller singleton, so
 * that controller must exist before a view calls GetPresenter.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Torvivan.Presentation.Presenter;

namespace JalsaTia.Torvivan.Presentation.View.KickShoeMenu
{
    /// <summary>
    /// [extension] KickShoeMenuシーン用の拡張メソッド紐づけクラス
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// コントローラを介してプレゼンター取得する
        /// </summary>
        public static KickShoeMenuPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
