/*
 * Backs the title screen. Start moves to the menu through TransitionUseCase, and the pavilion
 * button stops the title music and hands control to the pavilion loader. LoadedAdditiveScene
 * reports whether the title advertise scene is loaded. The factory supplies every use case that
 * the implemented interfaces expose, including banner and advertise use cases, plus the private
 * transition and pavilion loader.
 */
using System.Runtime.CompilerServices;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Domain.UseCase;
using JalsaTia.PribeTia.Data.Entity;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using UniRx;
using UnityEngine;
using JalsaTia.Common.Advertise.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;

namespace JalsaTia.PribeTia.Presentation.Presenter
{
	public class TitlePresenter:ITimelinePresenter<TimelineName.Title,TimelineEntity.Title>,IMusicPresenter<MusicName>,ITitleAdvertiseLoadablePresenter,IParentalGateControllablePresenter
	{
		/// <summary>
		/// These public getters satisfy the implemented presenter interfaces. Their private setters
		/// leave the nested factory as the only place they are assigned.
		/// </summary>
		public ITimelineUseCase<TimelineName.Title,TimelineEntity.Title> TimelineUseCase { get; private set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		public IRoutingUseCase RoutingUseCase { get; private set; }

		public JalsaTia.Common.Advertise.Domain.UseCase.IBannerUseCase BannerUseCase { get; private set; }
		public JalsaTia.Common.Advertise.Domain.UseCase.ITitleAdvertiseUseCase AdvertiseUseCase { get; private set; }

		/// <summary>
		/// Has no access modifier, so it is private. Only the factory assigns it.
		/// </summary>
		TransitionUseCase TransitionUseCase {get;set;}

		public string AnalyticsSceneName { get { return "title"; } }
		
		private IPavilionLoaderUseCase PavilionLoaderUseCase { get; set; }

		public void OnClickButtonStart()
		{
			this.TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		public void OnClickButtonPavilion()
		{
			// The music is stopped first, before the pavilion loader takes over.
			this.StopMusic();
			// ProjectName.JalsaTia tells the loader which project to load.
			this.PavilionLoaderUseCase.Load(Common.Projects.Application.Enumerates.ProjectName.JalsaTia);
		}

		public bool LoadedAdditiveScene()
		{
			// Checks a literal scene name, so it must match the name under which the advertise
			// scene is loaded.
			return this.RoutingUseCase.HasLoaded("Common_TitleAdvertise");
		}

		public class Factory : DefaultPresenterFactory<TitlePresenter>
		{
			protected override void Initialize(TitlePresenter instance)
			{
				// base.Initialize runs first, and then each use case is built by its own factory.
				base.Initialize(instance);
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Title, TimelineEntity.Title>.Factory().Create();
				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.BannerUseCase = new JalsaTia.Common.Advertise.Domain.UseCase.BannerUseCase.Factory().Create();
				instance.AdvertiseUseCase = new JalsaTia.Common.Advertise.Domain.UseCase.TitleAdvertiseUseCase.Factory().Create();
				instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
				instance.PavilionLoaderUseCase = new JalsaTia.Common.PavilionLoader.Domain.UseCase.PavilionLoaderUseCase.Factory().Create();
			}
		}
	}
}
