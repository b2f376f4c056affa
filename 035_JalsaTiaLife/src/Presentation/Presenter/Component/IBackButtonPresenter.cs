/*
 * Presenter for a back button: an enable flag and a tap handler, plus the inherited analytics
 * scene name.
 */
using CAFU.Core.Presentation.Presenter;

namespace JalsaTia.Life.Presentation.Presenter.Component
{
    public interface IBackButtonPresenter :
        IFirebaseAnalyticsPresenter
    {
        bool ButtonBackEnabled { get; set; }
        void OnTapButtonBack();
    }
}
