/*
 * Subject scene use case: after preparation an int stream gives the subject food index to show,
 * the caller reports each finished index, and a Unit stream marks the end.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace JalsaTia.Life.Domain.UseCase.Subject
{
    public interface IShowSubjectFoodsUseCase :
        IUseCase
    {
        void PrepareShowingSubjectFood();
        void FinishShowingSubjectFood(int index);

        IObservable<int> OnShowSubjectFoodObservable();
        IObservable<Unit> OnFinishShowingAllSubjectFoodsObservable();
    }
}
