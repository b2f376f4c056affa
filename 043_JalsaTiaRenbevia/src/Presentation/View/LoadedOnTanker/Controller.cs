/*
 * Runs the tanker-loading scene from one timeline. OnStart subscribes to the timeline's play
 * event, which tells the presenter the tanker starts moving; Track objects listen for that signal.
 * It also subscribes to the stop event, which moves on to the result scene. Play is called last,
 * so both listeners are in place before the play event fires.
 */
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Music.Presentation.View;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Presentation.Presenter;
using TimelineName = JalsaTia.Renbevia.Application.Enumerates.TimelineName.LoadedOnTanker;

using UnityEngine;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Renbevia.Presentation.View.LoadedOnTanker
{
	public class Controller : CAFU.Core.Presentation.View.Controller<Controller, LoadedOnTankerPresenter, LoadedOnTankerPresenter.Factory>
	{
		protected override void OnStart()
		{
			base.OnStart();

			// Each play of this timeline signals the tanker move again.
			this.GetPresenter().GetPlayableDirector(TimelineName.LoadedOnTanker).OnBehaviourPlayAsObservable().Subscribe(_ =>
			{
				this.GetPresenter().OnBeginMoveTanker();
			});

			var timeline = this.GetPresenter().GetPlayableDirector(TimelineName.LoadedOnTanker);
			timeline.OnBehaviourStopAsObservable().Subscribe(_ =>
			{
				// The scene change is triggered by the timeline ending, so the timeline's length
				// sets how long this scene lasts.
				this.GetPresenter().TransitionToResultScene();
			});

			timeline.Play();
		}
	}

	public static class ViewExtension
	{
		/// <summary>
		/// The view argument is ignored; the LoadedOnTanker Controller instance must already exist.
		/// </summary>
		public static LoadedOnTankerPresenter GetPresenter(this CAFU.Core.Presentation.View.IView view)
		{
			return CAFU.Core.Presentation.View.Controller<Controller, LoadedOnTankerPresenter, LoadedOnTankerPresenter.Factory>.Instance.Presenter;
		}
	}
}
