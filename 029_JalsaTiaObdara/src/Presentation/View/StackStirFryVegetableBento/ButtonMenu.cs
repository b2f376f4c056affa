/*
 * Fills in the menu button hooks for the stir-fry vegetable bento stage: the Clear timeline's stop
 * event, this stage's scene name and the presenter's menu transition.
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
	public class ButtonMenu : BaseButtonMenu
	{
		protected override IObservable<UniRx.Unit> OnEndClearTimelineAsObservable()
		{
			// Turns each stop of the Clear director into a Unit, so the base class gets the timing
			// without the director payload.
			return this.GetPresenter()
				.GetPlayableDirector(TimelineName.StackStirFryVegetableBento.Clear)
				.OnBehaviourStopAsObservable()
				.AsUnitObservable();
		}

		protected override SceneName GetSceneName()
		{
			return SceneName.StackStirFryVegetableBento;
		}

		protected override void TransitionToMenuScene()
		{
			this.GetPresenter().TransitionToMenuScene();
		}
	}
}
