/*
 * Every view in this namespace reaches its presenter through the Controller singleton instance.
 * The view argument itself is not read.
 */
using JalsaTia.Life.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.View.RewardStamp
{
    public static class ViewExtension
    {
        public static RewardStampPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
        {
            return CAFU.Core.Presentation.View.Controller<Controller, RewardStampPresenter, RewardStampPresenter.Factory>.Instance.Presenter;
        }
    }
}
