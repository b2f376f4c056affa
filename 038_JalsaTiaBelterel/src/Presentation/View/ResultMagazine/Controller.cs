/*
 * Starts the ResultMagazine scene. Multi-touch is turned off at Awake. Start logs a show event,
 * deactivates input events, binds a randomly chosen voice object to the ShowMagazine timeline's
 * "ActivateVoice" track, then starts the presenter's scene. Binding before StartScene gives the
 * timeline its voice target when the scene begins.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using ExtraLinq;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Data;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Application.Services;
using JalsaTia.Belterel.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Belterel.Presentation.View.ResultMagazine
{
	public class Controller : Controller<Controller, ResultMagazinePresenter, ResultMagazinePresenter.Factory>
	{
		/// <summary>
		/// Candidate voice objects. The list must hold at least one entry, because First throws on
		/// an empty sequence.
		/// </summary>
		[SerializeField]
		private List<GameObject> gameObjectList = null;

		public List<GameObject> GameObjectList
		{
			get { return this.gameObjectList; }
		}

		protected override void OnAwake()
		{
			base.OnAwake();

			Input.multiTouchEnabled = false;
		}

		protected override void OnStart()
		{
			base.OnStart();

			FirebaseAnalytics<FirebaseAnalytics>.Instance.LogEventShow(this.GetPresenter().AnalyticsSceneName);

			UnityModule.EventActivator.Instance.Deactivate();

			this.SetVoiceTimeline();

			this.GetPresenter().StartScene();
		}

		private void SetVoiceTimeline()
		{
			this.GetPresenter().SetGenericBindingByTrackName<TimelineName.ResultMagazine, TimelineEntity.ResultMagazine, GameObject>(
				TimelineName.ResultMagazine.ShowMagazine, 
				"ActivateVoice", 
				this.GameObjectList.Shuffle().First()
			);
		}
	}
}
