/*
 * Holds the dish models for every dish type, built from two repositories: one of dish prefabs and
 * one of dish images. The factory wires in the repositories and the translator. InitDishes then
 * reads both entity lists and merges them into a single model, and GetDishModel serves lookups
 * from that model. InitDishes must run before any lookup.
 */
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Galrodex.Domain.Model;
using JalsaTia.Galrodex.Domain.Translator;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Galrodex.Domain.UseCase
{
    public class DishTypeUseCase : ISingletonUseCase
    {
        IGenericRepository<DishPrefabEntityList> DishPrefabRepository { get; set; }
        IGenericRepository<DishImageEntityList> DishImageRepository { get; set; }

        IDishesModel DishesModel { get; set; }

        DishesTranslator DishesTranslator { get; set; }

        public void InitDishes()
        {
            /*Data取得*/
            DishPrefabEntityList dishPrefabEntityList =  DishPrefabRepository.GetEntity();
            DishImageEntityList dishImageEntityList = DishImageRepository.GetEntity();

            // Replaces any model built earlier, so calling InitDishes again rebuilds the model
            // from the current repository data.
            DishesModel = DishesTranslator.Translate(dishPrefabEntityList, dishImageEntityList);
        }

        public IDishModel GetDishModel(DishType dishType)
        {
            // Enforces the required call order with an explicit exception rather than letting the
            // lookup fail on a null model.
            if (DishesModel == null)
            {
                throw new System.NullReferenceException("You need to initialize dishes infomation with InitDishes() before calling this method.");
            }
            
            return DishesModel.GetDishModel(dishType);
        }


        public class Factory : DefaultUseCaseFactory<DishTypeUseCase>
        {
            protected override void Initialize(DishTypeUseCase instance)
            {
                base.Initialize(instance);

            	instance.DishPrefabRepository = new GenericRepository<DishPrefabEntityList>.Factory().Create();
            	instance.DishImageRepository = new GenericRepository<DishImageEntityList>.Factory().Create();

                instance.DishesTranslator = new DefaultTranslatorFactory<DishesTranslator>().Create();
            }
        }
    }
}
