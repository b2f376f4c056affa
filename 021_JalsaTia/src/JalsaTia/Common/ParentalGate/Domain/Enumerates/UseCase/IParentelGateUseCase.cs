/*
 * Contract for the parental gate logic that the presenter delegates to. It holds the gate model,
 * supplies the star and target colour data, takes star taps, and drives visibility through Show,
 * Shown, Hide and Hidden. Visibility changes and unlock outcomes are published as observables,
 * which the presenter filters and forwards to the views.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.ParentalGate.Domain.Model;
using UniRx;

namespace JalsaTia.Common.ParentalGate.Domain.Enumerates.UseCase
{
    public interface IParentelGateUseCase : IUseCase
    {
        IParentalGateModel GetParentalGateModel();

        void SetParentalGateModel(IParentalGateModel parentalGateModel);
        
        List<IStarModel> GetStarModelList();
        
        List<IStarStateModel> GetStarStateModelList();
        
        ITargetColorModel GetTargetColorModel();

        void TapStar(StarType starType);
        
        void Show();
        
        void Shown();
        
        void Hide();

        void Hidden();

        void Unlock();

        IObservable<VisibilityState> OnChangeVisibilityStateAsObservable();
        
        IObservable<Unit> OnUnlockSucceedAsObservable();
        
        IObservable<Unit> OnUnlockFailureAsObservable();
    }
}
