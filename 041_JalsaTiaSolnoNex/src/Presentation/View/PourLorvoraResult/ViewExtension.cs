/*
 * Gives every view the presenter held by the result Controller's static Instance. Views should
 * call it only once that controller exists and holds its presenter.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Data.Entity;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.SolnoNex.Presentation.View.PourLorvoraResult
{
    //====================================================================================================
    /// <summary>
    /// ビューの便利拡張クラス
    /// </summary>
    //====================================================================================================
    public static class ViewExtension
    {
        /// <summary>
        /// プレゼンター
        /// </summary>
        /// <param name="view">ビュー</param>
        /// <returns>プレゼンター</returns>
        public static PourLorvoraResultPresenter GetPresenter(this IView view)
        {
            // The view argument is ignored; every caller gets the same presenter.
            return Controller.Instance.Presenter;
        }
    }
}
