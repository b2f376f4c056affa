/*
 * Menu button for the fried chicken bento scene, giving BaseButtonMenu the Clear timeline's stop
 * event, this scene's name and a presenter call that goes back to the menu scene.
 */
using System;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity;
using UniRx;
using UniRx.Triggers;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Obdara.Presentation.View.CommonBento;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Obdara.Presentation.View.CookFriedChickenBento
{
	public class ButtonMenu : BaseButtonMenu
	{
		protected override IObservable<Unit> OnEndClearTimelineAsObservable() {
			// Emits a Unit every time this scene's Clear timeline stops.
			return this.GetPresenter().GetPlayableDirector<TimelineName.CookFriedChickenBento,TimelineEntity.CookFriedChickenBento>(TimelineName.CookFriedChickenBento.Clear).OnBehaviourStopAsObservable()
				.AsUnitObservable();
		}

		protected override SceneName GetSceneName() => SceneName.CookFriedChickenBento;

		protected override void TransitionToMenuScene() {
			this.GetPresenter().TransitionToMenuScene();
		}
	}
}
