/*
 * Pause-button presenter with dialog control: pause, resume and move to menu, plus
 * AnalyticsSceneName.
 */
using JalsaTia.Common.Dialog.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.Presenter.Common
{
  public interface IPauseButtonPresenter : IDialogControllablePresenter, IFirebaseAnalyticsPresenter
  {
    void PauseGame();
    void ResumeGame();
    void MoveToMenu();
  }
}
