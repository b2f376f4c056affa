/*
 * Drives recording of the selected word: setup prepares the voice recorder under a name taken from
 * the selected word's type and hooks its finish event, then StartRecording runs a timed capture.
 * When the capture ends, the audio is saved and the word is added to the recorded-voice list.
 * SetupRecording must run before StartRecording, because the save-and-register handler is attached
 * only during setup. The Factory assigns every use case, and the music and timeline use cases are
 * exposed publicly to meet the presenter interfaces. UnloadScene removes this scene through
 * routing when the step is over.
 */
using System;
using CAFU.Core.Presentation.Extension;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.VoiceRecorder.Domain.UseCase;
using CAFU.Routing.Domain.Enumerates;
using CAFU.Routing.Domain.UseCase;
using static JalsaTia.Brinenex.Data.Entity.TimelineEntity;
using JalsaTia.Brinenex.Data.Repository;
using JalsaTia.Brinenex.Domain;
using JalsaTia.Brinenex.Domain.UseCase;
using JalsaTia.Brinenex.Domain.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine.SceneManagement;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
	/// <summary>
	/// Record_Recording にて、録音処理を捌く Presenter
	/// </summary>
	public class RecordRecordingPresenter
		: IMusicPresenter<MusicName>
		, ITimelinePresenter<TimelineName.Record_Recording, RecordRecording>
		, IPresenter
	{
		// ================================================
		// プロパティ
		// ================================================

		// 録音UseCase
		private IVoiceRecorderUseCase VoiceRecorderUseCase { get; set; }

		// 録音済み声紋UseCase
		private IRecordedVoiceUseCase RecordedVoiceUseCase { get; set; }

		// 現在の単語情報UseCase
		private IWordUseCase WordUseCase { get; set; }


		// BGM制御のインターフェース
		public IMusicUseCase<MusicName> MusicUseCase { get; private set; }


		// シーン遷移UseCase
		private IRoutingUseCase RoutingUseCase { get; set; }

		// タイムラインUseCase
		public ITimelineUseCase<TimelineName.Record_Recording, RecordRecording> TimelineUseCase { get; private set; }


		// ================================================
		// 公開メソッド
		// ================================================

		/// <summary>
		/// 録音の準備を行う
		/// </summary>
		public void SetupRecording()
		{
			// The name is the enum name of the selected word's type, so each word type maps to one
			// recording name and recording the same word again reuses it.
			var fileName = SelectedWord().Type.ToString();

			// The file name chosen above is passed here together with a fixed numeric setting;
			// nothing in this class changes either value between recordings.
			this.VoiceRecorderUseCase.Setup(fileName, 44100);
			// Because the subscription is made here, calling StartRecording without SetupRecording
			// records but neither saves nor registers the word.
			this.VoiceRecorderUseCase.OnFinishAsObservable()
				.Subscribe(_ => 
				{
					// Save runs before Add, so the recorded-voice list only gains the word once
					// the audio has been written.
					this.VoiceRecorderUseCase.Save();
					// The selected word is read again at finish time instead of reusing fileName,
					// so it reflects whatever selection is current when recording ends.
					this.RecordedVoiceUseCase.Add(SelectedWord().Type.ToString());
				});
		}

		/// <summary>
		/// 録音を開始する
		/// </summary>
		public void StartRecording()
		{
			// The length of the capture comes from the shared constant, and the finish stream
			// hooked in SetupRecording fires once the recorder reports completion.
			this.VoiceRecorderUseCase.Start(Constants.VOICE_RECORD_DURATION);
		}

		/// <summary>
		/// 録音完了時のイベントハンドラを登録する
		/// </summary>
		/// <returns>The finish recording as observable.</returns>
		public IObservable<UniRx.Unit> OnFinishRecordingAsObservable()
		{
			// Returns the same recorder finish stream that SetupRecording subscribes to, so a view
			// can react to the end of recording alongside the save handler.
			return this.VoiceRecorderUseCase.OnFinishAsObservable();
		}

		/// <summary>
		/// 本シーンをアンロードする
		/// </summary>
		public void UnloadScene()
		{
			this.RoutingUseCase.UnloadScene(SceneName.Record_Recording);
		}


		// ================================================
		// プライベートメソッド
		// ================================================

		// 現在選択されている単語モデルを取得する
		private Domain.Model.IWordModel SelectedWord()
		{
			return this.WordUseCase.GetSelectedWordModel();
		}


		/// <summary>
		/// プレゼンタのファクトリー
		/// </summary>
		public class Factory : DefaultPresenterFactory<RecordRecordingPresenter>
		{
			/// <summary>
			/// Each use case comes from its own factory here, so every presenter method relies on
			/// this having run first.
			/// </summary>
			protected override void Initialize(RecordRecordingPresenter instance)
			{
				base.Initialize(instance);

				instance.VoiceRecorderUseCase = new CAFU.VoiceRecorder.Domain.UseCase.VoiceRecorderUseCase.Factory().Create();
				instance.RecordedVoiceUseCase = new CAFU.VoiceRecorder.Domain.UseCase.RecordedVoiceUseCase.Factory().Create();
				instance.WordUseCase = new WordUseCase.Factory().Create();

				instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();

				instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
				instance.TimelineUseCase = new TimelineUseCase<TimelineName.Record_Recording, Brinenex.Data.Entity.TimelineEntity.RecordRecording>.Factory().Create();
			}
		}

	}
}
