/*
 * Acts as an event hub for bento food actions, generic over a struct food-type key. Callers report
 * that a food is ready, was dropped at a 2D position, or was dropped outside the food area. Each
 * report is pushed into one of three UniRx subjects created by the factory, and listeners
 * subscribe through the matching read-only observables. Only DropFood transforms its input: it
 * goes through a translator that pairs the food type with the drop position.
 */
using System;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using UniRx;
using UnityEngine;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Domain.Translator;

namespace JalsaTia.Obdara.Domain.UseCase
{
    public class BentoFoodUseCase<TFoodType> : IBentoFoodUseCase<TFoodType> where TFoodType : struct
    {
        #region IUseCase implementation

        public class Factory : DefaultUseCaseFactory<BentoFoodUseCase<TFoodType>>
        {
            #region IFactory impelmentation

            protected override void Initialize(BentoFoodUseCase<TFoodType> instance)
            {
                base.Initialize(instance);

                instance.BentoFoodDropModelTranslator = new DefaultTranslatorFactory<BentoFoodDropModelTranslator<TFoodType>>().Create();

                // These subjects are null until the factory runs, so every public method needs a
                // factory-built instance. Subjects are hot, so values pushed before anyone
                // subscribes are not replayed.
                instance.DropFoodSubject = new Subject<IBentoFoodDropModel<TFoodType>>();
                instance.DropOutOfFoodAreaSubject = new Subject<TFoodType>();
                instance.ReadyFoodSubject = new Subject<TFoodType>();
            }

            #endregion
        }

        #endregion

        #region ITranslator implementation

        BentoFoodDropModelTranslator<TFoodType> BentoFoodDropModelTranslator { get; set; }

        #endregion

        #region DropFood event

        Subject<IBentoFoodDropModel<TFoodType>> DropFoodSubject { get; set; }

        Subject<TFoodType> DropOutOfFoodAreaSubject { get; set; }

        #endregion

        #region ReadyFood event

        Subject<TFoodType> ReadyFoodSubject { get; set; }

        #endregion

        #region Public method

        public void ReadyFood(TFoodType foodType)
        {
            ReadyFoodSubject.OnNext(foodType);
        }

        public void DropOutOfFoodArea(TFoodType foodType)
        {
            DropOutOfFoodAreaSubject.OnNext(foodType);
        }

        public IObservable<TFoodType> OnReadyFoodAsObservable()
        {
            // AsObservable hides the subject, so subscribers can listen but cannot push values
            // themselves.
            return ReadyFoodSubject.AsObservable();
        }

        public void DropFood(TFoodType foodType, Vector2 dropPosition)
        {
            // The translator turns the type and position into one drop model, and subscribers of
            // OnDropFoodAsObservable receive that model rather than the raw arguments.
            var bentoFoodModel = BentoFoodDropModelTranslator.Translate(foodType, dropPosition);

            DropFoodSubject.OnNext(bentoFoodModel);
        }

        public IObservable<IBentoFoodDropModel<TFoodType>> OnDropFoodAsObservable()
        {
            return DropFoodSubject.AsObservable();
        }

        public IObservable<TFoodType> OnDropOutOfFoodAreaAsObservable()
        {
            return DropOutOfFoodAreaSubject.AsObservable();
        }

        #endregion
    }
}
