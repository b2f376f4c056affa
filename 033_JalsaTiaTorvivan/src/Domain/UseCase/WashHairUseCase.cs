/*
 * Adds drag input to a gauge kept in a WashHairModel, and each time the total passes 1000 it sets
 * the gauge back to zero and sends a Unit to anyone subscribed through OnGaugeMaxAsObservable. The
 * same model also holds a CanDrag flag that callers read and write. The subject and the model are
 * created only in Factory.Initialize, so the use case must come from that factory before any
 * method is called.
 */
using System;
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Model;
using UniRx;
using JalsaTia.Torvivan.Domain.Model;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class WashHairUseCase : ISingletonUseCase
    {
        private const float DRAG_GAUGE_THLETHOD = 1000.0f;

        private Subject<Unit> OnGaugeMax { set; get; }

        private WashHairModel WashHairModel { set; get; }

        public void IncreaseGauge(float amount)
        {
            WashHairModel.DragGauge += amount;

            // The test is strictly greater than, so a total of exactly 1000 does not fire. For
            // example, adding 600 and then 500 gives 1100, which fires.
            if (WashHairModel.DragGauge > DRAG_GAUGE_THLETHOD)
            {
                // The reset comes before the notification, so the extra 100 from that example is
                // dropped and not carried into the next fill.
                ResetGauge();
                OnGaugeMax.OnNext(Unit.Default);
            }
        }

        private void ResetGauge()
        {
            WashHairModel.DragGauge = 0;
        }

        public IObservable<Unit> OnGaugeMaxAsObservable()
        {
            return OnGaugeMax.AsObservable();
        }

        public bool CanDrag()
        {
            return WashHairModel.CanDrag;
        }

        public void SetCanDrag(bool canDrag)
        {
            WashHairModel.CanDrag = canDrag;
        }

        public class Factory : DefaultUseCaseFactory<WashHairUseCase>
        {
            protected override void Initialize(WashHairUseCase instance)
            {
                base.Initialize(instance);

                instance.OnGaugeMax = new Subject<Unit>();
                instance.WashHairModel = new DefaultModelFactory<WashHairModel>().Create();
            }
        }
    }
}
