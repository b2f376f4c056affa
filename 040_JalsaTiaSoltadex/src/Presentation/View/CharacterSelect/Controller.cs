/*
 * Sets up character select by turning off multi-touch, activating input events and loading the
 * presenter, which the button views reach through GetPresenter.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.CharacterSelect
{
	public class Controller : Controller<Controller, CharacterSelectPresenter, CharacterSelectPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			Input.multiTouchEnabled = false;

			Singleton<EventActivator>.Instance.Activate();

			var presenter = this.GetPresenter<CharacterSelectPresenter>();
			presenter.Load();
		}
	}
}
