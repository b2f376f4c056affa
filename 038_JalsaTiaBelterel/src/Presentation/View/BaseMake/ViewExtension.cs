/*
 * Gives every IView a GetPresenter call that returns the BaseMakePresenter held by the
 * Controller's static instance; the view argument is not used.
 */
#region
using AccessorUtility;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Presentation.Presenter;
using UnityModule;
#endregion

namespace JalsaTia.Belterel.Presentation.View.BaseMake
{
    public static class ViewExtension
    {
        public static BaseMakePresenter GetPresenter(this IView view)
        {
            return Controller.Instance.Presenter;
        }
    }
}
