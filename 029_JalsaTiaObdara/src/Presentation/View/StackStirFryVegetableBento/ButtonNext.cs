/*
 * Fills in the next button hooks for the stir-fry vegetable bento stage; its "next" step goes to
 * the finish scene through the presenter.
 */
using System;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Obdara.Presentation.View.StackStirFryVegetableBento
{
	public class ButtonNext : BaseButtonNext
	{
		protected override IObservable<UniRx.Unit> OnEndClearTimelineAsObservable()
		{
			// Maps each stop of the Clear director to Unit, so the base class sees only when the
			// clear animation has ended.
			return this.GetPresenter()
				.GetPlayableDirector(TimelineName.StackStirFryVegetableBento.Clear)
				.OnBehaviourStopAsObservable()
				.AsUnitObservable();
		}

		protected override SceneName GetSceneName()
		{
			return SceneName.StackStirFryVegetableBento;
		}

		protected override void TransitionToNextScene()
		{
			// After this stage the next scene is the finish scene, so this calls the finish-scene
			// transition.
			this.GetPresenter().TransitionToFinishScene();
		}
	}
}
