/*
 * Builds the data for an ordering screen and starts the next scene. A nested factory creates each
 * use case the presenter reads from. The accessors first look up a person's order entry, then pass
 * the types it names to the lorvora and fruit use cases. Clicking the breakfast button hands a
 * scene name to the transition use case.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.Presenter;
using CAFU.Music.Domain.UseCase;
using CAFU.Music.Presentation.Presenter;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.SolnoNex.Domain.Enumerates;
using static JalsaTia.SolnoNex.Domain.Enumerates.TimelineName;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Domain.UseCase;
using IFruitModel = JalsaTia.SolnoNex.Domain.Model.IFruitModel;

namespace JalsaTia.SolnoNex.Presentation.Presenter
{
    public class OrderPresenter : ITimelinePresenter<Order, Data.Entity.TimelineEntity.Order>, IMusicPresenter<MusicName>
    {
        #region Factory

        public class Factory : DefaultPresenterFactory<OrderPresenter>
        {
            #region implementation

            /// <summary>
            /// Every use case property is assigned here, so an OrderPresenter built without this
            /// factory has null use cases and each accessor below would fail.
            /// </summary>
            protected override void Initialize(OrderPresenter instance)
            {
                base.Initialize(instance);

                instance.OrderUseCase = new OrderUseCase.Factory().Create();
                instance.LorvoraUseCase = new LorvoraUseCase.Factory().Create();
                instance.FamilyUseCase = new FamilyUseCase.Factory().Create();
                instance.FruitUseCase = new FruitUseCase.Factory().Create();

                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();

                instance.TimelineUseCase = new TimelineUseCase<Order, Data.Entity.TimelineEntity.Order>.Factory().Create();
                instance.MusicUseCase = new MusicUseCase<MusicName>.Factory().Create();
            }

            #endregion
        }

        #endregion

        private OrderUseCase OrderUseCase { get; set; }

        private LorvoraUseCase LorvoraUseCase { get; set; }

        private FamilyUseCase FamilyUseCase { get; set; }

        private FruitUseCase FruitUseCase { get; set; }

        private TransitionUseCase TransitionUseCase { get; set; }

        /// <summary>
        /// Set only by the factory; the timeline and music use cases are typed with Order and
        /// MusicName to match the presenter interfaces declared on the class.
        /// </summary>
        public ITimelineUseCase<Order, Data.Entity.TimelineEntity.Order> TimelineUseCase { get; private set; }

        public IMusicUseCase<MusicName> MusicUseCase { get; private set; }

        public Dictionary<PersonType, OrderModel> GetOrderModelMap()
        {
            return OrderUseCase.GetOrderModelMap();
        }

        public IPersonModel GetPersonModel(PersonType personType)
        {
            return FamilyUseCase.GetPersonModel(personType);
        }
        /// <summary>
        /// Two-step lookup: the person's OrderModel gives a LorvoraType, which the lorvora use case
        /// turns into a model; a person missing from the order map makes the dictionary indexer
        /// throw.
        /// </summary>
        public ILorvoraModel GetLorvoraModel(PersonType personType)
        {
            return LorvoraUseCase.GetLorvoraModel(OrderUseCase.GetOrderModelMap()[personType].LorvoraType);
        }
        public IFruitModel GetFruitModel(PersonType personType, FruitIndex fruitIndex)
        {
            // The fruit type comes from the order's FruitTypeMap at the given index, so the order
            // must hold an entry for both the person and the index.
            return FruitUseCase.GetFruitModel(OrderUseCase.GetOrderModelMap()[personType].FruitTypeMap[fruitIndex]);
        }

        public void OnClickButtonMakeBreakfast()
        {
            // Only the scene name is resolved here; loading it is left to the transition use case.
            TransitionUseCase.Transition(SceneName.ChoiceLorvora.GetFullQualifiedSceneName());
        }
    }
}
