/*
 * Declares a presenter that handles a back-button tap and carries an analytics scene name.
 */
namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    public interface IBackButtonPresenter : IFirebaseAnalyticsPresenter
    {
        void OnTapBackButton();
    }
}
