/*
 * Gives any IView the presenter held by the current counter-scene Controller instance, whichever
 * view calls it.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Counter
{
    /// <summary>
    /// カウンターシーンのプレゼンター取得用拡張
    /// </summary>
    public static class ViewExtension
    {
        public static CounterPresenter GetPresenter(this IView view)
        {
            return Controller<Controller, CounterPresenter, CounterPresenter.Factory>.Instance.Presenter;
        }
    }
}
