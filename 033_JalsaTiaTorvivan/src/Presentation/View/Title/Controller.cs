/*
 * Sets up the title screen when it starts. It logs a title show event, turns the shared
 * EventActivator off and starts the main music. Two subscriptions turn the activator back on: one
 * fires when the title-logo timeline's director stops, the other when the presenter signals that
 * the title-parent scene has unloaded. It then registers an advertise action under a fixed place
 * code and loads the advert. ViewExtension gives views in this namespace the title presenter.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx.Triggers;
using UnityEngine;
using UnityModule;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Torvivan.Data.Entity;
using UniRx;

namespace JalsaTia.Torvivan.Presentation.View.Title
{
	public class Controller : Controller<Controller, TitlePresenter, TitlePresenter.Factory>
	{
		//=================================================================
		// Lifecycle
		//=================================================================
		protected override void OnStart()
		{
			base.OnStart();

			FirebaseAnalytics.Instance.LogEventShow( "title" );
			// From here the activator stays off until one of the two subscriptions below calls
			// Activate, and either of them can do so.
			Singleton<EventActivator>.Instance.Deactivate();
			// 音楽の再生
			this.GetPresenter().PlayMusic( MusicName.Main );
			this.GetPresenter()
				.GetPlayableDirector( TimelineName.Title.ShowTitleLogo )
				.OnBehaviourStopAsObservable()
				.Subscribe( _ => Singleton<EventActivator>.Instance.Activate() )
				.AddTo( this );
			// The TitleParent controller activates the same singleton on its own start, so this
			// turns it back on after that scene goes away.
			this.GetPresenter()
				.OnUnloadTitleParentSceneAsObservable()
				.Subscribe( _ => Singleton<EventActivator>.Instance.Activate() )
				.AddTo( this );
			// The empty lambda means no action is supplied for that callback slot.
			this.GetPresenter()
				.RegisterAdvertiseAction( "torvivan_title", () => {}, FirebaseAnalytics.Instance.GetPavilionName(), "title" );
			this.GetPresenter().LoadAdvertise();
		}
	}

	public static class ViewExtension
	{
		//=================================================================
		// Accessor
		//=================================================================
		public static TitlePresenter GetPresenter( this IView view )
		{
			// The view argument is ignored; every caller gets the presenter of the single
			// controller Instance. Several namespaces define an IView GetPresenter, so the
			// caller's namespace decides which presenter type comes back.
			return Controller<Controller, TitlePresenter, TitlePresenter.Factory>.Instance.Presenter;
		}
	}
}
