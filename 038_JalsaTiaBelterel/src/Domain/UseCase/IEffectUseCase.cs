/*
 * Declares a singleton-scoped effects use case: a button tap and a type change go in, the button
 * sprite is looked up per EffectType, and two streams publish EffectType values.
 */
using CAFU.Core.Domain.UseCase;
using System;
using UnityEngine;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public interface IEffectUseCase : ISingletonUseCase
    {
        void OnTapEffectButton();
        void ChangeEffectType();
        Sprite GetEffectsButtonImage(EffectType effectType);
        IObservable<EffectType> OnShowEffectAsObservable();
        IObservable<EffectType> OnChangeEffectTypeAsObservable();
    }
}
