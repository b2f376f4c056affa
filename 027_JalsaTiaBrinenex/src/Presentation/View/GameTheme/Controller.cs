/*
 * Starts the game theme scene and gives its views a way to reach the scene's presenter. OnStart
 * runs the base start first. It then activates the shared EventActivator, logs a show event with
 * the selected pack and word types, starts the main music, and finally calls StartScene.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.GameTheme
{
	using CAFU.Core.Presentation.View;
	using CAFU.Music.Presentation.Presenter;
	using JalsaTia.Brinenex.Presentation.Presenter;
    using MusicName = JalsaTia.Brinenex.Domain.Enumerates.MusicName;

	public class Controller :
		Controller<Controller, GameThemePresenter, GameThemePresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();

			// Firebase イベントログ送信
			JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventShow(
						"game_theme", 
						this.GetPresenter().GetSelectedPackType(), 
						this.GetPresenter().GetSelectedWordType());

			// BGM：main再生
			this.GetPresenter().PlayMusic(MusicName.Main, true, true);

			this.GetPresenter().StartScene();
		}
	}

	public static class ViewExtension
	{
		/// <summary>
		/// The view argument is unused, so any view in this namespace gets the presenter of the
		/// current Controller instance.
		/// </summary>
		public static GameThemePresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{ 
			return Controller<Controller, GameThemePresenter, GameThemePresenter.Factory>.Instance.Presenter;
		}
	}
}
