/*
 * Gives every Unlock view a shortcut to the scene presenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;

namespace JalsaTia.Belterel.Presentation.View.Unlock
{
    /// <summary>
    /// <see cref="IView"/>を継承したクラスに宣言抜きで使える拡張メソッド
    /// </summary>
    public static class ViewExtension
    {
        /// <summary>
        /// 対象のViewオブジェクトから取得できるPresenter
        /// </summary>
        /// <param name="view">Viewインスタンス</param>
        /// <returns>MVPパターンでのPresenter</returns>
        public static UnlockPresenter GetPresenter(this IView view)
        {
            // The view argument is unused; all callers get the presenter of the single Unlock
            // Controller instance.
            return Controller<Controller, UnlockPresenter, UnlockPresenter.Factory>.Instance.Presenter;
        }
    }
}
