/*
 * Declares a lotion model with a writable float gauge, and a use case that raises that gauge and
 * publishes both its value and a full signal.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using System;
using UniRx;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public interface ILotionModel : IModel
    {
        float ApplyGauge { get; set; }
    }

    public interface ILotionUseCase : IUseCase
    {
        void IncreaseApplyGauge(float amount);
        IObservable<float> OnChangedApplyGaugeAsObservable();
        IObservable<Unit> OnFilledApplyGaugeAsObservable();
    }
}
