/*
 * Exposes the repository's subject foods as translated food models, looked up by position or by
 * category. It passes the picking state and the all-picked event straight through to the
 * repository. Its own logic is limited to the translation step and a null check on category
 * lookups.
 */
using System;
using UniRx;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Lifecycle;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.Repository;
using JalsaTia.Life.Domain.Translator;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Domain.UseCase
{
    public partial class SubjectFoodsUseCase : ISubjectFoodsUseCase
    {
        #region Property

        ISubjectFoodsRepository SubjectFoodsRepository { get; set; }

        FoodModelTranslator FoodModelTranslator { get; set; }

        #endregion

        #region Method

        public IFoodModel GetSubjectFoodModel(int index)
        {
            var foodEntities = SubjectFoodsRepository.GetSubjectFoodEntities();

            // The index goes straight to the collection's indexer. Nothing checks it here, so its
            // range rules are whatever the repository's collection enforces.
            return FoodModelTranslator.Translate(foodEntities[index]);
        }

        public IFoodModel GetSubjectFoodModel(FoodCategoryName foodCategory)
        {
            var entity = SubjectFoodsRepository.GetSubjectFood(foodCategory);

            // A category with no subject food returns null instead of reaching the translator, so
            // callers must handle null.
            return entity == null ? null : FoodModelTranslator.Translate(entity);
        }

        public bool IsSubjectFoodPicked(int index)
        {
            return SubjectFoodsRepository.IsSubjectFoodPicked(index);
        }

        public bool IsSubjectFoodPicked(FoodCategoryName foodCategory)
        {
            return SubjectFoodsRepository.IsSubjectFoodPicked(foodCategory);
        }

        public void FinishPickingCorrectFood(FoodCategoryName foodCategory)
        {
            SubjectFoodsRepository.FinishPickingCorrectFood(foodCategory);
        }

        public IObservable<Unit> OnFinishPickingAllFoodsObservable()
        {
            return SubjectFoodsRepository.OnFinishPickingAllFoodsObservable();
        }

        #endregion

        #region Function

        /// <summary>
        /// The factory calls this after both fields are set. It has no setup of its own.
        /// </summary>
        private void Initialize()
        {
        }

        #endregion
    }
}
