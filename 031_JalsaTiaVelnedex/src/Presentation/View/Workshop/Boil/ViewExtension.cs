/*
 * Returns the BoilPresenter of the singleton Boil Controller, which the boil buttons use for clear
 * signals, analytics names and scene changes. Views depend on that Controller's Instance being set
 * when they call it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using UniRx;
using UnityEngine;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Boil
{
    /// <summary>製麺クリアシーンのViewコンポーネントの拡張クラス</summary>
    public static class ViewExtension
    {
        /// <summary>
        /// パーツのインスタンスを取得
        /// </summary>
        /// <param name="view">ビュー。</param>
        public static BoilPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, BoilPresenter, BoilPresenter.Factory>.Instance.Presenter;
        }
    }
}
