/*
 * Holds one round of target foods, at most SUBJECT_COUNT of them, each drawn at random from a
 * different food category, and tracks which have been picked. Rewind shuffles the categories,
 * takes the first five, draws one in-season food from each through IFoodRepository, and resets
 * both the per-slot answer flags and the completion subject. FinishPickingCorrectFood marks a
 * slot, and once every flag is true the subject emits a single Unit and completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Repository;
using ExtraLinq;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Data.Entity;
using UniRx;
using UnityEngine;

namespace JalsaTia.Life.Domain.Repository
{
    public class SubjectFoodsRepository : ISubjectFoodsRepository
    {
        private const int SUBJECT_COUNT = 5;

        private IFoodRepository FoodRepository { get; set; }
        
        /// <summary>
        /// The same list instance is kept across rounds and cleared in place by Rewind, so callers
        /// holding the reference from GetSubjectFoodEntities see it change.
        /// </summary>
        private List<FoodEntity> SubjectFoodEntityList { get; set; }
        public int Count => SubjectFoodEntityList.Count;
        /// <summary>
        /// One flag per subject slot, in the same order as SubjectFoodEntityList.
        /// </summary>
        private ReactiveCollection<bool> AnswerState { get; set; }
        /// <summary>
        /// Replaced by Rewind, so subscriptions made before a rewind stay on the old subject and
        /// miss the next round.
        /// </summary>
        private Subject<Unit> OnFinishPickingAllFoods { get; set; }

        public List<FoodEntity> GetSubjectFoodEntities()
        {
            return SubjectFoodEntityList;
        }

        public IFoodEntity GetSubjectFood(FoodCategoryName foodCategory)
        {
            return SubjectFoodEntityList.Find(entity => entity.FoodCategory == foodCategory);
        }

        public bool IsSubjectFoodPicked(int index)
        {
            return AnswerState[index];
        }

        private int GetIndexForFoodCategory(FoodCategoryName foodCategory)
        {
            return SubjectFoodEntityList.FindIndex(entity => entity.FoodCategory == foodCategory);
        }
        
        /// <summary>
        /// A category that is not among the subjects gives index -1 and returns false rather than
        /// failing.
        /// </summary>
        public bool IsSubjectFoodPicked(FoodCategoryName foodCategory)
        {
            var index = GetIndexForFoodCategory(foodCategory);

            return index != -1 && AnswerState[index];
        }

        /// <summary>
        /// The category must be one of the subjects; otherwise the index is -1 and the indexer
        /// throws.
        /// </summary>
        public void FinishPickingCorrectFood(FoodCategoryName foodCategory)
        {
            var index = GetIndexForFoodCategory(foodCategory);
            AnswerState[index] = true;

            if (AnswerState.All(value => value))
            {
                OnFinishPickingAllFoods.OnNext(Unit.Default);
                OnFinishPickingAllFoods.OnCompleted();
            }
        }

        public IObservable<Unit> OnFinishPickingAllFoodsObservable()
        {
            return OnFinishPickingAllFoods.AsObservable();
        }

        public void Rewind()
        {
            SubjectFoodEntityList.Clear();
            // The new collection starts with SUBJECT_COUNT false flags.
            AnswerState = new ReactiveCollection<bool>(new bool[SUBJECT_COUNT]);

            // foreach for index
            var foodCategories = Enum.GetValues(typeof(FoodCategoryName)).Cast<FoodCategoryName>().ToList();
            foreach (var item in foodCategories.Shuffle().Select((Value, Index) => new {Value, Index}))
            {
                if (item.Index >= SUBJECT_COUNT) break;
                SubjectFoodEntityList.Add(FoodRepository.GetFoodEntities(item.Value).Random());
            }

            OnFinishPickingAllFoods = new Subject<Unit>();
        }
        
        private void Initialize()
        {
            SubjectFoodEntityList = new List<FoodEntity>();
            // The list is created first because Rewind begins by clearing it.
            Rewind();
        }

        public class Factory : DefaultRepositoryFactory<SubjectFoodsRepository>
        {
            protected override void Initialize(SubjectFoodsRepository instance)
            {
                base.Initialize(instance);
                
                // Assigned before Initialize because Rewind draws foods from it.
                instance.FoodRepository = new FoodRepository.Factory().Create();

                instance.Initialize();
            }
        }
    }
}
