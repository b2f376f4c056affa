/*
 * Starts the menu scene: after the base start it logs a menu show event, activates the shared
 * EventActivator and plays the main music. The ViewExtension gives views in this namespace access
 * to the same MenuPresenter.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.Menu
{
	using UnityEngine;
	using CAFU.Core.Presentation.View;
	using CAFU.Core.Presentation.View.Model;
	using CAFU.Music.Presentation.Presenter;
	using JalsaTia.Brinenex.Presentation.Presenter;
	using JalsaTia.Brinenex.Domain.Enumerates;
	using MusicName = JalsaTia.Brinenex.Domain.Enumerates.MusicName;

	public class Controller :
		Controller<Controller, MenuPresenter, MenuPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			// Firebase イベントログ送信
			JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>.Instance.LogEventShow(
						"menu");

			UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();

			this.GetPresenter().PlayMusic(MusicName.Main, true, true);

		}
	}

	public static class ViewExtension
	{
		/// <summary>
		/// The result comes from the Controller singleton alone, and the view argument only selects
		/// this extension.
		/// </summary>
		public static MenuPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{ 
			return Controller<Controller, MenuPresenter, MenuPresenter.Factory>.Instance.Presenter;
		}

	}
}
