/*
 * Runs the wash-clothes scene as a chain of timelines. On start it logs, plays music and plays the
 * current timeline. After that, every OnNext from the presenter replays through PlayAnimation.
 * PlayAnimation keeps a single stop subscription on the current director and reports the timeline
 * name back to the presenter's FinishAnimation; SwipeClothes listens for that. When the last
 * director stops, the finish advertise scene loads. Menu and title transitions are handed to the
 * advertise registration as callbacks.
 */
using System;
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace JalsaTia.Torvivan.Presentation.View.WashClothes
{
	public class Controller : Controller<Controller, WashClothesPresenter, WashClothesPresenter.Factory>
	{
		//=================================================================
		// Properties
		//=================================================================
		private IDisposable FinishAnimationDisposable { get; set; }
		
		//=================================================================
		// Lifecycle
		//=================================================================
		protected override void OnStart()
		{
			base.OnStart();

			FirebaseAnalytics.Instance.LogEventShow( "wash_clothes" );
			this.GetPresenter().PlayMusic( MusicName.Main );

			// The first timeline plays before Next is wired, so the scene opens without any input.
			this
				.PlayAnimation();

			this
				.GetPresenter()
				.OnNextAsObservable()
				.Select( presenter => this.GetPresenter() )
				.Subscribe( presenter => this.PlayAnimation() )
				.AddTo( this );

			this
				.GetPresenter()
				.GetLastPlayableDirector()
				.OnBehaviourStopAsObservable()
				.Subscribe( _ => this.GetPresenter().LoadFinishAdvertiseScene() )
				.AddTo( this );

			// Method groups are passed as delegates, so TransitionToMenu and TransitionToTitle run
			// only when the advertise code invokes them.
			this.GetPresenter()
				.RegisterAdvertiseAction(
					this.GetPresenter().GetPlaceCode(),
					() => {},
					this.GetPresenter().TransitionToMenu,
					this.GetPresenter().TransitionToTitle,
					FirebaseAnalytics.Instance.GetPavilionName(),
					"wash_clothes"
				);
		}

		private void PlayAnimation()
		{
			this.GetPresenter().GetCurrentPlayableDirector().Play();
			
			// Disposing first stops an earlier director's stop event from calling FinishAnimation
			// again. On the first call the property is null, and ?. skips the dispose.
			this.FinishAnimationDisposable?.Dispose();
			this.FinishAnimationDisposable = this.GetPresenter()
				.GetCurrentPlayableDirector()
				.OnBehaviourStopAsObservable()
				.Select( _ => this.GetPresenter().GetCurrentTimelineName() )
				.Subscribe( timelineName => this.GetPresenter().FinishAnimation( timelineName ) )
				.AddTo( this );
		}
	}

	public static class ViewExtension
	{
		//=================================================================
		// Accessor
		//=================================================================
		public static WashClothesPresenter GetPresenter( this IView view )
		{
			return Controller<Controller, WashClothesPresenter, WashClothesPresenter.Factory>.Instance.Presenter;
		}
	}
}
