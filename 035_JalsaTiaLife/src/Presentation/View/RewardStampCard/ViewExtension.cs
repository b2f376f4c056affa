/*
 * Views in the card namespace get their presenter from the Controller singleton, whichever view
 * the call is made on.
 */
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.RewardStampCard
{
    public static class ViewExtension
    {
        public static RewardStampCardPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return CAFU.Core.Presentation.View.Controller<Controller, RewardStampCardPresenter, RewardStampCardPresenter.Factory>.Instance.Presenter;
        }
    }
}
