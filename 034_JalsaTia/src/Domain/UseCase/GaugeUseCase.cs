/*
 * Wraps one float bar value that can be read, reset to 0, set, increased and observed as it
 * changes. It reads 123 until a writer runs, and because ReactiveProperty skips writes equal to
 * the current value, such a Set or an Add of 0 sends nothing to observers.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace Domain.UseCase
{
    public class GaugeUseCase : IGaugeUseCase
    {
        public class Factory : DefaultUseCaseFactory<GaugeUseCase>
        {
            protected override void Initialize (GaugeUseCase instance)
            {
                base.Initialize (instance);
            }
        }
        
        private ReactiveProperty<float> Bar { get; } = new ReactiveProperty<float> (123f);

        public float Get()
        {
            return Bar.Value;
        }

        public void Reset ()
        {
            Bar.Value = 0f;
        }

        public void Set (float n)
        {
            Bar.Value = n;
        }

        public void Add (float n)
        {
            Bar.Value += n;
        }

        public IObservable<float> OnChangeBarAsObservable ()
        {
            return Bar.AsObservable ();
        }
    }
}
