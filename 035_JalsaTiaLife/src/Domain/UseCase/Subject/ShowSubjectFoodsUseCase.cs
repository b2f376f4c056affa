/*
 * Tracks which subject food is being shown as one integer state, which Initialize sets to -1.
 * PrepareShowingSubjectFood moves the state to 0, and each FinishShowingSubjectFood(index) moves
 * it to index + 1. Observers get each change, and a second observable fires when the state reaches
 * the repository's Count.
 */
using System;
using UniRx;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Lifecycle;
using CAFU.Generics.Domain.Model;
using JalsaTia.Life.Domain.Model;
using JalsaTia.Life.Domain.Repository;
using JalsaTia.Life.Data.Entity;
using JalsaTia.Life.Application.Enumerate;

namespace JalsaTia.Life.Domain.UseCase.Subject
{
    public partial class ShowSubjectFoodsUseCase : IShowSubjectFoodsUseCase
    {
        #region Property

        private ISubjectFoodsRepository SubjectFoodsRepository { get; set; }

        private IGenericStateModel<int> ShownSubjectFood { get; set; }

        #endregion

        #region Method

        public void PrepareShowingSubjectFood()
        {
            ShownSubjectFood.Change(0, false);
        }

        public void FinishShowingSubjectFood(int index)
        {
            // Pre-increment stores index + 1, so the next food comes up. With Count 3, finishing
            // index 2 stores 3, which matches Count and fires the all-finished observable.
            ShownSubjectFood.Change(++index, false);
        }

        public IObservable<int> OnShowSubjectFoodObservable() {
            return ShownSubjectFood.OnChangeAsObservable();
        }

        public IObservable<Unit> OnFinishShowingAllSubjectFoodsObservable()
        {
            // Count is read when this method is called, so the target value is fixed at that
            // moment.
            return ShownSubjectFood.OnChangeAsObservable(SubjectFoodsRepository.Count);
        }

        #endregion

        #region Function

        private void Initialize()
        {
            SubjectFoodsRepository.Rewind();

            // -1 marks that no food has been shown yet.
            ShownSubjectFood = new GenericStateModel<int>(-1);
        }

        #endregion
    }
}
