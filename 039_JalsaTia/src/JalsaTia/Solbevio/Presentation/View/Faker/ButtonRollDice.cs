/*
 * Starts the dice roll into the Map_Dice scene whenever the Faker try timeline stops. The stop
 * event is hooked only after the lazy hook reports started, using the typed timeline presenter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Data.Entity;
using JalsaTia.Common.Button.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Solbevio.Presentation.View.Faker
{
	public class ButtonRollDice : UIBehaviour, IButtonView
	{
		protected void Start()
		{
			base.Start();

			this.GetPresenter<ILazyEventHookPresenter>()
				.StartedAsObservable
				.Subscribe(_ =>
				{
					OnStarted();
				})
				.AddTo(this);
		}

		private void OnStarted()
		{
			this.GetPresenter<ITimelinePresenter<TimelineName.Faker, TimelineEntity.Faker>>().GetPlayableDirector(TimelineName.Faker.Try)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					// Both ButtonFaker paths, the CPU delay and the human tap, play the try
					// timeline, so either one ends in this roll.
					this.GetPresenter<IPlayerDiceRollSendPresenter>().StartRollDice(SceneName.Map_Dice);
				})
				.AddTo(this);
		}
	}
}
