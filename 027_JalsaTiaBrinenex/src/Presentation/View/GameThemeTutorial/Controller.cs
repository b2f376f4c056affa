/*
 * Starts the game theme tutorial scene and exposes its presenter to views. OnStart runs the base
 * start, activates the shared EventActivator, logs a show event with the selected pack and word
 * types, and then plays the show timeline.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.GameThemeTutorial
{
	using CAFU.Core.Presentation.View;
	using JalsaTia.Brinenex.Presentation.Presenter;

	public class Controller :
		Controller<Controller, GameThemeTutorialPresenter, GameThemeTutorialPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();

			// Firebase イベントログ送信
			JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventShow(
						"game_theme_tutorial", 
						this.GetPresenter().GetSelectedPackType(), 
						this.GetPresenter().GetSelectedWordType());

			this.GetPresenter().PlayShowTimeline();
		}
	}

	public static class ViewExtension
	{
		/// <summary>
		/// Ignores its argument and returns the current Controller's presenter.
		/// </summary>
		public static GameThemeTutorialPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{ 
			return Controller<Controller, GameThemeTutorialPresenter, GameThemeTutorialPresenter.Factory>.Instance.Presenter;
		}
	}
}
