/*
 * Acts as a thin facade for a special-bento stacking scene: each public method forwards to one of
 * the use cases built by the nested Factory. These cover the current food-type stage, the food
 * list and the selected food, drag tracing, the grid that food is placed on, progress toward a
 * threshold, and the mapping from food type to timeline name. The current food type, held in a
 * generic state use case, is the value many calls share. Placing food, counting placed food and
 * the threshold check all read it at call time, so advancing the stage with NextFoodTypeState
 * changes what they return.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Generics.Domain.UseCase;
using CAFU.Generics.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Routing.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Core.Utility;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Common.Transition.Presentation.Presenter;
using JalsaTia.Obdara.Application;
using JalsaTia.Obdara.Application.Enumerate;
using static JalsaTia.Obdara.Application.Enumerate.StackSpecialBento;
using JalsaTia.Obdara.Data.Entity;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Domain.UseCase;
using UnityEngine.EventSystems;
using UniRx;

namespace JalsaTia.Obdara.Presentetion.Presenter
{
    public class StackSpecialBentoPresenter : IMusicPresenter<MusicName>, ITimelinePresenter<TimelineName.StackSpecialBento, TimelineEntity.StackSpecialBento>
    {
        public class Factory : DefaultPresenterFactory<StackSpecialBentoPresenter>
        {
            protected override void Initialize(StackSpecialBentoPresenter instance)
            {
                // All ten use cases are created here after base initialization. The private
                // properties have no other setter, so methods on an instance built without this
                // factory would reach null use cases.
                base.Initialize(instance);
                instance.StackSpecialBentoFoodTimelineUseCase = new StackSpecialBentoFoodTimelineUseCase.Factory().Create();
                instance.StackSpecialBentoFoodTraceUseCase = new StackSpecialBentoFoodTraceUseCase.Factory().Create();
                instance.FoodTypeStateUseCase = new GenericStateUseCase<FoodType>.Factory().Create();
                instance.StackSpecialBentoFoodUseCase = new StackSpecialBentoFoodUseCase.Factory().Create();
                instance.StackSpecialBentoGridProgressUseCase = new StackSpecialBentoGridProgressUseCase.Factory().Create();
                instance.StackSpecialBentoGridUseCase = new StackSpecialBentoGridUseCase.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.StackSpecialBento, TimelineEntity.StackSpecialBento>.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }
        public ITimelineUseCase<TimelineName.StackSpecialBento, TimelineEntity.StackSpecialBento> TimelineUseCase { get; private set; }
        private TransitionUseCase TransitionUseCase { get; set; }
        private StackSpecialBentoFoodUseCase StackSpecialBentoFoodUseCase { get; set; }
        private StackSpecialBentoFoodTraceUseCase StackSpecialBentoFoodTraceUseCase { get; set; }
        private StackSpecialBentoFoodTimelineUseCase StackSpecialBentoFoodTimelineUseCase { get; set; }
        private StackSpecialBentoGridProgressUseCase StackSpecialBentoGridProgressUseCase { get; set; }
        private StackSpecialBentoGridUseCase StackSpecialBentoGridUseCase { get; set; }
        private IGenericStateUseCase<FoodType> FoodTypeStateUseCase { get; set; }
        private IRoutingUseCase RoutingUseCase { get; set; }

        public void NextFoodTypeState()
        {
            var currentFoodType = FoodTypeStateUseCase.GetCurrent();
            // ++ on the enum raises its underlying integer by one, so the next state is the member
            // declared with the next value. The increment does not wrap, so advancing from the
            // last member gives a value with no named member.
            var nextFoodType = ++currentFoodType;
            FoodTypeStateUseCase.Change(nextFoodType, false);
        }

        public FoodType GetCurrenFoodType()
        {
            return FoodTypeStateUseCase.GetCurrent();
        }

        public bool IsFoodTypeSmall()
        {
            // Compares against the state at call time, so the result can change after
            // NextFoodTypeState.
            return GetCurrenFoodType() == FoodType.Small;
        }

        public IObservable<FoodType> OnFoodTypeStateChanged()
        {
            return FoodTypeStateUseCase.OnChangeAsObservable();
        }

        public IEnumerable<IGridModel> GetGridModelListByGridType(GridType gridType)
        {
            return StackSpecialBentoGridUseCase.GetGridModelListByGridType(gridType);
        }

        public IEnumerable<IFoodModel> GetFoodModelListByFoodType(FoodType foodType)
        {
            return StackSpecialBentoFoodUseCase.GetFoodModelListByFoodType(foodType);
        }

        public IFoodModel GetSelectedFoodModel()
        {
            return StackSpecialBentoFoodUseCase.GetSelectedFoodModel();
        }

        public void SetSelectedFoodModel(IFoodModel foodModel)
        {
            // The selection is stored in the food use case; views learn of changes through
            // OnSelectedFoodModelAsObservable rather than from this call.
            StackSpecialBentoFoodUseCase.SelectFoodModel(foodModel);
        }

        public void ClearSelectedFoodModel()
        {
            StackSpecialBentoFoodUseCase.ClearSelectedFoodModel();
        }

        public IObservable<IFoodModel> OnSelectedFoodModelAsObservable()
        {
            return StackSpecialBentoFoodUseCase.OnSelectedFoodModelAsObservable();
        }

        public void Drag(PointerEventData pointerEventData)
        {
            // Pointer data is forwarded unchanged to the trace use case, whose OnDragAsObservable
            // is exposed below; EndDrag pairs with OnEndDragAsObservable in the same way.
            StackSpecialBentoFoodTraceUseCase.Drag(pointerEventData);
        }

        public void EndDrag()
        {
            StackSpecialBentoFoodTraceUseCase.EndDrag();
        }

        public IObservable<PointerEventData> OnDragAsObservable()
        {
            return StackSpecialBentoFoodTraceUseCase.OnDragAsObservable();
        }

        public IObservable<Unit> OnEndDragAsObservable()
        {
            return StackSpecialBentoFoodTraceUseCase.OnEndDragAsObservable();
        }

        public bool CanSetFood(IGridModel gridModel, IFoodModel foodModel)
        {
            // Adds the current food type to the check, so the same grid and food can be accepted
            // in one stage and refused in another; IsEnabledGrid below does not take the food
            // type.
            return StackSpecialBentoGridUseCase.CanSetFood(gridModel, foodModel, GetCurrenFoodType());
        }

        public bool IsEnabledGrid(IGridModel gridModel, IFoodModel foodModel)
        {
            return StackSpecialBentoGridUseCase.IsEnabledGrid(gridModel, foodModel);
        }

        public void SetFood(IGridModel gridModel, IFoodModel foodModel)
        {
            StackSpecialBentoGridUseCase.SetFood(gridModel, foodModel);
        }

        public IObservable<List<IGridModel>> OnSetFoodAsObservable()
        {
            return StackSpecialBentoGridUseCase.OnSetFoodAsObservable();
        }

        private int GetSetFoodCount()
        {
            // Counts only food of the current type, so after the stage advances the count refers
            // to the new type's food.
            return StackSpecialBentoGridUseCase.GetSetFoodCountByFoodType(GetCurrenFoodType());
        }

        public bool CheckReachThreashold()
        {
            // Only answers the question: the progress use case receives the current type's placed
            // count and the type itself. Calling ReachThreshold is a separate step, and this check
            // does not trigger it.
            return StackSpecialBentoGridProgressUseCase.CheckReachThreashold(GetSetFoodCount(), GetCurrenFoodType());
        }

        public void ReachThreshold()
        {
            StackSpecialBentoGridProgressUseCase.ReachThreashold();
        }

        public IObservable<Unit> OnReachThreasholdAsObservable()
        {
            return StackSpecialBentoGridProgressUseCase.OnReachThreasholdAsObservable();
        }

        public TimelineName.StackSpecialBento GetTimelineNameByFoodType(FoodType foodType)
        {
            return StackSpecialBentoFoodTimelineUseCase.GetTimelineNameByFoodType(foodType);
        }

        public void Clear()
        {
            // Clearing is handled by the progress use case, and its notice reaches subscribers
            // through OnClearAsObservable.
            StackSpecialBentoGridProgressUseCase.Clear();
        }

        public IObservable<Unit> OnClearAsObservable()
        {
            return StackSpecialBentoGridProgressUseCase.OnClearAsObservable();
        }

        public bool CheckSetAllGrid()
        {
            return StackSpecialBentoGridUseCase.CheckSetAllGrid();
        }

        public void TransitionToNextScene()
        {
            // Despite the general name, the target is always the Finish scene.
            TransitionUseCase.Transition(SceneName.Finish.GetFullQualifiedSceneName());
        }
    }
}
