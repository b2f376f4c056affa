/*
 * Maps a food type to the timeline name that should play for it, using a list of
 * food-type/timeline pairs from a generic repository. The repository is only set by the nested
 * Factory, so an instance built with the bare constructor throws on its first lookup.
 */
namespace JalsaTia.Obdara.Domain.UseCase
{
    using System.Linq;
    
    using CAFU.Core.Domain.UseCase;
    using CAFU.Core.Utility;
    using CAFU.Generics.Data.DataStore;
    using CAFU.Generics.Domain.Repository;
    
    using JalsaTia.Obdara.Application.Enumerate;
    using JalsaTia.Obdara.Data.Entity.ScriptableObject;
    
    public class StackSpecialBentoFoodTimelineUseCase : IUseCase
    {
        private IGenericRepository<FoodTimelineNamePairEntityList> FoodTimelineNameRepository { get; set; }
    
        public StackSpecialBentoFoodTimelineUseCase()
        {
        }
    
        public TimelineName.StackSpecialBento GetTimelineNameByFoodType(StackSpecialBento.FoodType foodType)
        {
            // Scans the pairs in order and returns the value of the first pair whose key matches,
            // so a duplicated key resolves to its earliest entry. First throws
            // InvalidOperationException when no pair has this food type.
            return FoodTimelineNameRepository.GetEntity().List.First(x => x.Key == foodType).Value;
        }
    
        public class Factory : DefaultUseCaseFactory<StackSpecialBentoFoodTimelineUseCase>
        {
            protected override void Initialize(StackSpecialBentoFoodTimelineUseCase instance)
            {
                base.Initialize(instance);
                // Runs after the base initialization and fills the only dependency the lookup
                // needs.
                instance.FoodTimelineNameRepository = new GenericRepository<FoodTimelineNamePairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }
        }
    }
}
