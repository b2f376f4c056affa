/*
 * Bento food use case over a value-type food kind, pairing each command with an observable for the
 * same event.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.UseCase
{
    public interface IBentoFoodUseCase<TFoodType>
        : IUseCase where TFoodType : struct
    {
        void ReadyFood(TFoodType foodType);
        /// <summary>
        /// Unlike the other two streams, drops are published as an IBentoFoodDropModel, which keeps
        /// the drop position with the food type.
        /// </summary>
        void DropFood(TFoodType foodType, Vector2 dropPosition);
        void DropOutOfFoodArea(TFoodType foodType);

        IObservable<TFoodType> OnReadyFoodAsObservable();
        IObservable<IBentoFoodDropModel<TFoodType>> OnDropFoodAsObservable();
        IObservable<TFoodType> OnDropOutOfFoodAreaAsObservable();
    }
}
