/*
 * Lets dosage views reach their presenter through the controller singleton.
 */
using JalsaTia.SolraRio.Presentation.Presenter;
using CAFU.Core.Presentation.View;

namespace JalsaTia.SolraRio.Presentation.View.Dosage
{
    public static class ViewExtension
    {
        public static DosagePresenter GetPresenter(this IView view)
        {
            return Controller<Controller, DosagePresenter, DosagePresenter.Factory>.Instance.Presenter;
        }
    }
}
