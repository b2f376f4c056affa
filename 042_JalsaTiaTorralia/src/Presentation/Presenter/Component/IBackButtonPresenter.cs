/*
 * Presenter contract with an analytics scene name, a back button that can be enabled or disabled,
 * and its tap handler.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Torralia.Presentation.Presenter.Component
{
    public interface IBackButtonPresenter : IFirebaseAnalyticsPresenter, IPresenter
    {
        bool ButtonBackEnabled { get; set; }
        void OnTapButtonBack();
    }
}
