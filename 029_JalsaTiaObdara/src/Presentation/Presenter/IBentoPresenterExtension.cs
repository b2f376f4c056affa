/*
 * Gives any IBentoFoodPresenter the ready, drop and drop-out-of-area operations and their event
 * streams by forwarding each call straight to its BentoFoodUseCase, so a presenter only has to
 * expose that use case. The struct constraint keeps TFoodType a value type such as an enum.
 */
using System;
using JalsaTia.Obdara.Domain.Model;
using UnityEngine;

namespace JalsaTia.Obdara.Presentation.Presenter
{
    public static class IBentoPresenterExtension
    {
        public static void ReadyFood<TFoodType>(this IBentoFoodPresenter<TFoodType> presenter,
            TFoodType foodType) where TFoodType : struct
        {
            presenter.BentoFoodUseCase.ReadyFood(foodType);
        }

        public static void DropFood<TFoodType>(this IBentoFoodPresenter<TFoodType> presenter,
            TFoodType foodType, Vector2 dropPosition) where TFoodType : struct
        {
            // Passes dropPosition on as given, with no conversion here.
            presenter.BentoFoodUseCase.DropFood(foodType, dropPosition);
        }

        public static void DropOutOfFoodArea<TFoodType>(this IBentoFoodPresenter<TFoodType> presenter,
            TFoodType foodType) where TFoodType : struct
        {
            presenter.BentoFoodUseCase.DropOutOfFoodArea(foodType);
        }

        public static IObservable<TFoodType> OnReadyFoodAsObservable<TFoodType>(
            this IBentoFoodPresenter<TFoodType> presenter) where TFoodType : struct
        {
            // Returns the use case's observable directly, adding no filtering or buffering.
            return presenter.BentoFoodUseCase.OnReadyFoodAsObservable();
        }

        public static IObservable<IBentoFoodDropModel<TFoodType>> OnDropFoodAsObservable<TFoodType>(
            this IBentoFoodPresenter<TFoodType> presenter) where TFoodType : struct
        {
            return presenter.BentoFoodUseCase.OnDropFoodAsObservable();
        }

        public static IObservable<TFoodType> OnDropOutOfFoodAreaAsObservable<TFoodType>(
            this IBentoFoodPresenter<TFoodType> presenter) where TFoodType : struct
        {
            return presenter.BentoFoodUseCase.OnDropOutOfFoodAreaAsObservable();
        }
    }
}
