/*
 * Checks whether a food count has reached the threshold configured for a food type, and broadcasts
 * "threshold reached" and "clear" signals through UniRx subjects. Thresholds come from a
 * food-condition repository each time one is checked. The signal methods do no checking of their
 * own: callers decide when to call ReachThreashold, typically after CheckReachThreashold returns
 * true. All three dependencies are set only by the Factory.
 */
namespace JalsaTia.Obdara.Domain.UseCase
{
    using System.Linq;
    using System;
    
    using CAFU.Core.Domain.UseCase;
    using CAFU.Generics.Data.DataStore;
    using CAFU.Generics.Domain.Repository;
    using CAFU.Core.Utility;
    using UniRx;
    
    using JalsaTia.Obdara.Application.Enumerate;
    using JalsaTia.Obdara.Data.Entity.ScriptableObject;
    
    public class StackSpecialBentoGridProgressUseCase : IUseCase
    {
        private IGenericRepository<FoodConditionPairEntityList> FoodConditionRepository { get; set; }
        private Subject<Unit> ReachThreasholdSubject { get; set; }
        private Subject<Unit> ClearSubject { get; set; }

        public StackSpecialBentoGridProgressUseCase()
        {
        }

        public bool CheckReachThreashold(int foodCount, StackSpecialBento.FoodType foodType)
        {
            // Uses exact equality, not at-least. With a threshold of 5, a count of 4 gives false,
            // 5 gives true and 6 gives false again, so a count that jumps past the threshold is
            // never reported.
            return foodCount == GetThreasholdFoodCountByFoodType(foodType);
        }

        public void ReachThreashold()
        {
            // Emits unconditionally, so calling it twice notifies subscribers twice.
            ReachThreasholdSubject.OnNext(Unit.Default);
        }
        
        public IObservable<Unit> OnReachThreasholdAsObservable()
        {
            return ReachThreasholdSubject.AsObservable();
        }

        public void Clear()
        {
            // Clear only sends the signal and keeps no count or state here to reset.
            ClearSubject.OnNext(Unit.Default);
        }

        public IObservable<Unit> OnClearAsObservable()
        {
            return ClearSubject.AsObservable();
        }

        private FoodConditionEntity GetFoodConditionEntityByFoodType(StackSpecialBento.FoodType foodType)
        {
            // Reads the repository on every call and takes the first pair for the type. First
            // throws InvalidOperationException if the type has no condition entry.
            return FoodConditionRepository.GetEntity().List.First(x => x.Key == foodType).Value;
        }
        
        private int GetThreasholdFoodCountByFoodType(StackSpecialBento.FoodType foodType)
        {
            return GetFoodConditionEntityByFoodType(foodType).ThresholdCount;
        }

        public class Factory : DefaultUseCaseFactory<StackSpecialBentoGridProgressUseCase>
        {
            protected override void Initialize(StackSpecialBentoGridProgressUseCase instance)
            {
                base.Initialize(instance);
                instance.FoodConditionRepository = new GenericRepository<FoodConditionPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.ClearSubject = new Subject<Unit>();
                instance.ReachThreasholdSubject = new Subject<Unit>();
            }
        }
    }
}
