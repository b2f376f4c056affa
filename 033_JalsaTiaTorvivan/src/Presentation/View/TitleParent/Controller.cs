/*
 * Starts the title-parent screen. It logs a show event and activates the shared EventActivator
 * that the title controller turned off. It then unloads its own scene when the Hide timeline's
 * director stops. ViewExtension resolves the title-parent presenter for views in this namespace.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Data.Entity;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Torvivan.Presentation.View.TitleParent
{
	public class Controller : Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>
	{
		//=================================================================
		// Lifecycle
		//=================================================================
		protected override void OnStart()
		{
			base.OnStart();
			FirebaseAnalytics.Instance.LogEventShow( "title_parent" );
			// This is the same singleton the Title controller deactivates, so input is switched
			// back on here.
			UnityModule.Singleton<UnityModule.EventActivator>.Instance.Activate();

			// The unload is tied to the end of the Hide timeline, not to the button press, so the
			// scene leaves only after that timeline stops.
			this.GetPresenter()
				.GetPlayableDirector( TimelineName.TitleParent.Hide )
				.OnBehaviourStopAsObservable()
				.Subscribe( _ => {
					// シーンの解除
					this.GetPresenter()
						.UnLoadScene();
				} )
				.AddTo( this );
		}
	}

	public static class ViewExtension
	{
		//=================================================================
		// Accessor
		//=================================================================
		public static TitleParentPresenter GetPresenter( this IView view )
		{
			// This returns the controller singleton's presenter whatever view is passed.
			return Controller<Controller, TitleParentPresenter, TitleParentPresenter.Factory>.Instance.Presenter;
		}
	}
}
