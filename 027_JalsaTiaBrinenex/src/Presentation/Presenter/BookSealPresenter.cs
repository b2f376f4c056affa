/*
 * Drives the seal book screen, which is paged: an integer page state starts at 1 and is stepped by
 * the Next and Previous buttons, and the view subscribes to its changes and asks for the box
 * models of each page. Alongside this, the presenter passes through the play count, new number
 * area models and gray digits. It routes Back to Menu and Trophy to BookTrophy, and exposes a
 * timeline use case keyed by the BookSeal timeline name and entity.
 */
namespace JalsaTia.Brinenex.Presentation.Presenter
{
    using System;
    using System.Collections.Generic;
    using CAFU.Core.Presentation.Presenter;
    using CAFU.Core.Presentation.View;
    using CAFU.Core.Utility;
    using CAFU.Timeline.Domain.UseCase;
    using CAFU.Timeline.Presentation.Presenter;
    using CAFU.Generics.Domain.UseCase;
    using CAFU.Music.Presentation.Presenter;
    using CAFU.Music.Domain.UseCase;
    using Domain.Enumerates;
    using static Domain.Enumerates.TimelineName;
    using Data.Entity;
    using TimelineEntity = Data.Entity.TimelineEntity.BookSeal;
    using Common.Transition.Domain.UseCase;
    using Domain.Model;
    using Domain.UseCase;
    using Extension;

    public class BookSealPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<BookSeal, TimelineEntity>
    {
        TransitionUseCase TransitionUseCase { get; set; }
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<BookSeal, TimelineEntity> TimelineUseCase { get; private set; }
        public GrayDigitUseCase GrayDigitUseCase { get; set; }
        /// <summary>
        /// Holds the current page number. It is private, so pages change only through the button
        /// handlers and Initialize.
        /// </summary>
        GenericStateUseCase<int> PageUseCase { get; set; }
        public BoxUseCase BoxUseCase { get; set; }
        public PlayCountUseCase PlayCountUseCase { get; set; }
        public NumberAreaUseCase NumberAreaUseCase { get; set; }

        void Initialize()
        {
            // Sets the starting page to 1. This needs PageUseCase already assigned, which is why
            // the Factory calls it last.
            PageUseCase.Change(1, false);
        }

        public void OnClickButtonNext()
        {
            // Steps are computed from GetCurrent: on page 3, Next requests page 4 and Previous
            // requests page 2. This presenter applies no limit of its own.
            PageUseCase.Change(PageUseCase.GetCurrent() + 1, false);
        }

        public void OnClickButtonPrevious()
        {
            PageUseCase.Change(PageUseCase.GetCurrent() - 1, false);
        }

        public IObservable<int> OnChangeAsObservable()
        {
            return PageUseCase.OnChangeAsObservable();
        }

        public int GetPlayCount()
        {
            // Reads the play count's value once; a caller that needs later updates must call
            // again.
            return PlayCountUseCase.GetPlayCountModel().PlayCount.Value;
        }

        public IEnumerable<IBoxModel> GetBoxModelList(int page)
        {
            // The page argument is passed straight through, typically the value received from
            // OnChangeAsObservable.
            return BoxUseCase.GetBoxModelList(page);
        }

        public INumberAreaModel GetNewNumberAreaModel()
        {
            return NumberAreaUseCase.GetNewNumberAreaModel();
        }

        public Data.Entity.GrayDigit GetGrayDigit(int digit)
        {
            return GrayDigitUseCase.GetGrayDigit(digit);
        }

        public void OnClickButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Menu.GetFullQualifiedSceneName());
        }

        public void OnClickButtonTrophy()
        {
            TransitionUseCase.Transition(SceneName.BookTrophy.GetFullQualifiedSceneName());
        }

        public class Factory : DefaultPresenterFactory<BookSealPresenter>
        {
            protected override void Initialize(BookSealPresenter instance)
            {
                base.Initialize(instance);
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<BookSeal, TimelineEntity>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PageUseCase = new GenericStateUseCase<int>.Factory().Create();
                instance.PlayCountUseCase = new PlayCountUseCase.Factory().Create();
                instance.BoxUseCase = new BoxUseCase.Factory().Create();
                instance.NumberAreaUseCase = new NumberAreaUseCase.Factory().Create();
                instance.GrayDigitUseCase = new GrayDigitUseCase.Factory().Create();
                // Must stay after the assignments, because Initialize calls PageUseCase.Change,
                // which would throw on a null PageUseCase if run earlier.
                instance.Initialize();
            }
        }
    }
}
