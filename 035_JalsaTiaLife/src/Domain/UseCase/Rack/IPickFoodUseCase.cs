/*
 * Rack picking flow as actions paired with observables: prepare, start picking an IFoodModel, drop
 * it into or leave the basket, then finish. A basket drop is reported through one of three
 * streams, correct, incorrect or already picked, which line up with the Correct, Incorrect and
 * Same voice types that GetSelectVoice takes.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Life.Application.Enumerate;
using JalsaTia.Life.Domain.Model;
using UniRx;
using UnityEngine;

namespace JalsaTia.Life.Domain.UseCase.Rack
{
    public interface IPickFoodUseCase :
        IUseCase
    {
        Enum CorrectFoodName { get; set; }
        bool CanPickFood { get; set; }
        bool IsPicking { get; }
        bool IsAlreadyPicked { get; set; }

        void PreparePickingFoods();
        IObservable<Unit> OnPreparePickingFoodsObservable();

        void StartPickingFood(IFoodModel food);
        IObservable<IFoodModel> OnStartPickingFoodObservable();

        void DroppingFoodToBasket();
        void LeavingFoodFromBasket();

        IObservable<Unit> OnDropFoodToBasketCorrectlyObservable();
        IObservable<Unit> OnDropFoodToBasketIncorrectlyObservable();
        IObservable<Unit> OnDropFoodToBasketAlreadyObservable();

        IObservable<Unit> OnDropFoodOutsideObservable();

        void FinishPickingFood();
        IObservable<Unit> OnFinishPickingFoodObservable();

        AudioClip GetSelectVoice(RackSelectVoiceType voiceType);
    }
}
