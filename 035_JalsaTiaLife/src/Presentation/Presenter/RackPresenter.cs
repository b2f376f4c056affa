/*
 * Drives the rack scene for the food category held in StoreFoodCategoryUseCase. Views read the
 * stock foods, subject food and basket image for that category and report drag-and-drop events.
 * The presenter forwards those events to PickFoodUseCase and to a Vector3 position state. After
 * the Show timeline stops, picking is prepared, and the first correct drop marks the category's
 * subject food as picked; once SubjectFoodsUseCase reports that all subject foods are picked,
 * picking is switched off. PlayClearTimeline plays the Clear timeline and moves to the payment
 * scene when it stops, while the back button returns to the store scene.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Generics.Domain.UseCase;
using JalsaTia.Common.Transition.Domain.UseCase;
using static JalsaTia.Life.Data.Entity.TimelineEntity;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.UseCase;
using JalsaTia.Life.Domain.UseCase.Rack;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.Playables;
using UniRx;
using UniRx.Triggers;
using static JalsaTia.Life.Domain.Constants;

namespace JalsaTia.Life.Presentation.Presenter
{
    public class RackPresenter
        : IAvatarPresenter, IBackButtonPresenter, IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.Rack, Rack>, IFirebaseAnalyticsPresenter
    {
        #region プロパティ
        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.Rack, Rack> TimelineUseCase { get; private set; }
        TransitionUseCase TransitionUseCase { get; set; }


        public string AnalyticsSceneName { get => "rack"; }


        /// <summary>
        /// Starts as true, and nothing in this class changes it.
        /// </summary>
        public bool ButtonBackEnabled { get; set; } = true;


        IStoreFoodCategoryUseCase StoreFoodCategoryUseCase { get; set; }
        IGetFoodStockUseCase GetFoodStockUseCase { get; set; }
        IGetFoodStockBasketImageUseCase GetFoodStockBasketImageUseCase { get; set; }
        ISubjectFoodsUseCase SubjectFoodsUseCase { get; set; }
        public ICharacterTypeUseCase CharacterTypeUseCase { get; private set; }
        /// <summary>
        /// Read from StoreFoodCategoryUseCase on every access, so each lookup by category here
        /// follows whatever category that use case holds at the time.
        /// </summary>
        public FoodCategoryName FoodCategoryName
        {
            get
            {
                return StoreFoodCategoryUseCase.FoodCategory;
            }
        }


        IPickFoodUseCase PickFoodUseCase { get; set; }
        IGenericStateUseCase<Vector3> FoodDragPositionUseCase { get; set; }
        /// <summary>
        /// Set once in Initialize. It is null when SubjectFoodsUseCase has no subject food model
        /// for the current category, because of the ?. operator there.
        /// </summary>
        Enum correctFoodName;
        public Enum CorrectFoodName { get => correctFoodName; }
        public bool CanPickFood { get => PickFoodUseCase.CanPickFood; }
        public bool IsPicking { get => PickFoodUseCase.IsPicking; }
        #endregion



        public RackPresenter() { }

        public IFoodModel GetFoodModel(int index)
        {
            // The index is resolved within the current category's stock by GetFoodStockUseCase.
            return GetFoodStockUseCase.GetFoodModel(FoodCategoryName, index);
        }

        public IFoodModel GetSubjectFoodModel(int index)
        {
            return SubjectFoodsUseCase.GetSubjectFoodModel(index);
        }

        public bool IsSubjectFoodPicked(int index)
        {
            return SubjectFoodsUseCase.IsSubjectFoodPicked(index);
        }

        public IFoodStockBasketImageModel GetBasketImage()
        {
            return GetFoodStockBasketImageUseCase.GetBasketImage(FoodCategoryName);
        }

        public void StartScene()
        {
            this.PlayMusic(MusicName.BgmMain);

            // Runs before any observer is attached, so PickFoodUseCase already knows whether this
            // category's subject food is picked when picking is prepared.
            UpdateIsAlreadyPicked();

            StartObservingShowTimelineFinished();

            StartObservingOnFinishPickingAllFoods();
        }

        private void UpdateIsAlreadyPicked()
        {
            PickFoodUseCase.IsAlreadyPicked = SubjectFoodsUseCase.IsSubjectFoodPicked(FoodCategoryName);
        }

        private void StartObservingShowTimelineFinished()
        {
            var showTimeline = this.GetPlayableDirector(TimelineName.Rack.Show);
            // There is no Take(1) here, so each stop of the Show director runs PreparePickingFoods
            // again.
            showTimeline.OnBehaviourStopAsObservable()
                        .Subscribe(_ =>
                        {
                            PreparePickingFoods();
                        });
        }

        private void PreparePickingFoods()
        {
            // The correct-drop observer is attached only after this preparation, so correct drops
            // are handled only once the Show timeline has stopped.
            PickFoodUseCase.PreparePickingFoods();

            StartObservingOnDropFoodToBasketCorrectly();
        }

        public IObservable<Unit> OnPreparePickingFoodsObservable()
        {
            return PickFoodUseCase.OnPreparePickingFoodsObservable();
        }

        #region Drop Food To Basket Correctly
        private void StartObservingOnDropFoodToBasketCorrectly()
        {
            // Take(1) means only the first correct drop marks the category's subject food as
            // finished. Later correct drops still reach views through
            // OnDropFoodToBasketCorrectlyObservable but do not reach this handler.
            PickFoodUseCase.OnDropFoodToBasketCorrectlyObservable()
                .Take(1)
                .Subscribe(_ => OnDropFoodToBasketCorrectly());
        }

        private void OnDropFoodToBasketCorrectly()
        {
            SubjectFoodsUseCase.FinishPickingCorrectFood(FoodCategoryName);
        }

        #endregion


        #region Event Function
        public void StartPickingFood(IFoodModel food, Vector3 position)
        {
            // The food goes to PickFoodUseCase first, and then the same position state that
            // DragFood updates is set to the starting point.
            PickFoodUseCase.StartPickingFood(food);

            FoodDragPositionUseCase.Change(position);
        }

        public IObservable<IFoodModel> OnStartPickingFoodObservable()
        {
            return PickFoodUseCase.OnStartPickingFoodObservable();
        }

        public void DragFood(Vector3 position)
        {
            FoodDragPositionUseCase.Change(position);
        }

        public IObservable<Vector3> OnDragFoodObservable()
        {
            // Drag positions come from the state changed by StartPickingFood and DragFood, not
            // from PickFoodUseCase.
            return FoodDragPositionUseCase.OnChangeAsObservable();
        }

        public void DroppingFoodToBasket()
        {
            PickFoodUseCase.DroppingFoodToBasket();
        }

        public void LeavingFoodFromBasket()
        {
            PickFoodUseCase.LeavingFoodFromBasket();
        }

        public void FinishPickingFood()
        {
            PickFoodUseCase.FinishPickingFood();
        }

        public IObservable<Unit> OnFinishPickingFoodObservable()
        {
            return PickFoodUseCase.OnFinishPickingFoodObservable();
        }

        public IObservable<Unit> OnDropFoodToBasketCorrectlyObservable()
        {
            return PickFoodUseCase.OnDropFoodToBasketCorrectlyObservable();
        }

        public IObservable<Unit> OnDropFoodToBasketIncorrectlyObservable()
        {
            return PickFoodUseCase.OnDropFoodToBasketIncorrectlyObservable();
        }

        public IObservable<Unit> OnDropFoodToBasketAlreadyObservable()
        {
            return PickFoodUseCase.OnDropFoodToBasketAlreadyObservable();
        }

        public IObservable<Unit> OnDropFoodOutsideObservable()
        {
            return PickFoodUseCase.OnDropFoodOutsideObservable();
        }

        public AudioClip GetSelectVoice(RackSelectVoiceType voiceType)
        {
            return PickFoodUseCase.GetSelectVoice(voiceType);
        }
        #endregion

        #region On Finish Picking All Foods
        /// <summary>
        /// Created in Initialize and never completed. SubjectClearAnimationFinished pushes values
        /// into it, and it is null until the Factory has run.
        /// </summary>
        Subject<Unit> OnSubjectClearAnimationFinished;

        private void StartObservingOnFinishPickingAllFoods()
        {
            // Take(1) makes the all-picked handler run only once. Views that read
            // OnFinishPickingAllFoodsObservable get the same stream straight from
            // SubjectFoodsUseCase.
            SubjectFoodsUseCase.OnFinishPickingAllFoodsObservable()
                .Take(1)
                .Subscribe(_ => OnFinishPickingAllFoods());
        }

        private void OnFinishPickingAllFoods()
        {
            // Switches off picking in PickFoodUseCase once every subject food is picked, and the
            // CanPickFood property reflects this value.
            PickFoodUseCase.CanPickFood = false;
        }

        public IObservable<Unit> OnFinishPickingAllFoodsObservable()
        {
            return SubjectFoodsUseCase.OnFinishPickingAllFoodsObservable();
        }
        #endregion

        #region Subject Clear Animation Finished
        public void SubjectClearAnimationFinished()
        {
            OnSubjectClearAnimationFinished.OnNext(Unit.Default);
        }

        public IObservable<Unit> OnSubjectClearAnimationFinishedObservable()
        {
            return OnSubjectClearAnimationFinished.AsObservable();
        }

        public void PlayClearTimeline()
        {
            var clearTimeline = this.GetPlayableDirector(TimelineName.Rack.Clear);
            // The subscription is made before Play so the stop event cannot be missed. Each
            // PlayClearTimeline call adds another subscription to the same director.
            clearTimeline.OnBehaviourStopAsObservable()
                         .Subscribe(_ =>
                         {
                             // The stop of the Clear timeline is what leads to the payment scene.
                             FinishPickingAllSubjectFoods();
                         });

            clearTimeline.Play();
        }

        private void FinishPickingAllSubjectFoods()
        {
            TransitionUseCase.Transition(SceneName.Payment.GetFullQualifiedSceneName());
        }
        #endregion

        #region Event Function
        public void OnTapButtonBack()
        {
            // Moves to the store scene without checking ButtonBackEnabled.
            TransitionUseCase.Transition(SceneName.Store.GetFullQualifiedSceneName());
        }
        #endregion

        private void Initialize()
        {
            // The ?. operator gives null when no subject food model exists for the category, and
            // that null is then passed to PickFoodUseCase as the correct name.
            correctFoodName = SubjectFoodsUseCase.GetSubjectFoodModel(FoodCategoryName)?.Name;
            // Must follow the line above, because CorrectFoodName reads the field that was just
            // set.
            PickFoodUseCase.CorrectFoodName = CorrectFoodName;

            OnSubjectClearAnimationFinished = new Subject<Unit>();
        }

        public class Factory : DefaultPresenterFactory<RackPresenter>
        {
            protected override void Initialize(RackPresenter instance)
            {
                base.Initialize(instance);

                // Every use case is assigned before instance.Initialize, which reads
                // SubjectFoodsUseCase, StoreFoodCategoryUseCase and PickFoodUseCase.
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.Rack, Rack>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
                instance.GetFoodStockUseCase = new GetFoodStockUseCase.Factory().Create();
                instance.GetFoodStockBasketImageUseCase = new GetFoodStockBasketImageUseCase.Factory().Create();
                instance.PickFoodUseCase = new PickFoodUseCase.Factory().Create();
                instance.StoreFoodCategoryUseCase = new StoreFoodCategoryUseCase.Factory().Create();
                instance.SubjectFoodsUseCase = new SubjectFoodsUseCase.Factory().Create();
                instance.FoodDragPositionUseCase = new GenericStateUseCase<Vector3>.Factory().Create();
                instance.CharacterTypeUseCase = new CharacterTypeUseCase.Factory().Create();

                instance.Initialize();
            }
        }

    }
}
