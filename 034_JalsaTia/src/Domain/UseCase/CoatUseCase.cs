/*
 * Keeps a running finish count that subscribers can watch, and remembers which skewer type is
 * currently moving. The count starts at 0 and only goes up, by one per IncrementFinishCount call;
 * the moving type is a plain field that reads as the enum's default until set.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Dalrevel.Application.Enumerate;
using UniRx;

namespace Domain.UseCase
{
    public class CoatUseCase : ICoatUseCase
    {
        public class Factory : DefaultUseCaseFactory<CoatUseCase>
        {
            protected override void Initialize (CoatUseCase instance)
            {
                base.Initialize (instance);
            }
        }

        private readonly ReactiveProperty<int> FinishCount = new ReactiveProperty<int>(0);

        private SkewerType movingSkewerType;
        
        public IObservable<int> OnFinishCountAsObservable ()
        {
            return FinishCount.AsObservable();
        }

        public void IncrementFinishCount ()
        {
            FinishCount.Value += 1;
        }

        public void SetMovingSkewerType(SkewerType type)
        {
            movingSkewerType = type;
        }

        public SkewerType GetMovingSkewerType()
        {
            return movingSkewerType;
        }

        public int GetFinishCount ()
        {
            return FinishCount.Value;
        }
    }
}
