/*
 * Starts the map scene by activating the shared EventActivator singleton and playing the
 * mining-gas music. ViewExtension gives views in this namespace the MapPresenter of the current
 * controller instance.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityModule;

namespace JalsaTia.Renbevia.Presentation.View.Map
{
	public class Controller : CAFU.Core.Presentation.View.Controller<Controller, MapPresenter, MapPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			// Re-enables the global event activator, so the buttons in this scene can take input.
			Singleton<EventActivator>.Instance.Activate();

			this.GetPresenter().PlayMusic(MusicName.MiningGas, true, true);
		}
	}

	public static class ViewExtension
	{
		public static MapPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{
			// Ignores the view argument; the Map Controller instance must exist first.
			return CAFU.Core.Presentation.View.Controller<Controller, MapPresenter, MapPresenter.Factory>.Instance.Presenter;
		}
	}
}
