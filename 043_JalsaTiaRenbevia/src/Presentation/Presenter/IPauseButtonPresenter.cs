/*
 * Declares a dialog-controllable presenter that pauses and resumes the game, moves to the menu and
 * reports pause availability.
 */
using JalsaTia.Common.Dialog.Presentation.Presenter;

namespace JalsaTia.Renbevia.Presentation.Presenter
{
	/// <summary>
	/// PauseButtonが保持するPresenterです
	/// </summary>
	public interface IPauseButtonPresenter : IDialogControllablePresenter
	{
		void PauseGame();
		void ResumeGame();
		void MoveToMenu();
		bool IsCanUseButtonPause { get; }
	}
}
