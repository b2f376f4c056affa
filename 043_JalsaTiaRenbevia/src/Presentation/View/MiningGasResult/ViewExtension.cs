/*
 * Lets any IView in the MiningGasResult namespace reach its presenter through the static Instance
 * of this namespace's Controller, without a direct reference.
 */
namespace JalsaTia.Renbevia.Presentation.View.MiningGasResult
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Renbevia.Presentation.Presenter;

    public static class ViewExtension
    {
        /// <summary>コントローラーを介さずイベント(Awake()、Start()など)からプレゼンターにアクセスできるようにする拡張メソッド</summary>
        public static MiningGasResultPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, MiningGasResultPresenter, MiningGasResultPresenter.Factory>.Instance.Presenter;
        }
    }
}
