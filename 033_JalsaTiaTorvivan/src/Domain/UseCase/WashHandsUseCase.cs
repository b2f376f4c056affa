/*
 * Works the same way as the hair-washing gauge, but with its own WashHandsModel. Drag amounts add
 * up, and once the sum goes above 1000 the gauge returns to zero and one Unit is pushed to the
 * OnGaugeMaxAsObservable stream. A CanDrag flag on the model lets callers switch dragging on and
 * off. Factory.Initialize creates both the subject and the model, so instances made any other way
 * have neither.
 */
using System;
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Model;
using UniRx;
using JalsaTia.Torvivan.Domain.Model;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class WashHandsUseCase : ISingletonUseCase
    {
        private const float DRAG_GAUGE_THLETHOD = 1000.0f;

        private Subject<Unit> OnGaugeMax { set; get; }

        private WashHandsModel WashHandsModel { set; get; }

        public void IncreaseGauge(float amount)
        {
            WashHandsModel.DragGauge += amount;

            // The threshold is exclusive. Adding 400 three times gives 400, then 800, then 1200,
            // and only that third call fires and clears the gauge.
            if (WashHandsModel.DragGauge > DRAG_GAUGE_THLETHOD)
            {
                ResetGauge();
                OnGaugeMax.OnNext(Unit.Default);
            }
        }

        private void ResetGauge()
        {
            WashHandsModel.DragGauge = 0;
        }

        public IObservable<Unit> OnGaugeMaxAsObservable()
        {
            return OnGaugeMax.AsObservable();
        }

        public bool CanDrag()
        {
            return WashHandsModel.CanDrag;
        }

        public void SetCanDrag(bool canDrag)
        {
            WashHandsModel.CanDrag = canDrag;
        }

        public class Factory : DefaultUseCaseFactory<WashHandsUseCase>
        {
            protected override void Initialize(WashHandsUseCase instance)
            {
                base.Initialize(instance);
                instance.OnGaugeMax = new Subject<Unit>();
                instance.WashHandsModel = new DefaultModelFactory<WashHandsModel>().Create();
            }
        }
    }
}
