/*
 * Runs the stamp scene, where the player pages through stamp boxes. The factory builds the use
 * cases, including an integer state use case that holds the current page, then loads the point
 * total and sets the page to 1. StartScene plays the main BGM and activates screen transitions;
 * the back and card buttons transition to the Title and Card scenes. Previous and next buttons
 * move the page by one, and the view learns of changes through OnPageChangeObservable and then
 * asks for that page's box models.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.UseCase;
using CAFU.Generics.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;
using CAFU.Point.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Domain;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Presentation.Presenter.Component;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Timeline.Presentation.Presenter;
using static JalsaTia.Life.Data.Entity.TimelineEntity;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using UniRx;
using UnityModule;

namespace JalsaTia.Life.Presentation.Presenter
{
    public class StampPresenter : IBackButtonPresenter, IMusicPresenter<MusicName>, IPointPresenter, ITimelinePresenter<TimelineName.Stamp, TimelineEntity.Stamp>, IFirebaseAnalyticsPresenter
    {
        public bool ButtonBackEnabled { get; set; } = true;

        private IKeyValueUseCase KeyValueUseCase
        {
            get;
            set;
        }
        public IMusicUseCase<MusicName> MusicUseCase
        {
            get;
            private set;
        }
        public IPointUseCase PointUseCase //if multi interface must be public or same class
        {
            get;
            private set;
        }
        public ITimelineUseCase<TimelineName.Stamp, TimelineEntity.Stamp> TimelineUseCase //if multi interface must be public or same class
        {
            get;
            private set;
        }
        /// <summary>
        /// Typed as the concrete TransitionUseCase rather than the ITransitionUseCase interface the
        /// reward presenters use.
        /// </summary>
        private TransitionUseCase TransitionUseCase
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the current page number, 1-based after Initialize; its change stream feeds
        /// OnPageChangeObservable.
        /// </summary>
        private GenericStateUseCase<int> PageUseCase
        {
            get;
            set;
        }
        private IBoxUseCase BoxUseCase
        {
            get;
            set;
        }
        private INumberAreaUseCase NumberAreaUseCase
        {
            get;
            set;
        }
        private IGrayDigitUseCase GrayDigitUseCase
        {
            get;
            set;
        }

        // IFirebaseAnalyticsPresenter

        public string AnalyticsSceneName => "stamp";

        public class Factory : DefaultPresenterFactory<StampPresenter>
        {
            protected override void Initialize(StampPresenter instance)
            {
                base.Initialize(instance);

                instance.KeyValueUseCase = new KeyValueUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                // Built from KeyValueUseCase's repository, so KeyValueUseCase has to be assigned
                // first; the points come from the play-count path and key.
                instance.PointUseCase = new PointUseCase.Factory().Create(instance.KeyValueUseCase.KeyValueRepository(Constants.PATH_TO_PLAY_COUNT), Constants.KEY_TO_PLAY_COUNT);
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Stamp, TimelineEntity.Stamp>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.PageUseCase = new GenericStateUseCase<int>.Factory().Create();
                instance.BoxUseCase = new BoxUseCase.Factory().Create();
                instance.NumberAreaUseCase = new NumberAreaUseCase.Factory().Create();
                instance.GrayDigitUseCase = new GrayDigitUseCase.Factory().Create();

                // Runs after all assignments because it uses the point and page use cases.
                instance.Initialize();
            }
        }

        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain);

            // 画面遷移を有効化
            EventActivator.Instance.Activate();
        }

        /// <summary>
        /// Takes the page from the caller rather than computing it from the points as the reward
        /// stamp scene does.
        /// </summary>
        public IEnumerable<IBoxModel> GetBoxModelList(int page)
        {
            return BoxUseCase.GetBoxModelList(page);
        }

        public INumberAreaModel GetNewNumberAreaModel()
        {
            return NumberAreaUseCase.GetNewNumberAreaModel();
        }

        public GrayDigit GetGrayDigit(int digit)
        {
            return GrayDigitUseCase.GetGrayDigit(digit);
        }

        /// <summary>
        /// Back returns to the Title scene through the transition use case.
        /// </summary>
        public void OnTapButtonBack()
        {
            TransitionUseCase.Transition(SceneName.Title.GetFullQualifiedSceneName());
        }

        public void OnTapButtonCard()
        {
            TransitionUseCase.Transition(SceneName.Card.GetFullQualifiedSceneName());
        }

        /// <summary>
        /// The page number is not clamped here, so the view has to keep it inside the valid range.
        /// OnPageChangeObservable subscribers are told of the new page.
        /// </summary>
        public void OnTapButtonPrevious()
        {
            PageUseCase.Change(PageUseCase.GetCurrent() - 1, force: false);
        }

        public void OnTapButtonNext()
        {
            // Adds one to the current page with force: false, like OnTapButtonPrevious; on page 3
            // this asks for page 4, with no upper bound checked here.
            PageUseCase.Change(PageUseCase.GetCurrent() + 1, force: false);
        }

        public int GetPage()
        {
            // Reads the page state directly, so it reflects the last Change call, starting at 1
            // after Initialize.
            return PageUseCase.GetCurrent();
        }

        /// <summary>
        /// Subscribers hear of every change to another page.
        /// </summary>
        public IObservable<int> OnPageChangeObservable()
        {
            return PageUseCase.OnChangeAsObservable();
        }

        private void Initialize()
        {
            // Loads the stored point total; the page is then set to 1, the first page in the
            // 1-based numbering, each time the presenter is built.
            this.LoadPoint();

            // 一度ポイントを取得してから常に初期位置に戻す
            PageUseCase.Change( 0 + 1/* 0ベースなので */, force: false);
        }
    }
}
