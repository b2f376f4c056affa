/*
 * Builds a catalogue of food models per food type and tracks which food model is currently
 * selected. The Factory wires two repositories and a translator, then calls the private
 * Initialize. Initialize joins each food type's information entry with each of its sprites and
 * translates every pair into one IFoodModel. Selection is held in a ReactiveProperty, so
 * subscribers are notified when another model is chosen. Clearing sets it to null, and that change
 * is filtered out of the public stream.
 */
namespace JalsaTia.Obdara.Domain.UseCase
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    using CAFU.Core.Domain.UseCase;
    using CAFU.Core.Domain.Translator;
    using CAFU.Core.Utility;
    using CAFU.Generics.Data.DataStore;
    using CAFU.Generics.Domain.Repository;
    using UniRx;
    
    using JalsaTia.Obdara.Application.Enumerate;
    using JalsaTia.Obdara.Data.Entity.ScriptableObject;
    using JalsaTia.Obdara.Domain.Model;
    using JalsaTia.Obdara.Domain.Translator;

    public class StackSpecialBentoFoodUseCase : IUseCase
    {
        private Dictionary<StackSpecialBento.FoodType, List<IFoodModel>> FoodType2FoodModelListMap { get; set; }
        private FoodModelTranslator FoodModelTranslator { get; set; }
        private IGenericRepository<FoodInformationPairEntityList> FoodInformationRepository { get; set; }
        private IGenericRepository<FoodSpritePairEntityList> FoodSpriteRepository { get; set; }
        private ReactiveProperty<IFoodModel> SelectedFoodModel { get; set; }

        public StackSpecialBentoFoodUseCase()
        {
        }

        private void Initialize()
        {
            // ToDictionary throws ArgumentException if two information entries share a food type.
            var foodType2FoodInformationMap = FoodInformationRepository.GetEntity().List.ToDictionary(entity => entity.Key, entity => entity.Value);
            // Each sprite yields one model. For example, a food type with three sprites gets a
            // list of three models that all share that type's information. The indexer throws
            // KeyNotFoundException when a sprite entry's food type has no information entry.
            FoodType2FoodModelListMap = FoodSpriteRepository.GetEntity().List.ToDictionary(
                entity => entity.Key,
                entity => entity.Value.Select(sprite => FoodModelTranslator.Translate(entity.Key, foodType2FoodInformationMap[entity.Key], sprite)).ToList()
            );
        }

        public List<IFoodModel> GetFoodModelListByFoodType(StackSpecialBento.FoodType foodType)
        {
            // Returns the stored list itself rather than a copy, and throws KeyNotFoundException
            // for a food type that had no sprite entry.
            return FoodType2FoodModelListMap[foodType];
        }

        public IFoodModel GetSelectedFoodModel()
        {
            return SelectedFoodModel.Value;
        }

        public void SelectFoodModel(IFoodModel foodModel)
        {
            SelectedFoodModel.Value = foodModel;
        }

        public void ClearSelectedFoodModel()
        {
            // Setting null still changes the property, but the Where filter in
            // OnSelectedFoodModelAsObservable keeps the null from reaching subscribers.
            SelectedFoodModel.Value = null;
        }

        public IObservable<IFoodModel> OnSelectedFoodModelAsObservable()
        {
            // UniRx's ReactiveProperty pushes its current value to each new subscriber. Because of
            // the filter, a subscriber joining while nothing is selected receives nothing until a
            // model is chosen.
            return SelectedFoodModel.AsObservable().Where(foodModel => foodModel != null);
        }

        public class Factory : DefaultUseCaseFactory<StackSpecialBentoFoodUseCase>
        {
            protected override void Initialize(StackSpecialBentoFoodUseCase instance)
            {
                base.Initialize(instance);
                instance.FoodInformationRepository = new GenericRepository<FoodInformationPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.FoodModelTranslator = new DefaultTranslatorFactory<FoodModelTranslator>().Create();
                instance.FoodSpriteRepository = new GenericRepository<FoodSpritePairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                // This empty dictionary is replaced by the one built in Initialize.
                instance.FoodType2FoodModelListMap = new Dictionary<StackSpecialBento.FoodType, List<IFoodModel>>();
                instance.SelectedFoodModel = new ReactiveProperty<IFoodModel>();
                // Must run last, because Initialize reads both repositories and the translator
                // assigned above.
                instance.Initialize();
            }
        }
    }
}
