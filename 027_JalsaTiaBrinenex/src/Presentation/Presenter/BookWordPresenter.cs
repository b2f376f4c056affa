/*
 * Backs the word-choosing book screen, which is reached after a pack is picked. It lists the words
 * of the selected pack, forwards card clicks to WordUseCase, exposes the selection streams, and
 * reports whether a voice has been recorded for a word. OK puts the game mode into Book and opens
 * the Record scene; Back returns to BookPackage.
 */
namespace JalsaTia.Brinenex.Presentation.Presenter
{
    using System;
    using System.Collections.Generic;
    using Domain.Model;
    using Domain.UseCase;
    using Domain.Enumerates;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Utility;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.Music.Domain.UseCase;
    using Common.Transition.Domain.UseCase;
    using CAFU.VoiceRecorder.Domain.UseCase;
    using Extension;
    using CAFU.Generics.Domain.UseCase;

    public class BookWordPresenter : IMusicPresenter<MusicName>
    {
        SingletonGenericStateUseCase<GameMode> GameModeUseCase { get; set; }
        TransitionUseCase TransitionUseCase { get; set; }
        IWordUseCase WordUseCase { get; set; }
        IPackUseCase PackUseCase { get; set; }
        IRecordedVoiceUseCase RecordedVoiceUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public void ClearWord()
        {
            WordUseCase.ClearWord();
        }

        public IEnumerable<IWordModel> GetWordList()
        {
            // Calls GetSelectedPackModel on every call and filters by its Type, so the list
            // follows whatever pack PackUseCase holds at that moment, such as one chosen through
            // BookPackagePresenter.OnClickPackSet.
            return WordUseCase.GetWordList(GetSelectedPackModel().Type);
        }

        public void OnClickCardSet(IWordModel wordModel)
        {
            WordUseCase.SelectWord(wordModel);
        }

        public IObservable<IWordModel> OnChangeSelectedWordAsObservable()
        {
            return WordUseCase.OnChangeSelectedWordAsObservable();
        }

        public IObservable<bool> OnChangeWordSelectionStateAsObservable()
        {
            return WordUseCase.OnChangeWordSelectionStateAsObservable();
        }

        public IPackModel GetSelectedPackModel()
        {
            return PackUseCase.GetSelectedPackModel();
        }

        public bool IsRecordedVoice(WordType wordType)
        {
            // The recording key is the enum member's name from ToString, so renaming a WordType
            // member changes which recording is found.
            return RecordedVoiceUseCase.Exists(wordType.ToString());
        }

        public void OnClickButtonBack()
        {
            TransitionUseCase.Transition(SceneName.BookPackage.GetFullQualifiedSceneName());
        }

        public void OnClickButtonOK()
        {
            // The mode is changed before the transition is requested, so it is already Book when
            // the Record scene is asked for.
            GameModeUseCase.Change(GameMode.Book, false);
            TransitionUseCase.Transition(SceneName.Record.GetFullQualifiedSceneName());
        }

        public class Factory : DefaultPresenterFactory<BookWordPresenter>
        {
            protected override void Initialize(BookWordPresenter instance)
            {
                base.Initialize(instance);

                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PackUseCase = new PackUseCase.Factory().Create();
                instance.WordUseCase = new WordUseCase.Factory().Create();
                instance.RecordedVoiceUseCase = new RecordedVoiceUseCase.Factory().Create();
                // Unlike the paged presenters, this Factory calls no Initialize step; selection
                // state is left as the use cases hold it.
                instance.GameModeUseCase = new SingletonGenericStateUseCase<GameMode>.Factory().Create();
            }
        }
    }
}
