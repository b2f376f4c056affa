/*
 * Holds one integer counter, starting at 0, that callers set, read and observe; every change flows
 * through a reactive property to its subscribers.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace Domain.UseCase
{
    /// <inheritdoc />
    public class NextPlateUseCase : INextPlateUseCase
    {
        public class Factory : DefaultUseCaseFactory<NextPlateUseCase>
        {
            protected override void Initialize(NextPlateUseCase instance)
            {
                base.Initialize(instance);
            }
        }

        private ReactiveProperty<int> Count { get; } = new ReactiveProperty<int>(0);

        /// <inheritdoc />
        public void Set(int n)
        {
            Count.Value = n;
        }

        /// <inheritdoc />
        public int Get()
        {
            return Count.Value;
        }

        /// <inheritdoc />
        public IObservable<int> OnChangeCountAsObservable()
        {
            // AsObservable hides the property so subscribers can't write to it, and each new
            // subscriber first receives the current value.
            return Count.AsObservable();
        }
    }
}
