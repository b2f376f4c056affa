/*
 * Handles the record deleted overlay for the currently selected word. Setup passes the word type's
 * name and 44100 to the voice recorder and then loads it. Delete resets that recorder, deletes its
 * recording, and removes the entry with the same name from the recorded voice list. UnloadScene
 * closes the overlay through the routing use case.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.VoiceRecorder.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.Brinenex.Data.Entity.TimelineEntity;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Domain.UseCase;
using System;
using UniRx;

namespace JalsaTia.Brinenex.Presentation.Presenter
{
    /// <summary>
    /// 録音削除シーン
    /// </summary>
    public class RecordDeletedPresenter :
        IMusicPresenter<MusicName>,
        ITimelinePresenter<
            TimelineName.Record_Deleted,
            RecordDeleted
        >
    {
        private IVoiceRecorderUseCase VoiceRecorderUseCase { get; set; } // 録音ユースケース
        private IRecordedVoiceUseCase RecordedVoiceUseCase { get; set; } // 録音済みボイスユースケース
        private IWordUseCase WordUseCase { get; set; } // 単語情報ユースケース
        private TransitionUseCase TransitionUseCase { get; set; } // トランジションユースケース

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; } // 音楽ユースケース
        private IRoutingUseCase RoutingUseCase { get; set; } // シーン遷移ユースケース
        public ITimelineUseCase<
            TimelineName.Record_Deleted,
            RecordDeleted
        > TimelineUseCase { get; private set; } // タイムラインユースケース

        /// <summary>
        /// 選択している単語の録音を準備して読み込む
        /// </summary>
        public void Setup()
        {
            // The name comes from the enum's ToString, so a word type named X gives "X". Delete
            // builds the same string again, so the recorder and the recorded voice entry match as
            // long as the selection does not change between the two calls.
            this.VoiceRecorderUseCase.Setup(SelectedWord().Type.ToString(), 44100);
            this.VoiceRecorderUseCase.Load();
        }
        /// <summary>
        /// 削除する
        /// </summary>
        public void Delete()
        {
            // Reset and Delete act on the recorder prepared by Setup. The list removal that
            // follows reads the selection again at call time.
            VoiceRecorderUseCase.Reset();
            VoiceRecorderUseCase.Delete();
            RecordedVoiceUseCase.Remove(SelectedWord().Type.ToString());
        }
        /// <summary>
        /// シーンを閉じる
        /// </summary>
        public void UnloadScene()
        {
            this.RoutingUseCase.UnloadScene(SceneName.Record_Deleted);
        }
        /// <summary>
        /// 選択している単語を取得する
        /// </summary>
        /// <returns></returns>
        private IWordModel SelectedWord()
        {
            // This reads the word use case on each call instead of caching the model, so Setup and
            // Delete each see the current selection.
            return this.WordUseCase.GetSelectedWordModel();
        }
        public class Factory :
            DefaultPresenterFactory<RecordDeletedPresenter>
        {
            protected override void Initialize(RecordDeletedPresenter instance)
            {
                // Base initialization runs before the recorder, recorded voice, word, music,
                // routing and timeline use cases are assigned.
                base.Initialize(instance);

                instance.VoiceRecorderUseCase = new VoiceRecorderUseCase.Factory().Create();
                instance.RecordedVoiceUseCase = new RecordedVoiceUseCase.Factory().Create();
                instance.WordUseCase = new WordUseCase.Factory().Create();

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<
                                                                  TimelineName.Record_Deleted,
                                                                  RecordDeleted
                                                              >.Factory().Create();
            }
        }
    }
}
