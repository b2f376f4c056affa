/*
 * Starts the dressing scene. After turning off multi-touch and activating input, it passes the
 * inspector-set timeline names and the boy and girl object lists to the presenter's Load, then
 * calls Start. Load comes first, so Start runs with those lists in place.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Soltadex.Presentation.Presenter;

using UnityEngine;

using JalsaTia.Soltadex.Application.Enumerates;
using UnityModule;

namespace JalsaTia.Soltadex.Presentation.View.CharacterWear
{
	public class Controller : Controller<Controller, CharacterWearPresenter, CharacterWearPresenter.Factory>
	{
		[SerializeField] private List<TimelineName.CharacterWear> timelineNames;
		[SerializeField] private List<GameObject> boyGameObjects;
		[SerializeField] private List<GameObject> girlGameObjects;

		protected override void OnStart()
		{
			base.OnStart();

			Input.multiTouchEnabled = false;

			Singleton<EventActivator>.Instance.Activate();

			var presenter = this.GetPresenter<CharacterWearPresenter>();
			presenter.Load(timelineNames, boyGameObjects, girlGameObjects);
			presenter.Start();
		}
	}
}
