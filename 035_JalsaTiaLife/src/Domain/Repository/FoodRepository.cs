/*
 * Returns the foods of one category that are in season, meaning foods marked Common or marked with
 * the season of the current month. The nested Factory builds one generic repository per category
 * list and then runs Initialize, which fixes the season once from the local clock. GetFoodEntities
 * reads the category's list, keeps the matching seasons and converts each entry to FoodEntity. The
 * season is not recomputed later, so an instance created in February keeps answering for Winter
 * even after the month changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Repository;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using UnityEngine;

namespace JalsaTia.Life.Domain.Repository
{
    public class FoodRepository : IFoodRepository
    {
        /// <summary>
        /// One repository per food category; they are set only by Factory, so an instance made any
        /// other way has nulls here and GetFoodEntities would fail.
        /// </summary>
        private IGenericRepository<DrinkEntityList> DrinkRepository { get; set; }
        private IGenericRepository<FishEntityList> FishRepository { get; set; }
        private IGenericRepository<FruitEntityList> FruitRepository { get; set; }
        private IGenericRepository<MeatEntityList> MeatRepository { get; set; }
        private IGenericRepository<SeasoningEntityList> SeasoningRepository { get; set; }
        private IGenericRepository<SnackEntityList> SnackRepository { get; set; }
        
        /// <summary>
        /// Set once by InitializeCurrentSeason and compared against each entity's Season in every
        /// GetFoodEntities branch.
        /// </summary>
        private SeasonName CurrentSeason { get; set; }

        /// <summary>
        /// Returns a new list on each call; for example, in July a drink list holding Common,
        /// Summer and Winter entries yields only the Common and Summer ones. Categories without a
        /// case throw NotImplementedException.
        /// </summary>
        public List<FoodEntity> GetFoodEntities(FoodCategoryName foodCategoryName)
        {
            switch (foodCategoryName)
            {
                case FoodCategoryName.Drink:
                    return ((DrinkEntityList)DrinkRepository.GetEntity()).List
                        .Where(entity => entity.Season == SeasonName.Common || entity.Season == CurrentSeason)
                        .Select(entity => (FoodEntity)entity)
                        .ToList();
                case FoodCategoryName.Fish:
                    return ((FishEntityList)FishRepository.GetEntity()).List
                        .Where(entity => entity.Season == SeasonName.Common || entity.Season == CurrentSeason)
                        .Select(entity => (FoodEntity)entity)
                        .ToList();
                case FoodCategoryName.Fruit:
                    return ((FruitEntityList)FruitRepository.GetEntity()).List
                        .Where(entity => entity.Season == SeasonName.Common || entity.Season == CurrentSeason)
                        .Select(entity => (FoodEntity)entity)
                        .ToList();
                case FoodCategoryName.Meat:
                    return ((MeatEntityList)MeatRepository.GetEntity()).List
                        .Where(entity => entity.Season == SeasonName.Common || entity.Season == CurrentSeason)
                        .Select(entity => (FoodEntity)entity)
                        .ToList();
                case FoodCategoryName.Seasoning:
                    return ((SeasoningEntityList)SeasoningRepository.GetEntity()).List
                        .Where(entity => entity.Season == SeasonName.Common || entity.Season == CurrentSeason)
                        .Select(entity => (FoodEntity)entity)
                        .ToList();
                case FoodCategoryName.Snack:
                    return ((SnackEntityList)SnackRepository.GetEntity()).List
                        .Where(entity => entity.Season == SeasonName.Common || entity.Season == CurrentSeason)
                        .Select(entity => (FoodEntity)entity)
                        .ToList();
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Maps the month of DateTime.Now (local time) to a season in three-month blocks, with
        /// December, January and February as Winter; for example month 10 gives Fall.
        /// </summary>
        private void InitializeCurrentSeason()
        {
            switch (DateTime.Now.Month)
            {
                case 3:
                case 4:
                case 5:
                    CurrentSeason = SeasonName.Spring;
                    break;
                case 6:
                case 7:
                case 8:
                    CurrentSeason = SeasonName.Summer;
                    break;
                case 9:
                case 10:
                case 11:
                    CurrentSeason = SeasonName.Fall;
                    break;
                case 1:
                case 2:
                case 12:
                    CurrentSeason = SeasonName.Winter;
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        private void Initialize()
        {
            InitializeCurrentSeason();
        }

        /// <summary>
        /// Fills the six category repositories before calling the instance's Initialize, so the
        /// repository is fully wired by the time Create returns.
        /// </summary>
        public class Factory : DefaultRepositoryFactory<FoodRepository>
        {
            protected override void Initialize(FoodRepository instance)
            {
                base.Initialize(instance);

                instance.DrinkRepository = new GenericRepository<DrinkEntityList>.Factory().Create();
                instance.FishRepository = new GenericRepository<FishEntityList>.Factory().Create();
                instance.FruitRepository = new GenericRepository<FruitEntityList>.Factory().Create();
                instance.MeatRepository = new GenericRepository<MeatEntityList>.Factory().Create();
                instance.SeasoningRepository = new GenericRepository<SeasoningEntityList>.Factory().Create();
                instance.SnackRepository = new GenericRepository<SnackEntityList>.Factory().Create();

                instance.Initialize();
            }
        }
    }
}
