/*
 * Order scene controller: on start it deactivates the EventActivator, logs the "order" screen view
 * and starts the looping Cook music. It reactivates events only when the Order Show timeline's
 * behaviour stops.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;
using JalsaTia.SolnoNex.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;

namespace JalsaTia.SolnoNex.Presentation.View.Order
{
	public class Controller : CAFU.Core.Presentation.View.Controller<Controller, OrderPresenter, OrderPresenter.Factory>
	{
		//======================================
		// UnityEventMethod
		//======================================
		protected override void OnStart()
		{
			base.OnStart();
			// Deactivated before anything else; the subscription below is the only place in this
			// file that activates it again.
			EventActivator.Instance.Deactivate();
			FirebaseAnalytics<global::JalsaTia.SolnoNex.Utility.FirebaseAnalytics>.Instance.LogEventShow("order");
			this.GetPresenter().PlayMusic(MusicName.Cook, true, true);
			this.GetPresenter().GetPlayableDirector(SolnoNex.Domain.Enumerates.TimelineName.Order.Show)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ => EventActivator.Instance.Activate());
		}
	}
}
