/*
 * Backs the trophy book screen. It supplies the trophy models and the play count, keeps an integer
 * page state that starts at 1 and moves by one with Next and Previous, and returns to the BookSeal
 * scene on Back. The nested Factory assigns all the use cases and then sets the first page, so the
 * page state already holds 1 once Create returns.
 */
namespace JalsaTia.Brinenex.Presentation.Presenter
{
    using System;
    using System.Collections.Generic;
    using CAFU.Core.Utility;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.Music.Domain.UseCase;
    using Common.Transition.Domain.UseCase;
    using CAFU.Generics.Domain.UseCase;
    using Domain.UseCase;
    using Domain.Model;
    using Domain.Enumerates;

    public class BookTrophyPresenter : IMusicPresenter<MusicName>
    {
        TransitionUseCase TransitionUseCase { get; set; }
        GenericStateUseCase<int> PageUseCase { get; set; }
        TrophyUseCase TrophyUseCase { get; set; }
        PlayCountUseCase PlayCountUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        void Initialize()
        {
            // Needs PageUseCase already assigned; the Factory calls this after creating it.
            PageUseCase.Change(1, false);
        }

        public int GetPlayCount()
        {
            return PlayCountUseCase.GetPlayCountModel().PlayCount.Value;
        }

        public IEnumerable<ITrophyModel> GetTrophyModelList()
        {
            return TrophyUseCase.GetTrophyModelList();
        }

        public IObservable<int> OnChangeAsObservable()
        {
            return PageUseCase.OnChangeAsObservable();
        }

        public void OnClickButtonNext()
        {
            // A relative step from the current page with no range check here: from page 2,
            // Previous requests page 1 and Next requests page 3.
            PageUseCase.Change(PageUseCase.GetCurrent() + 1, false);
        }

        public void OnClickButtonPrevious()
        {
            PageUseCase.Change(PageUseCase.GetCurrent() - 1, false);
        }

        public void OnClickButtonBack()
        {
            // Back goes to BookSeal rather than Menu, matching BookSealPresenter's Trophy button,
            // which opens this screen.
            TransitionUseCase.Transition(SceneName.BookSeal.GetFullQualifiedSceneName());
        }

        public class Factory : DefaultPresenterFactory<BookTrophyPresenter>
        {
            protected override void Initialize(BookTrophyPresenter instance)
            {
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PlayCountUseCase = new PlayCountUseCase.Factory().Create();
                instance.TrophyUseCase = new TrophyUseCase.Factory().Create();
                instance.PageUseCase = new GenericStateUseCase<int>.Factory().Create();
                // Kept last so that PageUseCase exists when the first page is set.
                instance.Initialize();
            }
        }
    }
}
