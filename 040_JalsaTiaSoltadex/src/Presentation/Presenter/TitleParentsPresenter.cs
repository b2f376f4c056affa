using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Soltadex.Application.Enumerates;
using static JalsaTia.Soltadex.Data.Entity.TimelineEntity;
using JalsaTia.Soltadex.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;
using JalsaTia.Common.Dialog.Application;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Soltadex.Presentation.Presenter
{
	/// <summary>
	/// The Presenter of TitleParents.
	/// </summary>
	public partial class TitleParentsPresenter : IButtonTransitionPresenter, ITimelinePresenter<TimelineName.TitleParents, Data.Entity.TimelineEntity.TitleParents>, IParentalGateControllablePresenter, IAnalyticsPresenter
	{
		/// <summary>
		/// Gets the instance of the TransitionUseCase.
		/// </summary>
		public TransitionUseCase TransitionUseCase { get; private set; }

		/// <summary>
		/// Gets the instance of the TimelineUseCase.
		/// </summary>
		public ITimelineUseCase<TimelineName.TitleParents, Data.Entity.TimelineEntity.TitleParents> TimelineUseCase { get; private set; }

		/// <summary>
		/// Gets the instance of the RoutingUseCase.
		/// </summary>
		public IRoutingUseCase RoutingUseCase { get; private set; }

		/// <summary>
		/// Gets the analytics scene name.
		/// </summary>
		public string AnalyticsSceneName { get => "title_parents"; }

		/// <summary>
		/// Loads the data.
		/// </summary>
		public void Load()
		{
			FirebaseAnalytics.Instance.LogEventShow(AnalyticsSceneName);
		}

		/// <summary>
		/// Start this instance.
		/// </summary>
		public void Start()
		{
			// Plays the show animation. Hide is played separately in FinishScene.
			PlayableDirector director = this.GetPlayableDirector<TimelineName.TitleParents, Data.Entity.TimelineEntity.TitleParents>(TimelineName.TitleParents.Show);
			director.Play();
		}

		/// <summary>
		/// Opens the external link UR.
		/// </summary>
		public void OpenExternalLinkURL()
		{
			// Opens outside the app through the platform's URL handler.
			UnityEngine.Application.OpenURL("https://parents-info.example/");
		}

		/// <summary>
		/// Finishes the scene.
		/// </summary>
		public void FinishScene()
		{
			// Plays the hide animation and unloads the scene only after it stops.
			PlayableDirector director = this.GetPlayableDirector<TimelineName.TitleParents, Data.Entity.TimelineEntity.TitleParents>(TimelineName.TitleParents.Hide);
			// Take(1) makes the unload run once.
			director.OnBehaviourStopAsObservable().Take(1)
				.Subscribe(info => { this.FinishedScene(); });
			director.Play();
		}

		#region private functions

		/// <summary>
		/// Finishedt the scene.
		/// </summary>
		private void FinishedScene()
		{
			// Unloads only this additively loaded scene, leaving the title scene loaded.
			this.RoutingUseCase.UnloadScene(SceneName.Title_Parents.GetFullQualifiedSceneName());
		}

	    public void OnButtonParentsTapped()
	    {
	        // Logs the tap only; opening the link is done by OpenExternalLinkURL.
	        FirebaseAnalytics.Instance.LogEventTap(AnalyticsSceneName, "external_link");
	    }
		#endregion
	}
}
