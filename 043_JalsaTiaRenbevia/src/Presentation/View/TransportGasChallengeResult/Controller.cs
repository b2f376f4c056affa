/*
 * Runs the challenge result scene. On start it plays the timeline that matches the star result and
 * moves to the next scene when that timeline's behaviour stops. It also registers the advertise
 * actions with replay and finish handlers plus the analytics names.
 */
using System.Collections.Generic;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Renbevia.Application.Enumerates;
using static JalsaTia.Renbevia.Data.Entity.TimelineEntity;
using JalsaTia.Renbevia.Presentation.Presenter;
using JalsaTia.Renbevia.Utility;
using UniRx;
using UniRx.Triggers;
using TransportGasChallengeResultController = CAFU.Core.Presentation.View.Controller<
	JalsaTia.Renbevia.Presentation.View.TransportGasChallengeResult.Controller, 
	JalsaTia.Renbevia.Presentation.Presenter.TransportGasChallengeResultPresenter, 
	JalsaTia.Renbevia.Presentation.Presenter.TransportGasChallengeResultPresenter.Factory>;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasChallengeResult
{
    public class Controller : TransportGasChallengeResultController
    {
		#region Constants
        
        /// <summary>
        /// Only three star types are mapped; a star value outside them makes the lookup throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<StarType, TimelineName.TransportGasChallengeResult> TIMELINE_NAME_MAP
	        = new Dictionary<StarType, TimelineName.TransportGasChallengeResult>()
			{
				{ StarType.Star1, TimelineName.TransportGasChallengeResult.ResultStar1 },
				{ StarType.Star2, TimelineName.TransportGasChallengeResult.ResultStar2 },
				{ StarType.Star3, TimelineName.TransportGasChallengeResult.ResultStar3 },
			};
		#endregion
		
			#region MonoBehaviour

		protected override void OnStart()
		{
			base.OnStart();
			
			this.GetPresenter().GetPlayableDirector( TIMELINE_NAME_MAP[ this.GetPresenter().GetStart() ] ).Play();
			
			// The same key is looked up again to get the director whose stop is watched.
			this.GetPresenter().GetPlayableDirector( TIMELINE_NAME_MAP[ this.GetPresenter().GetStart() ] ).OnBehaviourStopAsObservable().Subscribe( _ =>
			{
				this.GetPresenter().TransitionToNextScene();
			} );
			
			// The first handler is empty; the replay and finish handlers come from the presenter.
			this.GetPresenter().RegisterAdvertiseAction( "renbevia_finish",
				() => { }, 
				this.GetPresenter().OnButtonReplayClick,
				this.GetPresenter().OnButtonFinishClick,
				FirebaseAnalytics.Instance.GetPavilionName(), this.GetPresenter().AnalyticsSceneName );
		}
        #endregion
    }
}
