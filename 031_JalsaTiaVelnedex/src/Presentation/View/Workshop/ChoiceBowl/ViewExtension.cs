/*
 * Gives every IView a GetPresenter shortcut that reads the presenter from the ChoiceBowl
 * Controller singleton on each call.
 */
using JalsaTia.Velnedex.Presentation.Presenter.Workshop;
using CAFU.Core.Presentation.View;
using UnityEngine;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.ChoiceBowl
{
    public static class ViewExtension
    {
        #region Presenter.

        /// <summary>
        ///     便宜上のPresenter取得メソッドを便利拡張メソッドとして定義。
        /// </summary>
        /// <param name="view">PresenterにアクセスしたいView.</param>
        public static ChoiceBowlPresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }

        #endregion
    }
}
