/*
 * Counts drag input toward a gauge and fires an event each time it overflows. Each IncreaseGauge
 * call adds at most 50. For example, amounts of 80, 40 and 30 add 50, 40 and 30, giving 50, then
 * 90, then 120. Only that last total exceeds 100, so the gauge resets to 0 and OnGaugeMax fires
 * once. A total of exactly 100 does not fire.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace JalsaTia.Obdara.Domain.UseCase
{
    public class CookPorkCutletBentoMixUseCase : IUseCase
    {
        #region IUseCase implementation

        public class Factory : DefaultUseCaseFactory<CookPorkCutletBentoMixUseCase>
        {
            #region AbstractUseCaseFactory implementation

            protected override void Initialize(CookPorkCutletBentoMixUseCase instance)
            {
                base.Initialize(instance);

                instance.OnGaugeMax = new Subject<Unit>();
            }

            #endregion
        }

        #endregion

        #region Property

        float DragGauge { get; set; }

        #endregion

        #region OnGaugeMax event

        Subject<Unit> OnGaugeMax { get; set; }

        public IObservable<Unit> OnGaugeMaxAsObservable()
        {
            return OnGaugeMax.AsObservable();
        }

        #endregion

        #region Constant

        const float DRAG_GAUGE_THLETHOD = 100;

        const float MIN_GAUGE_AMOUNT = 50;

        #endregion

        #region Public method

        public void IncreaseGauge(float amount)
        {
            // Math.Min caps each step at 50 but places no lower limit, so a negative amount lowers
            // the gauge.
            DragGauge += Math.Min(amount, MIN_GAUGE_AMOUNT);

            if (DragGauge > DRAG_GAUGE_THLETHOD)
            {
                // The gauge is reset before the event is raised, so a subscriber that calls
                // IncreaseGauge again starts from zero.
                ResetGauge();

                OnGaugeMax.OnNext(Unit.Default);
            }
        }

        #endregion

        #region Private method

        void ResetGauge()
        {
            DragGauge = 0;
        }

        #endregion
    }
}
