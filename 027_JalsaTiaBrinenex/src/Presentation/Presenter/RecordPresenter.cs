/*
 * Runs the main recording screen. Its additive dialog scenes are the permission, tutorial,
 * description, recording, playing and deleted scenes, and they are loaded and watched through the
 * routing use case. It also covers the microphone permission check, the sample and recorded voice
 * clips, and full-scene transitions to the menu or game theme. Some methods return observables
 * that finish when a dialog scene unloads, which lets the view chain the permission dialog and
 * then the tutorial. SetupRecording keeps the recorder in step by reloading it whenever the
 * recording or deleted scene unloads. Game mode and the tutorial flag are kept in singleton
 * generic state use cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniRx;
using UnityEngine;

using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.RuntimePermission.Domain.UseCase;
using CAFU.VoiceRecorder.Domain.UseCase;

using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.UseCase;
using UnityEngine.SceneManagement;

namespace JalsaTia.Brinenex.Presentation.Presenter {

	public class RecordPresenter :
		IMusicPresenter<MusicName> {

		private SingletonGenericStateUseCase<GameMode> GameModeUseCase { get; set; }
		private IRuntimePermissionUseCase RuntimePermissionUserCase { get; set; }
		private IRoutingUseCase RoutingUseCase { get; set; }
		private IVoiceRecorderUseCase VoiceRecorderUseCase { get; set; }
		private IGenericStateUseCase<bool> SampleVoicePlayerUseCase { get; set; }
		private IWordUseCase WordUseCase { get; set; }
		private TransitionUseCase TransitionUseCase { get; set; }
		private SampleVoiceUseCase SampleVoiceUseCase { get; set; }

		private ISingletonGenericStateUseCase<ShouldShowRecordTutorial> ShouldShowRecordTutorialUseCase { get; set; }

		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

		/// <summary>
		/// If permission is granted, the stream emits a unit at once. Otherwise it loads the
		/// permission scene additively and emits on that scene's first unload. Either way the
		/// caller gets one emission once the dialog step is over.
		/// </summary>
		public IObservable<Unit> LoadPermissionDialogIfNeededAsObservable() {
			return RuntimePermissionUserCase
				.RequestPermission(UserAuthorization.Microphone)
				.SelectMany(permitted => {
					if (permitted) return Observable.ReturnUnit();

					RoutingUseCase.LoadScene(SceneName.Record_Permission.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
					// FirstOrDefault takes only the first unload, so the stream completes instead
					// of firing again on later reloads of the dialog.
					return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Record_Permission)
						.FirstOrDefault()
						.AsUnitObservable();
				});
		}

		public IObservable<Unit> LoadTutorialDialogAsObservable() {
			// Without microphone permission the tutorial is skipped and the stream emits at once.
			var hasPermission = RuntimePermissionUserCase.HasPermission(UserAuthorization.Microphone);
			if (!hasPermission) return Observable.ReturnUnit();

			RoutingUseCase.LoadScene(SceneName.Tutorial, LoadSceneMode.Additive);
			return RoutingUseCase.OnUnloadSceneAsObservable(SceneName.Tutorial)
				.FirstOrDefault()
				.AsUnitObservable();
		}

		/// <summary>
		/// Each call adds two subscriptions: one reloads the recorder after the recording scene
		/// unloads, the other after the deleted scene unloads.
		/// </summary>
		public void SetupRecording() {
			VoiceRecorderUseCase.Setup(SelectedWord().Type.ToString());
			VoiceRecorderUseCase.Load();

			OnUnloadRecordingSceneAsObservable()
				.Subscribe(_ => VoiceRecorderUseCase.Reload());
			OnUnloadDeletedSceneAsObservable()
				.Subscribe(_ => VoiceRecorderUseCase.Reload());
		}

		public PackType GetSelectedPackType() {
			return WordUseCase.GetSelectedPackType();
		}

		public IWordModel SelectedWord() {
			return WordUseCase.GetSelectedWordModel();
		}

		public void OnClickButtonBack() {
			TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
		}

		public void OnClickButtonNext() {
			TransitionUseCase.Transition(SceneName.GameTheme.GetFullQualifiedSceneName());
		}

		public void OnClickIconHowToPlay() {
			RoutingUseCase.LoadScene(SceneName.Tutorial.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
		}

		public void OnClickIconHowToUse() {
			RoutingUseCase.LoadScene(SceneName.Record_Description.GetFullQualifiedSceneName(), LoadSceneMode.Additive);
		}

		public void OnClickButtonRecord() {
			// The tutorial flag is cleared on every record click, even when the permission dialog
			// is shown instead of the recorder.
			ShouldShowRecordTutorialUseCase.Change(ShouldShowRecordTutorial.No);

			var hasPermission = RuntimePermissionUserCase.HasPermission(UserAuthorization.Microphone);
			// Opens the recording scene with permission and the permission scene without it.
			var name = hasPermission ? SceneName.Record_Recording : SceneName.Record_Permission;
			RoutingUseCase.LoadScene(name, LoadSceneMode.Additive);
		}

		public void OnClickButtonHearing() {
			RoutingUseCase.LoadScene(SceneName.Record_Playing, LoadSceneMode.Additive);
		}

		public void OnClickButtonDelete() {
			RoutingUseCase.LoadScene(SceneName.Record_Deleted, LoadSceneMode.Additive);
		}

		public void OnClickButtonSample() {
			// OnPlaySampleVoiceAsObservable subscribes for the true value set here.
			SampleVoicePlayerUseCase.Change(true, true);
		}

		/// <summary>
		/// True if any of the six dialog scenes is loaded. For example, with only the tutorial open
		/// the result is true. Each enum value is converted to its qualified name before checking.
		/// </summary>
		public bool LoadedAdditiveScene() {
			var list = new List<SceneName> {
				SceneName.Record_Permission,
				SceneName.Tutorial,
				SceneName.Record_Description,
				SceneName.Record_Recording,
				SceneName.Record_Playing,
				SceneName.Record_Deleted
			};
			return list.Any(x => RoutingUseCase.HasLoaded(x.GetFullQualifiedSceneName()));
		}

		public GameMode GetCurrentGameMode() {
			return GameModeUseCase.GetCurrent();
		}

		public IObservable<AudioClip> OnReadySampleVoiceAsObservable() {
			// The clip is looked up for the word selected at call time and wrapped with Return.
			// Each subscriber gets that single clip synchronously, followed by completion.
			var entity = SampleVoiceUseCase.GetSampleVoice(SelectedWord().Type);
			return Observable.Return(entity.Value);
		}

		public IObservable<Unit> OnPlaySampleVoiceAsObservable() {
			return SampleVoicePlayerUseCase.OnChangeAsObservable(true);
		}

		public IObservable<AudioClip> OnReadyRecordedVoiceAsObservable() {
			return VoiceRecorderUseCase.OnReadyRecordedVoiceAsObservable();
		}
		/// <summary>
		/// Unlike the permission and tutorial waits, these unload streams have no FirstOrDefault,
		/// so they emit on every unload of their scene.
		/// </summary>
		public IObservable<Unit> OnUnloadRecordingSceneAsObservable() {
			return RoutingUseCase
				.OnUnloadSceneAsObservable(SceneName.Record_Recording)
				.AsUnitObservable();
		}
		public IObservable<Unit> OnUnloadPlayingSceneAsObservable() {
			return RoutingUseCase
				.OnUnloadSceneAsObservable(SceneName.Record_Playing)
				.AsUnitObservable();
		}
		public IObservable<Unit> OnUnloadDeletedSceneAsObservable() {
			return RoutingUseCase
				.OnUnloadSceneAsObservable(SceneName.Record_Deleted)
				.AsUnitObservable();
		}
		public IObservable<Unit> OnUnloadTutorialSceneAsObservable() {
			return RoutingUseCase
				.OnUnloadSceneAsObservable(SceneName.Tutorial)
				.AsUnitObservable();
		}
		public IObservable<Unit> OnUnloadRecordPermissionSceneAsObservable() {
			return RoutingUseCase
				.OnUnloadSceneAsObservable(SceneName.Record_Permission)
				.AsUnitObservable();
		}
		public IObservable<Unit> OnUnloadRecordDescriptionSceneAsObservable() {
			return RoutingUseCase
				.OnUnloadSceneAsObservable(SceneName.Record_Description)
				.AsUnitObservable();
		}

		/// <summary>
		/// Passes through the recorder's existence changes unaltered.
		/// </summary>
		public IObservable<bool> OnChangeExistanceAsObservable() {
			return VoiceRecorderUseCase.OnChangeExistanceAsObservable();
		}

		public IObservable<GameMode> OnChangeGameModeAsObservable() {
			return GameModeUseCase.OnChangeAsObservable();
		}

		/// <summary>
		/// Base initialization runs first, then each use case field is assigned from its own
		/// factory.
		/// </summary>
		public class Factory : DefaultPresenterFactory<RecordPresenter> {
			protected override void Initialize(RecordPresenter instance) {
				base.Initialize(instance);
				instance.RuntimePermissionUserCase
					= new RuntimePermissionUseCase.Factory()
					.Create();
				instance.RoutingUseCase
					= new RoutingUseCase.Factory()
					.Create();
				instance.VoiceRecorderUseCase
					= new VoiceRecorderUseCase.Factory()
					.Create();
				instance.ShouldShowRecordTutorialUseCase
					= new SingletonGenericStateUseCase<ShouldShowRecordTutorial>.Factory()
					.Create();
				instance.TransitionUseCase
					= new TransitionUseCase.Factory()
					.Create();

				instance.MusicUseCase
					= new MusicUseCase<MusicName>.Factory()
					.Create();

				instance.WordUseCase
					= new WordUseCase.Factory()
					.Create();
				instance.SampleVoicePlayerUseCase
					= new GenericStateUseCase<bool>.Factory()
					.Create();
				instance.SampleVoiceUseCase
					= new SampleVoiceUseCase.Factory()
					.Create();
				instance.RoutingUseCase
					= new RoutingUseCase.Factory()
					.Create();
				instance.GameModeUseCase
					= new SingletonGenericStateUseCase<GameMode>.Factory()
					.Create();
			}
		}
	}
}
