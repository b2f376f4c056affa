/*
 * Gives every view in the Title namespace access to the TitlePresenter held by the singleton Title
 * Controller, so views depend on that Controller's Instance being set when they call GetPresenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Velnedex.Presentation.View.Title
{
    /// <summary>トップ画面のViewコンポーネントの拡張クラス</summary>
    public static class ViewExtension
    {
        /// <summary>
        /// パーツのインスタンスを取得
        /// </summary>
        /// <param name="view">ビュー。</param>
        public static TitlePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, TitlePresenter, TitlePresenter.Factory>.Instance.Presenter;
        }
    }
}
