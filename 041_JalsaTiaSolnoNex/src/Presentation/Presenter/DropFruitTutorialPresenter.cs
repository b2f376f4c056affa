/*
 * Drives the drop-fruit tutorial overlay: its factory wires a timeline use case and a routing use
 * case, then hooks the Show timeline so that, once it stops, the shared EventActivator is
 * activated. The close button plays the Hide timeline, and UnloadScene removes the tutorial scene
 * through routing.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.SolnoNex.Domain.Enumerates;
using static JalsaTia.SolnoNex.Domain.Enumerates.TimelineName;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using DropFruitTutorialEntity = JalsaTia.SolnoNex.Data.Entity.TimelineEntity.DropFruitTutorial;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
	public class DropFruitTutorialPresenter :
		ITimelinePresenter<DropFruitTutorial, DropFruitTutorialEntity>
	{
		public ITimelineUseCase<DropFruitTutorial, DropFruitTutorialEntity> TimelineUseCase { get; private set; }
		private RoutingUseCase RoutingUseCase { get; set; }

		public void UnloadScene()
		{
			RoutingUseCase.UnloadScene(SceneName.DropFruit_Tutorial.GetFullQualifiedSceneName());
		}

		public void OnClickButtonClose()
		{
			this.GetPlayableDirector(DropFruitTutorial.Hide).Play();
		}

		/// <summary>
		/// Must run after TimelineUseCase is set, because the director lookup goes through this
		/// presenter's timeline interface; the factory calls it only after both use cases are
		/// assigned.
		/// </summary>
		private void Initialize()
		{
			this.GetPlayableDirector(DropFruitTutorial.Show)
				.OnBehaviourStopAsObservable()
				.Subscribe(_ =>
				{
					Singleton<EventActivator>.Instance.Activate();
				});
		}

		public class Factory : DefaultPresenterFactory<DropFruitTutorialPresenter>
		{
			protected override void Initialize(DropFruitTutorialPresenter instance)
			{
				base.Initialize(instance);

				instance.TimelineUseCase = new TimelineUseCase<DropFruitTutorial, DropFruitTutorialEntity>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();

				instance.Initialize();
			}
		}
	}
}
