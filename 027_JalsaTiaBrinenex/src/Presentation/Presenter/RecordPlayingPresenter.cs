/*
 * Plays back the voice recorded for the selected word. SetupPlaying configures the voice recorder
 * with the selected word's type name and loads it, and the recorder's clip stream is passed
 * straight through to the view. StartPlaying sets a boolean state use case to true, and
 * OnPlayRecordedVoiceAsObservable listens for that same value. The view therefore starts playback
 * by observing this state rather than being called directly. The nested Factory assigns the use
 * cases these methods rely on.
 */
using System;

using UniRx;
using UnityEngine;

using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.VoiceRecorder.Domain.UseCase;
using JalsaTia.Brinenex.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using CAFU.Generics.Domain.UseCase;

namespace JalsaTia.Brinenex.Presentation.Presenter {

	public class RecordPlayingPresenter :
		IMusicPresenter<MusicName>,
		ITimelinePresenter<TimelineName.Record_Playing, TimelineEntity.RecordPlaying> {

		private IVoiceRecorderUseCase VoiceRecorderUseCase { get; set; }
		private IRecordedVoiceUseCase RecordedVoiceUseCase { get; set; }
		private IGenericStateUseCase<bool> RecordedVoicePlayerUseCase { get; set; }
		private IWordUseCase WordUseCase { get; set; }
		private TransitionUseCase TransitionUseCase { get; set; }

		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
		private IRoutingUseCase RoutingUseCase { get; set; }
		public ITimelineUseCase<TimelineName.Record_Playing, TimelineEntity.RecordPlaying> TimelineUseCase { get; private set; }

		/// <summary>
		/// Setup must run before Load. The recorder is keyed by the enum member name of the
		/// selected word's Type, read at the moment of the call.
		/// </summary>
		public void SetupPlaying() {
			VoiceRecorderUseCase.Setup(SelectedWord().Type.ToString());
			VoiceRecorderUseCase.Load();
		}

		public void StartPlaying() {
			// OnPlayRecordedVoiceAsObservable subscribes for this value, so setting the state to
			// true is what triggers playback.
			RecordedVoicePlayerUseCase.Change(true);
		}

		public IObservable<AudioClip> OnReadyRecordedVoiceAsObservable() {
			return VoiceRecorderUseCase.OnReadyRecordedVoiceAsObservable();
		}

		public IObservable<Unit> OnPlayRecordedVoiceAsObservable() {
			return RecordedVoicePlayerUseCase.OnChangeAsObservable(true);
		}

		public void UnloadScene() {
			// Passes the SceneName enum value to the generic UnloadScene overload instead of a
			// qualified name string.
			RoutingUseCase.UnloadScene<SceneName>(SceneName.Record_Playing);
		}

		private IWordModel SelectedWord() {
			return WordUseCase.GetSelectedWordModel();
		}

		/// <summary>
		/// Base initialization runs first, then each use case field is filled from its own factory.
		/// </summary>
		public class Factory : DefaultPresenterFactory<RecordPlayingPresenter> {
			protected override void Initialize(RecordPlayingPresenter instance) {
				base.Initialize(instance);
				instance.VoiceRecorderUseCase
					= new VoiceRecorderUseCase.Factory()
					.Create();
				instance.RecordedVoicePlayerUseCase
					= new GenericStateUseCase<bool>.Factory()
					.Create();
				instance.WordUseCase
					= new WordUseCase.Factory()
					.Create();

				instance.MusicUseCase
					= new MusicUseCase<MusicName>.Factory()
					.Create();
				instance.RoutingUseCase
					= new RoutingUseCase.Factory()
					.Create();
				instance.TimelineUseCase
					= new TimelineUseCase<TimelineName.Record_Playing, TimelineEntity.RecordPlaying>.Factory()
					.Create();
			}
		}
	}
}
