/*
 * Lets any IView in the MiningGasPump namespace reach its presenter through the static Instance of
 * this namespace's Controller, without holding a reference to it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Renbevia.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.View.MiningGasPump
{
    public static class ViewExtension
    {
        /// <summary>コントローラーを介さずイベント(Awake()、Start()など)からプレゼンターにアクセスできるようにする拡張メソッド</summary>
        public static MiningGasPumpPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, MiningGasPumpPresenter, MiningGasPumpPresenter.Factory>.Instance.Presenter;
        }
    }
}
