/*
 * Drives the microphone-permission dialog scene. A close click is pushed into a subject and handed
 * to listeners as a read-only observable. The dialog image is picked from a generic entity list by
 * matching the running platform. The presenter can also unload its own scene and report the
 * selected pack and word type. Every use case it calls is assigned in the nested Factory, so
 * instances must come from that factory before any method is used.
 */
using System;

using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.UseCase;
using JalsaTia.Brinenex.Data.Entity;
using UniRx;
using UnityEngine;
using System.Linq;

namespace JalsaTia.Brinenex.Presentation.Presenter {

	public class RecordPermissionPresenter :
		IMusicPresenter<MusicName>,
		ITimelinePresenter<TimelineName.Record_Permission, TimelineEntity.RecordPermission> {

		/// <summary>
		/// Fed only by OnClickButtonClose; listeners get the AsObservable view, so they can observe
		/// clicks but cannot emit them.
		/// </summary>
		private Subject<Unit> OnClickButton { get; } = new Subject<Unit>();

		private IRoutingUseCase RoutingUseCase { get; set; }
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		public ITimelineUseCase<TimelineName.Record_Permission, TimelineEntity.RecordPermission> TimelineUseCase { get; private set; }
		private IGenericUseCase<DialogImageEntityList> DialogImageEntityListUseCase { get; set; }
		private IWordUseCase WordUseCase { get; set; }

		public void OnClickButtonClose() {
			OnClickButton.OnNext(Unit.Default);
		}

		public IObservable<Unit> OnClickButtonCloseAsObservable() {
			return OnClickButton.AsObservable();
		}

		/// <summary>
		/// Returns null when no entry's Key equals Application.platform; otherwise returns the
		/// Value of the first matching entry, so duplicate keys resolve to the earliest one.
		/// </summary>
		public Sprite GetDialogImage() {
			var dialogImageEntityList = DialogImageEntityListUseCase.GetEntity();

			// Checking with Any first keeps First from throwing when the running platform has no
			// entry.
			var hasDialog = dialogImageEntityList.List.Any(x => x.Key == Application.platform);
			if (!hasDialog) return null;

			return dialogImageEntityList.List.First(x => x.Key == Application.platform).Value;
		}

		public void UnloadScene() {
			RoutingUseCase.UnloadScene(SceneName.Record_Permission.GetFullQualifiedSceneName());
		}

		public PackType GetSelectedPackType() {
			return WordUseCase.GetSelectedPackType();
		}

		public WordType GetSelectedWordType() {
			// Reads the Type of the currently selected word model at call time, so the answer
			// follows later selection changes.
			return WordUseCase.GetSelectedWordModel().Type;
		}

		/// <summary>
		/// Calls base initialization before assigning each use case through its own factory.
		/// </summary>
		public class Factory : DefaultPresenterFactory<RecordPermissionPresenter> {
			protected override void Initialize(RecordPermissionPresenter instance) {
				base.Initialize(instance);
				instance.RoutingUseCase
					= new RoutingUseCase.Factory()
					.Create();

				instance.MusicUseCase
					= new MusicUseCase<MusicName>.Factory()
					.Create();

				instance.TimelineUseCase
					= new TimelineUseCase<TimelineName.Record_Permission, TimelineEntity.RecordPermission>.Factory()
					.Create();

				instance.DialogImageEntityListUseCase
					= new GenericUseCase<DialogImageEntityList>.Factory()
					.Create();

				instance.WordUseCase
					= new WordUseCase.Factory()
					.Create();
			}
		}
	}
}
